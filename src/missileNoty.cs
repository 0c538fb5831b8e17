/*
 * Shows a one-time notice texture on the first run, when no "mNoty" key exists. Update then
 * enables it once oneTwoThree.isGo is true and hides it after about five seconds of deltaTime.
 */
using UnityEngine;

public class missileNoty : MonoBehaviour
{
	public bool del;

	private float time;

	public bool show;

	private void Start ()
	{
		if (PlayerPrefs.HasKey ("mNoty")) {
			this.show = false;
		} else {
			this.show = true;
			PlayerPrefs.SetString ("mNoty", "false");
		}
		// Runs after the check, so this run keeps the saved state and the next run shows the
		// notice again.
		if (this.del) {
			PlayerPrefs.DeleteKey ("mNoty");
		}
	}

	private void Update ()
	{
		if (this.show && oneTwoThree.isGo) {
			if (!base.GetComponent<GUITexture> ().enabled) {
				base.GetComponent<GUITexture> ().enabled = true;
			}
			// Time advances only while both show and oneTwoThree.isGo hold, so the five seconds
			// pause otherwise.
			if (this.time >= 5f) {
				this.time = 0f;
				this.show = false;
			} else {
				this.time += Time.deltaTime;
			}
		} else if (!this.show && base.GetComponent<GUITexture> ().enabled) {
			base.GetComponent<GUITexture> ().enabled = false;
		}
	}
}
