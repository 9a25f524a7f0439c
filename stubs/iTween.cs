/*
 * Replacement for the iTween library, written from the calls in src/: each tween is a component on
 * the object it works on, stepped by the frame loop, that leaves when its time is up and then
 * sends onComplete. Positions are given in the world and moved relative to the parent, so a
 * panel that moves carries its tweening children along. Every ease runs linear.
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	static GameObject cameraFade;
	string kind;
	Hashtable args;
	float time = 1, delay, elapsed;
	bool begun, done;
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2)
			table[pairs[i]] = pairs[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, "moveTo", args);
	}

	/// <summary>
	/// Jumps to the given axes and moves back to where the object stood.
	/// </summary>
	public static void MoveFrom(GameObject target, Hashtable args) {
		Launch(target, "moveFrom", args);
	}

	public static void MoveBy(GameObject target, Hashtable args) {
		Launch(target, "moveBy", args);
	}

	public static void ScaleFrom(GameObject target, Hashtable args) {
		Launch(target, "scaleFrom", args);
	}

	/// <summary>
	/// Swings the scale by the given amounts and settles back.
	/// </summary>
	public static void PunchScale(GameObject target, Hashtable args) {
		Launch(target, "punchScale", args);
	}

	public static void ShakePosition(GameObject target, Hashtable args) {
		Launch(target, "shakePosition", args);
	}

	/// <summary>
	/// Fades the material's alpha to "alpha".
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args) {
		Launch(target, "fadeTo", args);
	}

	/// <summary>
	/// A screen overlay just in front of the camera, with no collider, for the camera fades.
	/// </summary>
	public static void CameraFadeAdd() {
		cameraFade = new GameObject("iTween Camera Fade");
		cameraFade.AddComponent<Renderer>();
		cameraFade.transform.position = Camera.main.transform.position + new Vector3(0, 0, 1);
	}

	public static void CameraFadeFrom(float amount, float time) {
		Launch(cameraFade, "fadeFrom", Hash("alpha", amount, "time", time));
	}

	public static void CameraFadeTo(Hashtable args) {
		args["alpha"] = args["amount"];
		Launch(cameraFade, "fadeTo", args);
	}

	/// <summary>
	/// Ends the named tweens where they stand, with no onComplete.
	/// </summary>
	public static void StopByName(string name) {
		foreach (iTween tween in FindObjectsOfType<iTween>()) {
			if (name.Equals(tween.args["name"])) {
				tween.done = true;
				Destroy(tween);
			}
		}
	}

	static void Launch(GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if (args.ContainsKey("time"))
			tween.time = tween.Number("time");
		tween.delay = tween.Number("delay");
	}

	float Number(string key) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	Vector3 amounts {
		get { return new Vector3(Number("x"), Number("y"), Number("z")); }
	}

	/// <summary>
	/// The vector with the axes that the tween names taken from values.
	/// </summary>
	Vector3 Axes(Vector3 vector, Vector3 values) {
		if (args.ContainsKey("x"))
			vector.x = values.x;
		if (args.ContainsKey("y"))
			vector.y = values.y;
		if (args.ContainsKey("z"))
			vector.z = values.z;
		return vector;
	}

	void Begin() {
		Vector3 position = transform.localPosition, parent = transform.position - position, scale = transform.localScale;
		if (kind == "moveTo") {
			from = position;
			to = Axes(transform.position, amounts) - parent;
		} else if (kind == "moveFrom") {
			to = position;
			from = Axes(transform.position, amounts) - parent;
		} else if (kind == "moveBy") {
			from = position;
			to = position + amounts;
		} else if (kind == "scaleFrom") {
			to = scale;
			from = Axes(scale, amounts);
		} else if (kind == "punchScale") {
			from = scale;
			to = amounts;
		} else if (kind == "shakePosition") {
			from = position;
			to = amounts;
		} else if (kind == "fadeTo") {
			from.x = gameObject.renderer.material.color.a;
			to.x = Number("alpha");
		} else {
			from.x = Number("alpha");
			to.x = 0;
		}
	}

	void Apply(float t) {
		Vector3 between = from + (to - from) * t;
		float swing = (float)Math.Sin(t * Math.PI * 4) * (1 - t);
		if (kind == "scaleFrom")
			transform.localScale = between;
		else if (kind == "punchScale")
			transform.localScale = from + to * swing;
		else if (kind == "shakePosition")
			transform.localPosition = from + to * swing;
		else if (kind == "fadeTo" || kind == "fadeFrom")
			gameObject.renderer.material.color.a = between.x;
		else
			transform.localPosition = Axes(transform.localPosition, between);
	}

	void Update() {
		if (done)
			return;
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!begun) {
			begun = true;
			Begin();
		}
		float t = time > 0 ? Math.Min((elapsed - delay) / time, 1) : 1;
		Apply(t);
		if (t < 1)
			return;
		done = true;
		Destroy(this);
		if (args.ContainsKey("onComplete")) {
			GameObject target = args.ContainsKey("onCompleteTarget") ? (GameObject)args["onCompleteTarget"] : gameObject;
			if (target)
				target.SendMessage((string)args["onComplete"]);
		}
	}
}
