using UnityEngine;

/// <summary>
/// The race bike ("car 1"): rides forward along z after the countdown, picks up gems and crashes
/// into anything else.
/// </summary>
public class Player : MonoBehaviour
{
	public float speed = 10f;

	private GM gm;

	private void Start ()
	{
		this.gm = GameObject.Find ("A_Manager").GetComponent<GM> ();
	}

	private void Update ()
	{
		if (oneTwoThree.isGo && !GM.pause && !GM.dead) {
			base.transform.position += Vector3.forward * this.speed * Time.deltaTime;
		}
	}

	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "gem") {
			this.gm.sendGem ();
			Destroy (other.gameObject);
		} else {
			this.gm.Accident ();
		}
	}

	/// <summary>
	/// A bought continue brings the bike back to life, so the run goes on.
	/// </summary>
	public void playerSaved ()
	{
		GM.dead = false;
	}
}
