// Replacement for the iTween tween library, written from its one caller (pusher1control): MoveTo
// moves the object's z to "z" over "time" seconds with easeInOutQuad, back and forth for ever
// (pingPong), and at each end sends "oncomplete" to "oncompletetarget". Keys are read in any case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	float from, to, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = target.transform.position.z;
		tween.to = Convert.ToSingle(args["z"]);
	}

	void Update()
	{
		float time = Convert.ToSingle(args["time"]);
		elapsed = Math.Min(elapsed + Time.deltaTime, time);
		float t = 2 * elapsed / time, eased = t < 1 ? t * t / 2 : 1 - (2 - t) * (2 - t) / 2;
		Vector3 position = transform.position;
		position.z = from + (to - from) * eased;
		transform.position = position;
		if (elapsed < time) return;
		elapsed = 0;
		(from, to) = (to, from);
		Engine.Send((GameObject)args["oncompletetarget"], (string)args["oncomplete"]);
	}
}
