// Stand-in for NGUI's tween components (TweenPosition, TweenScale, TweenRotation, TweenAlpha, TweenColor, TweenTransform).
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = comp.value;
		comp.to = pos;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = comp.value;
		comp.to = scale;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }

	protected override void OnUpdate(float factor, bool isFinished)
	{
		// This stub always lerps Euler angles; NGUI's TweenRotation can also slerp quaternions
		// when quaternionLerp is set.
		value = Quaternion.Euler(new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor)));
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	UIRect mRect;

	UIRect rect
	{
		get
		{
			if (mRect == null) mRect = GetComponent<UIRect>();
			if (mRect == null) mRect = GetComponentInChildren<UIRect>();
			return mRect;
		}
	}

	/// The alpha of the widget or panel on the object.
	public float value
	{
		get { return rect != null ? rect.alpha : 1f; }
		set { if (rect != null) rect.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;
	UIWidget mWidget;

	/// The colour of the widget on the object.
	public Color value
	{
		// Only a UIWidget is handled here; NGUI's TweenColor also tints a renderer's material, a
		// SpriteRenderer or a Light.
		get { if (mWidget == null) mWidget = GetComponent<UIWidget>(); return mWidget != null ? mWidget.color : Color.black; }
		set { if (mWidget == null) mWidget = GetComponent<UIWidget>(); if (mWidget != null) mWidget.color = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }
}

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	/// Moves, turns and scales the object from the 'from' transform (or where it was) to the 'to' transform.
	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (to == null) return;
		Transform t = transform;
		if (from == null)
		{
			// This stub creates a scene object to hold the start pose; NGUI keeps the start pose
			// in private fields and creates no object.
			from = new GameObject(name + " From").transform;
			from.position = t.position;
			from.rotation = t.rotation;
			from.localScale = t.localScale;
		}
		t.position = from.position * (1f - factor) + to.position * factor;
		t.localScale = from.localScale * (1f - factor) + to.localScale * factor;
		t.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
	}
}
