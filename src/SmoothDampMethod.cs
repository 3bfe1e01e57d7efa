using UnityEngine;

/// <summary>
/// Eases a value over a distance in a given time, a critically damped spring: fast at first, slow
/// near the end. Init sets the distance and time; each ProcessTime gives the step of that frame.
/// The step is 0 once the whole distance is covered.
/// </summary>
public class SmoothDampMethod
{
	float _distance;
	float _covered;
	float _velocity;
	float _smoothTime = 0.2f;

	public void Init(float distance, float time)
	{
		_distance = distance;
		_covered = 0.0f;
		_velocity = 0.0f;
		_smoothTime = Mathf.Max(0.0001f, time);
	}

	// step: how far the value moves this frame; velocity: its speed after the frame.
	public void ProcessTime(float deltaTime, ref float step, ref float velocity)
	{
		float remaining = _distance - _covered;
		if (remaining == 0.0f)
		{
			step = 0.0f;
			velocity = 0.0f;
			return;
		}
		float omega = 2.0f / _smoothTime;
		float x = omega * deltaTime;
		float exp = 1.0f / (1.0f + x + 0.48f * x * x + 0.235f * x * x * x);
		float change = -remaining;
		float temp = (_velocity + omega * change) * deltaTime;
		_velocity = (_velocity - omega * temp) * exp;
		float next = _distance + (change + temp) * exp;
		// The last small piece (under a hundredth, or a step past the end) finishes the distance.
		if (Mathf.Abs(_distance - next) < 0.01f || Mathf.Sign(_distance - next) != Mathf.Sign(remaining))
		{
			next = _distance;
			_velocity = 0.0f;
		}
		step = next - _covered;
		_covered = next;
		velocity = _velocity;
	}
}
