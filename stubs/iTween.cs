// Stands in for iTween, a tweening library that no registry here serves: ColorTo and FadeTo fade the
// object's SpriteRenderer to the given alpha ("a" or "alpha") over the given "time".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	SpriteRenderer render;
	float from, to, time, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void ColorTo (GameObject target, Hashtable args) => Fade (target, args ["a"], args ["time"]);

	public static void FadeTo (GameObject target, Hashtable args) => Fade (target, args ["alpha"], args ["time"]);

	static void Fade (GameObject target, object alpha, object time)
	{
		var tween = target.AddComponent<iTween> ();
		tween.render = target.GetComponent<SpriteRenderer> ();
		tween.from = tween.render.color.a;
		tween.to = Convert.ToSingle (alpha);
		tween.time = Convert.ToSingle (time);
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		var color = render.color;
		color.a = from + (to - from) * Math.Min (1, elapsed / time);
		render.color = color;
		if (elapsed >= time) {
			Destroy (this);
		}
	}
}
