using UnityEngine;

/// <summary>
/// A HUD counter: GM sets currentValue and it is drawn as it stands.
/// </summary>
public class CountingGUI : MonoBehaviour
{
	public string currentValue = "0";

	public Rect position;

	public GUIStyle style;

	private void OnGUI ()
	{
		GUI.Label (this.position, this.currentValue, this.style);
	}
}
