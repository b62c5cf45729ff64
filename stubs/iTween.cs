// Stand-in for iTween (a tweening library): a small working replacement. A component on the target
// carries its position, Euler angles or scale from where they are to the target over "time" seconds
// of scaled time with the ease, then calls "oncomplete" on "oncompletetarget" and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack }

	string kind;
	bool islocal;
	Vector3 from, to;
	float time = 1, elapsed;
	EaseType ease;
	string oncomplete;
	GameObject oncompletetarget;

	/// <summary>Name and value pairs; the names are not case-sensitive.</summary>
	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[((string)args[i]).ToLowerInvariant ()] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "position", args); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotation", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void ScaleTo (GameObject target, Vector3 scale, float time) { Launch (target, "scale", Hash ("scale", scale, "time", time)); }

	static void Launch (GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.islocal = args["islocal"] is bool local && local;
		tween.from = tween.Value;
		tween.to = (Vector3)args[kind];
		if (args["time"] != null) tween.time = Convert.ToSingle (args["time"]);
		if (args["easetype"] is EaseType e) tween.ease = e;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	Vector3 Value
	{
		get
		{
			if (kind == "scale") return transform.localScale;
			if (kind == "position") return islocal ? transform.localPosition : transform.position;
			return islocal ? transform.localEulerAngles : transform.rotation.eulerAngles;
		}
		set
		{
			if (kind == "scale") transform.localScale = value;
			else if (kind == "position" && islocal) transform.localPosition = value;
			else if (kind == "position") transform.position = value;
			else if (islocal) transform.localEulerAngles = value;
			else transform.rotation = new Quaternion { eulerAngles = value };
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp (elapsed / time, 0, 1);
		float k = ease == EaseType.easeInBack ? t * t * (2.70158f * t - 1.70158f) : t;
		Value = from + (to - from) * k;
		if (t < 1) return;
		if (oncomplete != null) oncompletetarget.SendMessage (oncomplete);
		Destroy (this);
	}
}
