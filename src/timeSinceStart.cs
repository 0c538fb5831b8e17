using UnityEngine;

/// <summary>
/// The seconds since the game started.
/// </summary>
public static class timeSinceStart
{
	public static float SinceTime {
		get {
			return Time.time;
		}
	}
}
