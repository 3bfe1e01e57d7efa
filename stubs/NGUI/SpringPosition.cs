// Stand-in for NGUI's SpringPosition: springs an object's position to a target over frames.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished();

	public static SpringPosition current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool ignoreTimeScale;
	public OnFinished onFinished;

	protected virtual void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		Transform t = transform;
		Vector3 before = t.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);
		// This stub stops at a fixed squared distance of 0.01; NGUI derives its threshold from the
		// starting distance.
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) { after = target; enabled = false; }
		t.localPosition = after;
		if (done && onFinished != null)
		{
			current = this;
			onFinished();
			current = null;
		}
	}
}
