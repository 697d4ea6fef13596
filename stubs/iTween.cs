// Replacement for iTween, an outside tweening library that no registry serves: the MoveAdd and
// RotateBy tweens that the scripts in src/ start, each a component that the stand-in's frames
// advance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	public enum LoopType { none, loop, pingPong }

	public static List<iTween> tweens = new List<iTween> ();

	Hashtable args;
	bool rotate;
	Vector3 amount, startPosition;
	Quaternion startRotation;
	float duration, elapsed;
	LoopType loopType;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash.Add (args[i], args[i + 1]);
		return hash;
	}

	// Moves by x, y and z units in the object's own space, at speed units a second.
	public static void MoveAdd (GameObject target, Hashtable args) => Launch (target, args, false);

	// Turns by x, y and z whole turns, at speed degrees a second.
	public static void RotateBy (GameObject target, Hashtable args) => Launch (target, args, true);

	public static int Count (GameObject target) => Running (target).Length;

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in Running (target))
			tween.End ();
	}

	void End ()
	{
		tweens.Remove (this);
		DestroyNow ();
	}

	static iTween[] Running (GameObject target) => tweens.Where (tween => tween != null && tween.gameObject == target).ToArray ();

	static void Launch (GameObject target, Hashtable args, bool rotate)
	{
		tweens.RemoveAll (tween => tween == null);
		// The same tween again on an object is dropped, so a caller may start it every frame.
		if (Running (target).Any (tween => tween.rotate == rotate && tween.args.Count == args.Count && args.Keys.Cast<object> ().All (key => Equals (tween.args[key], args[key]))))
			return;
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.rotate = rotate;
		tween.amount = new Vector3 (Get (args, "x"), Get (args, "y"), Get (args, "z")) * (rotate ? 360 : 1);
		tween.duration = args.ContainsKey ("time") ? Get (args, "time") : tween.amount.magnitude / Get (args, "speed");
		tween.loopType = args.ContainsKey ("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		tween.startPosition = target.transform.localPosition;
		tween.startRotation = target.transform.localRotation;
		tweens.Add (tween);
	}

	static float Get (Hashtable args, string key) => args.ContainsKey (key) ? Convert.ToSingle (args[key]) : 0;

	void Update ()
	{
		elapsed += Time.deltaTime;
		float part = elapsed / duration;
		if (loopType == LoopType.loop)
			part %= 1;
		else if (loopType == LoopType.pingPong)
			part = 1 - Math.Abs (part % 2 - 1);
		else if (part >= 1)
			End ();
		part = Math.Min (part, 1);
		if (rotate)
			transform.localRotation = startRotation * Quaternion.Euler (amount.x * part, amount.y * part, amount.z * part);
		else
			transform.localPosition = startPosition + startRotation * (amount * part);
	}
}
