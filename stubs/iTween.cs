// Small replacement for the iTween library, which can't be had here: only the punch of the scale
// that src/ calls, run by the engine's frame loop as a script on the target.
using System;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 rest, amount;
	float begin, length;

	public static void Init (GameObject target) {
		if (target.GetComponent<iTween> () == null)
			target.AddComponent<iTween> ();
	}

	// For time seconds the scale swings out by up to amount and back, dying away, and ends where it was.
	public static void PunchScale (GameObject target, Vector3 amount, float time) {
		Init (target);
		iTween tween = target.GetComponent<iTween> ();
		if (tween.length == 0)
			tween.rest = target.transform.localScale;
		tween.amount = amount;
		tween.begin = Time.time;
		tween.length = time;
	}

	void Update () {
		if (length == 0)
			return;
		float t = Math.Min ((Time.time - begin) / length, 1);
		float swing = (float)Math.Sin (t * 4 * Math.PI) * (1 - t);
		transform.localScale = new Vector3 (rest.x + amount.x * swing, rest.y + amount.y * swing, rest.z + amount.z * swing);
		if (t == 1)
			length = 0;
	}
}
