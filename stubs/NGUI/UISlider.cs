// Stand-in for NGUI's UISlider: a progress bar the user can move.
using UnityEngine;

public class UISlider : UIProgressBar
{
	/// The value as older code names it.
	public float sliderValue { get { return value; } set { this.value = value; } }

	protected virtual void OnDragEnd()
	{
		if (onDragFinished != null) onDragFinished();
	}
}
