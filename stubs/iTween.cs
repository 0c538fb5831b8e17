// A small replacement for the iTween animation library, which no registry serves: MoveTo slides
// the object to the position over the given seconds, one step each frame.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;

	float time, elapsed;

	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		iTween tween = target.GetComponent<iTween> ();
		if (!tween)
			tween = target.AddComponent<iTween> ();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
		tween.elapsed = 0f;
		tween.enabled = true;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = elapsed >= time ? 1f : elapsed / time;
		transform.position = from + (to - from) * t;
		if (t >= 1f)
			enabled = false;
	}
}
