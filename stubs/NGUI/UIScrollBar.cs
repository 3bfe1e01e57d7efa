// Stand-in for NGUI's UIScrollBar: a slider whose bar size shows how much of the content is in view.
using UnityEngine;

public class UIScrollBar : UISlider
{
	[SerializeField] protected float mSize = 1f;

	public float scrollValue { get { return value; } set { this.value = value; } }

	public float barSize
	{
		get { return mSize; }
		set { mSize = Mathf.Clamp01(value); }
	}
}
