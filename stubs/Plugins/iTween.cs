// Stand-in for the iTween plug-in: tweens positions, rotations, scales and values over time on the
// target object, with easing, delay, loops, and onupdate/oncomplete methods called by name.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Imitates iTween with one component per tween. Launch copies the arguments with lower-case keys
/// and adds the component. Update then waits out the delay and reads the start values on the first
/// frame after it. Each frame it eases the progress and either writes the transform or sends the
/// value. On completion it removes itself and sends oncomplete by message.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutExpo, easeInOutSine, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Rotate, Scale, ShakePosition, ShakeRotation, Value }
	Kind kind;
	Hashtable args;
	Vector3 from, to;
	float fromValue, toValue, time, delay, elapsed;
	bool started, reverse;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop;
	public string tweenName;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return h;
	}
	/// <summary>
	/// Does nothing in this stub, unlike iTween, whose Init runs an empty tween on the target to
	/// prepare it.
	/// </summary>
	public static void Init(GameObject target) { }

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.ShakePosition, args); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, Kind.ShakeRotation, args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }

	public static void Stop(GameObject target) { foreach (var t in target.GetComponents<iTween>()) { t.enabled = false; Destroy(t); } }
	public static void StopByName(GameObject target, string name)
	{
		foreach (var t in target.GetComponents<iTween>()) if (t.tweenName == name) { t.enabled = false; Destroy(t); }
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		if (target == null) return;
		var keys = new Hashtable();
		foreach (DictionaryEntry k in args) keys[k.Key.ToString().ToLowerInvariant()] = k.Value;
		args = keys;
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = F(args, "time", 1f);
		t.delay = F(args, "delay", 0f);
		t.tweenName = args["name"] as string;
		if (args["easetype"] is EaseType e) t.ease = e;
		else if (args["easetype"] is string s && Enum.TryParse(s, true, out EaseType es)) t.ease = es;
		var lt = (args["looptype"] ?? "none").ToString().ToLowerInvariant();
		t.loop = lt == "pingpong" ? LoopType.pingPong : lt == "loop" ? LoopType.loop : LoopType.none;
	}

	static float F(Hashtable args, string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

	void Begin()
	{
		started = true;
		// as iTween does, a tween that starts running takes over from a running one of the same kind (value tweens never conflict)
		if (kind != Kind.Value)
			foreach (var other in GetComponents<iTween>())
				if (other != this && other.started && other.enabled && other.kind == kind) { other.enabled = false; Destroy(other); }
		var tr = transform;
		switch (kind) {
		case Kind.Move: from = tr.position; to = Target(from, "position"); break;
		case Kind.Rotate: from = tr.eulerAngles; to = Target(from, "rotation"); for (int i = 0; i < 3; i++) to[i] = from[i] + Mathf.Repeat(to[i] - from[i] + 180f, 360f) - 180f; break;
		case Kind.Scale: from = tr.localScale; to = Target(from, "scale"); break;
		case Kind.ShakePosition: from = tr.position; to = Target(Vector3.zero, "amount"); break;
		case Kind.ShakeRotation: from = tr.eulerAngles; to = Target(Vector3.zero, "amount"); break;
		case Kind.Value: fromValue = F(args, "from", 0f); toValue = F(args, "to", 1f); break;
		}
	}

	Vector3 Target(Vector3 start, string key)
	{
		var v = args[key] is Vector3 p ? p : args[key] is Transform t ? (key == "position" ? t.position : t.eulerAngles) : start;
		if (args.ContainsKey("x")) v.x = F(args, "x", v.x);
		if (args.ContainsKey("y")) v.y = F(args, "y", v.y);
		if (args.ContainsKey("z")) v.z = F(args, "z", v.z);
		return v;
	}

	float Ease(float p)
	{
		switch (ease) {
		case EaseType.linear: return p;
		case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * p) - 1f);
		case EaseType.easeOutExpo: return p == 1 ? 1 : 1f - Mathf.Pow(2f, -10f * p);
		case EaseType.easeInOutExpo:
			if (p == 0 || p == 1) return p;
			return p < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * p - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * p + 10f);
		default: return p;
		}
	}

	void Update()
	{
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (!started) Begin();
		elapsed += Time.deltaTime;
		float p = time <= 0 ? 1f : Mathf.Clamp01(elapsed / time);
		Apply(reverse ? 1f - p : p);
		if (p < 1f) return;
		if (loop != LoopType.none) { elapsed = 0; if (loop == LoopType.pingPong) reverse = !reverse; return; }
		if (kind == Kind.ShakePosition) transform.position = from;
		if (kind == Kind.ShakeRotation) transform.eulerAngles = from;
		Destroy(this);
		Callback("oncomplete");
	}

	void Apply(float p)
	{
		float e = Ease(p);
		var tr = transform;
		switch (kind) {
		case Kind.Move: tr.position = Vector3.LerpUnclamped(from, to, e); break;
		case Kind.Rotate: tr.eulerAngles = Vector3.LerpUnclamped(from, to, e); break;
		case Kind.Scale: tr.localScale = Vector3.LerpUnclamped(from, to, e); break;
		case Kind.ShakePosition: tr.position = from + Vector3.Scale(to, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - p); break;
		case Kind.ShakeRotation: tr.eulerAngles = from + Vector3.Scale(to, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - p); break;
		case Kind.Value: Callback("onupdate", fromValue + (toValue - fromValue) * e); return;
		}
		Callback("onupdate");
	}

	void Callback(string key, object value = null)
	{
		if (!(args[key] is string method)) return;
		var target = args[key + "target"] as GameObject ?? gameObject;
		var param = args.ContainsKey(key + "params") ? args[key + "params"] : value;
		if (param == null) target.SendMessage(method); else target.SendMessage(method, param);
	}
}
