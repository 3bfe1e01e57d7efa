// Stand-in for NGUI's UIScrollBar: a slider whose bar size shows how much of the content is in view.
using UnityEngine;

public class UIScrollBar : UISlider
{
	[SerializeField] protected float mSize = 1f;

	public float scrollValue { get { return value; } set { this.value = value; } }

	public float barSize
	{
		get { return mSize; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mSize == val) return;
			mSize = val;
			if (current == null && EventDelegate.IsValid(onChange))
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
			ForceUpdate();
		}
	}
}
