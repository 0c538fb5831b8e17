/*
 * Spawns random prefabs ahead of a moving reference object. After a 4-second delay it can find
 * "car 1" for the z reference. Then every waitTime seconds, unless GM.pause or GM.dead, it places
 * a random entry of objects at a random x between the two bounds, at yPosition and 40 units past
 * the reference z, parented under parentTransform.
 */
using System;
using System.Collections;
using UnityEngine;

public class spawner : MonoBehaviour
{
	public GameObject[] objects;

	public float waitTime;

	public float xMinusPosition;

	public float xPlusPosition;

	public float yPosition;

	public Transform zPositionObject;

	public Transform parentTransform;

	public bool autoZ = true;

	private void Start ()
	{
		base.StartCoroutine ("delayedStart");
	}

	private IEnumerator delayedStart ()
	{
		yield return new WaitForSeconds (4f);
		if (this.autoZ) {
			// With autoZ off, the zPositionObject assigned in the Inspector is kept.
			this.zPositionObject = GameObject.Find ("car 1").transform;
		}
		base.StartCoroutine ("genrateObject");
		base.StopCoroutine ("delayedStart");
		yield break;
	}

	private IEnumerator genrateObject ()
	{
		yield return new WaitForSeconds (this.waitTime);
		if (!GM.pause && !GM.dead) {
			GameObject spawned = UnityEngine.Object.Instantiate (this.objects [UnityEngine.Random.Range (0, this.objects.Length)], new Vector3 (UnityEngine.Random.Range (this.xMinusPosition, this.xPlusPosition), this.yPosition, this.zPositionObject.position.z + 40f), Quaternion.identity) as GameObject;
			spawned.transform.parent = this.parentTransform;
		}
		// Starts itself again by name to repeat, so a skipped spawn while paused or dead only
		// delays the next attempt by waitTime.
		base.StartCoroutine ("genrateObject");
		yield break;
	}
}
