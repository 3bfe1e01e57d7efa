/*
 * Turns a set of UITweener objects into one animation that can be played forward or undone in
 * reverse. A reverse call saves each tween's duration and delay on the first reverse after a
 * forward play, swaps from/to values, zeroes delays and shortens color and alpha fades to the
 * longest other tween. A forward call swaps back if needed, restores the saved timing and clears
 * it. The _reversed flag and the saved arrays carry state between calls, so forward and reverse
 * calls are meant to pair up.
 */
using UnityEngine;

/// <summary>
/// 职责：
/// 顶级的动画组件
/// </summary>
public class ActiveTweens : MonoBehaviour
{
	public GameObject[] tweens;
	[HideInInspector]public float reverseTime = 0f;
    public int skipFps = 4;
	private bool _reversed;
	/// <summary>
	/// Original durations and delays, indexed like tweens; null until a reverse call saves them and
	/// reset to null by each forward call.
	/// </summary>
	private float[] _durations;
	private float[] _delays;
	
	public void PlayTween( bool forward ){

		// Reverse pass: reverseTime becomes the longest duration among tweens that are neither
		// TweenColor nor TweenAlpha; e.g. scale 0.3 s and position 0.5 s give 0.5.
		if(forward == false){
			reverseTime = 0f;
			// Timing is only saved when no saved copy exists, so a second reverse in a row keeps
			// the first, unmodified values.
			bool saveTiming = _durations == null;
			if(saveTiming){
				_durations = new float[tweens.Length];
				_delays = new float[tweens.Length];
			}
			for(int i = 0;i < tweens.Length;++i){

				var temp = tweens[i].GetComponent<UITweener>();
				if(temp != null)
				{
					if(saveTiming){
						_durations[i] = temp.duration;
						_delays[i] = temp.delay;
					}
					if(temp is TweenColor || temp is TweenAlpha)
						continue;
					float time = temp.duration;
					if(time > reverseTime)
						reverseTime = time;
				}
			}
		}

		for(int i = 0;i < tweens.Length;++i){
			var temp = tweens[i].GetComponent<UITweener>();
			
			if(temp != null)
			{
				if(forward)
				{
				    // Swap back only if the last reverse call left from/to swapped; two reverse
				    // calls in a row swap twice and flip _reversed back to false.
				    if(_reversed)
						SwapFromTo(temp);
					if(_durations != null && i < _durations.Length){
						temp.duration = _durations[i];
						temp.delay = _delays[i];
					}
				    temp._skipFpsCount = skipFps;
					temp.enabled =true;
					temp.ResetToBeginning();
				}
				else
				{
				    temp._skipFpsCount = 0;
					temp.enabled = true;
					temp.delay = 0f;
					// Alpha fades are capped at reverseTime and color fades are set to it, so they
					// finish with the longest movement tween rather than outlasting it.
					SwapFromTo(temp);
					if(temp is TweenAlpha)
					{
						if(temp.duration > reverseTime )
							temp.duration = reverseTime;
					}
					if(temp is TweenColor)
					{
						temp.duration = reverseTime;
						if(temp.duration > reverseTime )
							temp.duration = reverseTime;
					}
					temp.ResetToBeginning();
				}
			}
			
		}
		if(forward){
			_reversed = false;
			_durations = null;
			_delays = null;
		}
		else
			_reversed = !_reversed;
	}

	/// <summary>
	/// Swaps the from and to of a scale, position, alpha or color tween.
	/// </summary>
	static void SwapFromTo(UITweener temp){
		if(temp is TweenScale){
			var vec3 = ((TweenScale)temp).from;
			((TweenScale)temp).from = ((TweenScale)temp).to;
			((TweenScale)temp).to = vec3;
		}
		else if(temp is TweenPosition)
		{
			var vec3 = ((TweenPosition)temp).from;
			((TweenPosition)temp).from = ((TweenPosition)temp).to;
			((TweenPosition)temp).to = vec3;
		}
		else if(temp is TweenAlpha)
		{
			var value = ((TweenAlpha)temp).from;
			((TweenAlpha)temp).from = ((TweenAlpha)temp).to;
			((TweenAlpha)temp).to = value;
		}
		// A separate if, not else-if; an object can only be one of these tween classes, so at most
		// one swap happens.
		if(temp is TweenColor)
		{
			var col = ((TweenColor)temp).from;
			((TweenColor)temp).from = ((TweenColor)temp).to;
			((TweenColor)temp).to = col;
		}
	}
}
