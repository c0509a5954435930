// Stand-in for the iTween tweening plug-in: each call adds a tween component to the target that
// moves, turns, fades or recolours it over the frames, with its ease and loop types. A new tween of
// the same kind replaces a running one on that target.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutCubic, easeInOutSine }
	public enum LoopType { none, loop, pingPong }

	private string kind;
	private Hashtable args;
	private float[] from;
	private float[] to;
	private float elapsed;

	public static Hashtable Hash(params object[] keysAndValues)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < keysAndValues.Length; i += 2) hash[keysAndValues[i]] = keysAndValues[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, "rotateBy", args);
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);
	public static void ColorTo(GameObject target, Hashtable args) => Launch(target, "color", args);

	private static readonly string[] vectorKeys = { "x", "y", "z" };
	private static readonly string[] colorKeys = { "r", "g", "b", "a" };

	private static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.components.OfType<iTween>().ToList())
		{
			if (running.kind == kind)
			{
				running.enabled = false;
				Destroy(running);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = tween.Read();
		tween.to = (float[])tween.from.Clone();
		string[] keys = kind == "fade" || kind == "color" ? colorKeys : vectorKeys;
		for (int i = 0; i < keys.Length; i++)
		{
			// A fade reads only the alpha key. iTween's FadeTo also accepts amount, which this
			// stub ignores.
			string key = kind != "fade" ? keys[i] : i == 3 ? "alpha" : null;
			if (key == null || !args.ContainsKey(key)) continue;
			float value = Convert.ToSingle(args[key]);
			float start = tween.from[i];
			tween.to[i] = kind == "rotateBy" ? start + value * 360
				: kind == "rotate" ? start + ((value - start) % 360 + 540) % 360 - 180
				: value;
		}
	}

	private bool local => args.ContainsKey("islocal") && (bool)args["islocal"];
	private string colorName => args.ContainsKey("namedcolorvalue") ? (string)args["namedcolorvalue"] : "_Color";

	private float[] Read()
	{
		Vector3 v = kind == "move" ? (local ? transform.localPosition : transform.position)
			: kind.StartsWith("rotate") ? (local ? transform.localEulerAngles : transform.eulerAngles) : Vector3.zero;
		if (kind == "move" || kind.StartsWith("rotate")) return new[] { v.x, v.y, v.z, 0 };
		Color c = renderer.material.GetColor(colorName);
		return new[] { c.r, c.g, c.b, c.a };
	}

	private void Write(float[] v)
	{
		if (kind == "move" && local) transform.localPosition = new Vector3(v[0], v[1], v[2]);
		else if (kind == "move") transform.position = new Vector3(v[0], v[1], v[2]);
		else if (local) transform.localEulerAngles = new Vector3(v[0], v[1], v[2]);
		else if (kind.StartsWith("rotate")) transform.eulerAngles = new Vector3(v[0], v[1], v[2]);
		else renderer.material.SetColor(colorName, new Color(v[0], v[1], v[2], v[3]));
	}

	public void Update()
	{
		// Only time, looptype and easetype are read from args each frame. Keys such as delay,
		// speed and oncomplete have no effect here, unlike iTween, which honours them.
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		LoopType loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		// A tween without easetype is linear here. In iTween the default ease is easeOutExpo.
		EaseType ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		elapsed += Time.deltaTime;
		float t = loop == LoopType.none ? Math.Min(elapsed / time, 1) : elapsed / time % 1;
		if (loop == LoopType.pingPong && (int)(elapsed / time) % 2 == 1) t = 1 - t;
		t = ease == EaseType.linear ? t
			: ease == EaseType.easeInOutSine ? (float)(1 - Math.Cos(Math.PI * t)) / 2
			: t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
		float[] now = new float[4];
		for (int i = 0; i < 4; i++) now[i] = from[i] + (to[i] - from[i]) * t;
		Write(now);
		if (loop == LoopType.none && elapsed >= time) Destroy(this);
	}
}
