// Small working replacement for the iTween tween library: one component on the tweened object per tween,
// removed when the tween ends. Motion is linear whatever the ease type.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutElastic }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	float delay, duration, elapsed;
	bool running, forward = true;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLower()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, "add"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }
	/// <summary>
	/// The fade kind changes nothing on the object here, while iTween fades its alpha.
	/// </summary>
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, "fade"); }

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number("delay", args, 0);
		tween.duration = Number("time", args, 1);
	}

	static float Number(string key, Hashtable args, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Begin()
	{
		running = true;
		if (kind == "value") { from.x = Number("from", args, 0); to.x = Number("to", args, 0); return; }
		from = kind == "scale" ? transform.localScale : transform.position;
		if (kind == "add") { to = from + new Vector3(Number("x", args, 0), Number("y", args, 0), Number("z", args, 0)); return; }
		if (kind == "scale" && args.ContainsKey("scale")) { to = (Vector3)args["scale"]; return; }
		to = new Vector3(Number("x", args, from.x), Number("y", args, from.y), Number("z", args, from.z));
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float p = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
		Apply(from + (to - from) * (forward ? p : 1 - p));
		if (p < 1) return;
		object loop = args["looptype"];
		// Any looptype given restarts the tween here, LoopType.none included, while iTween ends a
		// tween whose loop type is none.
		if (loop != null)
		{
			elapsed = 0;
			if ((LoopType)loop == LoopType.pingPong) forward = !forward;
			return;
		}
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"], null);
	}

	void Apply(Vector3 v)
	{
		if (kind == "move" || kind == "add") transform.position = v;
		else if (kind == "scale") transform.localScale = v;
		else if (kind == "value") ((GameObject)(args["onupdatetarget"] ?? gameObject)).SendMessage((string)args["onupdate"], v.x);
	}
}
