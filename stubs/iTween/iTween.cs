// Stand-in for the iTween library: tweens of position, scale, rotation and plain values run on the
// engine's frames as components on their target, and call their onupdate/oncomplete messages.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInCirc, easeOutCirc, easeInOutCirc, easeOutBack, linear, spring, punch }

	enum Kind { Move, Scale, Rotate, RotateAdd, Value, PunchScale }

	/// <summary>True once the tween is past its delay and moving.</summary>
	public bool isRunning;

	Kind kind;
	Hashtable args;
	float time, delay, elapsed;
	bool isLocal, ignoreTimeScale;
	EaseType ease;
	Vector3 startVector, endVector;
	object fromValue, toValue;

	public static Hashtable Hash(params object[] args)
	{
		// An odd count silently drops the last key here, whereas iTween's Hash logs an error and
		// returns null.
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void RotateAdd(GameObject target, Vector3 amount, float time) { Launch(target, Kind.RotateAdd, Hash("amount", amount, "time", time)); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, Kind.PunchScale, args); }

	/// <summary>Stops and removes every tween on every object.</summary>
	public static void Stop()
	{
		foreach (iTween tween in FindObjectsOfType<iTween>()) Destroy(tween);
	}

	/// <summary>Stops and removes the tweens on one object.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	/// <summary>Stops and removes the tweens of one type ("value", "move", ...) on one object.</summary>
	public static void Stop(GameObject target, string type)
	{
		if (target == null) return;
		// The whole kind name must match, so "rotate" leaves a RotateAdd tween running and "punch"
		// matches nothing. iTween joins type and method and compares by prefix, so there "rotate"
		// stops every rotate tween.
		foreach (iTween tween in target.GetComponents<iTween>())
			if (string.Equals(tween.kind.ToString(), type, System.StringComparison.OrdinalIgnoreCase)) Destroy(tween);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		if (target == null) return;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? System.Convert.ToSingle(args["delay"]) : 0f;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		// The fallback here is easeOutQuad, where iTween defaults to easeOutExpo. Only an EaseType
		// value is accepted: a string name, which iTween parses, fails this cast.
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutQuad;
		tween.Begin();
	}

	void Begin()
	{
		Transform t = transform;
		switch (kind)
		{
			case Kind.Move:
				startVector = isLocal ? t.localPosition : t.position;
				endVector = Target("position", startVector);
				break;
			case Kind.Scale:
				startVector = t.localScale;
				endVector = Target("scale", startVector);
				break;
			case Kind.Rotate:
				startVector = isLocal ? t.localEulerAngles : t.eulerAngles;
				endVector = Target("rotation", startVector);
				break;
			case Kind.RotateAdd:
				startVector = isLocal ? t.localEulerAngles : t.eulerAngles;
				endVector = startVector + (Vector3)args["amount"];
				break;
			case Kind.PunchScale:
				startVector = t.localScale;
				endVector = Target("amount", Vector3.zero);
				break;
			case Kind.Value:
				fromValue = args["from"];
				toValue = args["to"];
				break;
		}
	}

	Vector3 Target(string key, Vector3 current)
	{
		// A Transform is read by its world position even for "scale" and "rotation". iTween takes
		// localScale and eulerAngles from a Transform passed for those keys.
		Vector3 v = args.ContainsKey(key) ? (args[key] is Transform ? ((Transform)args[key]).position : (Vector3)args[key]) : current;
		if (args.ContainsKey("x")) v.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = System.Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) v.z = System.Convert.ToSingle(args["z"]);
		return v;
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0f) { delay -= dt; return; }
		isRunning = true;
		elapsed += dt;
		float p = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
		Apply(p);
		if (p >= 1f)
		{
			Send("oncomplete", "oncompletetarget", args.ContainsKey("oncompleteparams") ? args["oncompleteparams"] : null);
			Destroy(this);
		}
	}

	void Apply(float p)
	{
		float e = Ease(ease, p);
		Transform t = transform;
		switch (kind)
		{
			case Kind.Move:
				if (isLocal) t.localPosition = Vector3.LerpUnclamped(startVector, endVector, e); else t.position = Vector3.LerpUnclamped(startVector, endVector, e);
				break;
			case Kind.Scale:
				t.localScale = Vector3.LerpUnclamped(startVector, endVector, e);
				break;
			case Kind.Rotate:
			case Kind.RotateAdd:
				Vector3 angles = Vector3.LerpUnclamped(startVector, endVector, e);
				if (isLocal) t.localEulerAngles = angles; else t.eulerAngles = angles;
				break;
			case Kind.PunchScale:
				float wave = p >= 1f ? 0f : Mathf.Sin(p * Mathf.PI * 4f) * (1f - p);
				t.localScale = startVector + endVector * wave;
				break;
			case Kind.Value:
				Send("onupdate", "onupdatetarget", Interpolate(e));
				break;
		}
	}

	object Interpolate(float e)
	{
		if (fromValue is Vector3) return Vector3.LerpUnclamped((Vector3)fromValue, (Vector3)toValue, e);
		if (fromValue is Vector2) return Vector2.LerpUnclamped((Vector2)fromValue, (Vector2)toValue, e);
		if (fromValue is Color) return Color.LerpUnclamped((Color)fromValue, (Color)toValue, e);
		float a = System.Convert.ToSingle(fromValue), b = System.Convert.ToSingle(toValue);
		return a + (b - a) * e;
	}

	void Send(string messageKey, string targetKey, object value)
	{
		if (!args.ContainsKey(messageKey)) return;
		GameObject target = args.ContainsKey(targetKey) ? (GameObject)args[targetKey] : gameObject;
		if (target == null) return;
		object message = args[messageKey];
		if (message is string) target.SendMessage((string)message, value, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease(EaseType type, float p)
	{
		switch (type)
		{
			case EaseType.linear: return p;
			case EaseType.easeInQuad: return p * p;
			case EaseType.easeOutQuad: return -p * (p - 2f);
			case EaseType.easeInOutQuad: return p < 0.5f ? 2f * p * p : -1f + (4f - 2f * p) * p;
			case EaseType.easeInCubic: return p * p * p;
			case EaseType.easeOutCubic: { float q = p - 1f; return q * q * q + 1f; }
			case EaseType.easeInOutCubic: return p < 0.5f ? 4f * p * p * p : (p - 1f) * (2f * p - 2f) * (2f * p - 2f) + 1f;
			case EaseType.easeInCirc: return 1f - Mathf.Sqrt(1f - p * p);
			case EaseType.easeOutCirc: { float q = p - 1f; return Mathf.Sqrt(1f - q * q); }
			case EaseType.easeInOutCirc: return p < 0.5f ? (1f - Mathf.Sqrt(1f - 4f * p * p)) / 2f : (Mathf.Sqrt(1f - (2f * p - 2f) * (2f * p - 2f)) + 1f) / 2f;
			case EaseType.easeOutBack: { const float s = 1.70158f; float q = p - 1f; return q * q * ((s + 1f) * q + s) + 1f; }
			case EaseType.spring: return (Mathf.Sin(p * Mathf.PI * (0.2f + 2.5f * p * p * p)) * Mathf.Pow(1f - p, 2.2f) + p) * (1f + 1.2f * (1f - p));
			default: return p;
		}
	}
}
