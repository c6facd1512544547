// Replacement for the iTween tweening asset, which no registry serves: a small working version of
// the calls the scripts make, written from its callers. A tween is a component on its target that
// waits out its delay, calls onstart, eases the position, scale or rotation over its time and
// ends exactly on the target value.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBack }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float elapsed;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, "position", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, "scale", args);
	public static void RotateTo(GameObject target, Vector3 rotation, float time) => Add(target, "rotation", Hash("rotation", rotation, "time", time));

	static void Add(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.to = (Vector3)args[kind];
	}

	float Get(string key) => args[key] is float f ? f : 0;

	Vector3 Value
	{
		get => kind == "scale" ? transform.localScale : kind == "rotation" ? transform.eulerAngles
			: Equals(args["islocal"], true) ? transform.localPosition : transform.position;
		set
		{
			if (kind == "scale")
				transform.localScale = value;
			else if (kind == "rotation")
				transform.eulerAngles = value;
			else if (Equals(args["islocal"], true))
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = (elapsed - Get("delay")) / Get("time");
		if (t < -1e-4f)
			return;
		if (!begun)
		{
			begun = true;
			from = Value;
			if (args["onstart"] is string method)
				((args["onstarttarget"] as GameObject) ?? gameObject).SendMessage(method);
		}
		if (t >= 1)
		{
			Value = to;
			Destroy(this);
		}
		else
			Value = from + (to - from) * Ease(Math.Max(t, 0));
	}

	float Ease(float t)
	{
		if (!Equals(args["easetype"], EaseType.easeInOutBack))
			return t;
		const float s = 1.70158f * 1.525f;
		t *= 2;
		if (t < 1)
			return t * t * ((s + 1) * t - s) / 2;
		t -= 2;
		return (t * t * ((s + 1) * t + s) + 2) / 2;
	}
}
