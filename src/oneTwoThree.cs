using UnityEngine;

/// <summary>
/// The 3-2-1 countdown at the start of a race; isGo turns true when it ends.
/// </summary>
public class oneTwoThree : MonoBehaviour
{
	public static bool isGo;

	public GUIStyle style;

	private float time = 3f;

	private void Start ()
	{
		oneTwoThree.isGo = false;
	}

	private void Update ()
	{
		if (!oneTwoThree.isGo) {
			this.time -= Time.deltaTime;
			if (this.time <= 0f) {
				oneTwoThree.isGo = true;
			}
		}
	}

	private void OnGUI ()
	{
		if (!oneTwoThree.isGo) {
			GUI.Label (new Rect (Screen.width / 2 - 50, Screen.height / 2 - 50, 100f, 100f), Mathf.CeilToInt (this.time).ToString (), this.style);
		}
	}
}
