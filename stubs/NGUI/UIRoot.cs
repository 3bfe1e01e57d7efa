// Stand-in for NGUI's UIRoot: the top of a UI, whose height in virtual pixels fixes the UI scale.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

	/// Every enabled root.
	public static List<UIRoot> list = new List<UIRoot>();

	public Scaling scalingStyle = Scaling.Constrained;
	public int manualWidth = 1280;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
	public bool fitWidth;
	public bool fitHeight = true;

	/// The height the UI is laid out for.
	public int activeHeight
	{
		get
		{
			if (scalingStyle == Scaling.Flexible)
			{
				int h = Screen.height;
				if (h <= 0) return manualHeight;
				return Mathf.Clamp(h, minimumHeight, maximumHeight);
			}
			if (fitWidth && !fitHeight && Screen.width > 0)
				return Mathf.RoundToInt(manualWidth * (float)Screen.height / Screen.width);
			if (fitWidth && fitHeight && Screen.width > 0 && Screen.height > 0)
			{
				float byWidth = manualWidth * (float)Screen.height / Screen.width;
				return Mathf.RoundToInt(Mathf.Max(byWidth, manualHeight));
			}
			return manualHeight;
		}
	}

	public float pixelSizeAdjustment { get { return GetPixelSizeAdjustment(Screen.height); } }

	public float GetPixelSizeAdjustment(int height)
	{
		height = Mathf.Max(2, height);
		return (float)activeHeight / height;
	}

	public static float GetPixelSizeAdjustment(GameObject go)
	{
		UIRoot root = NGUITools.FindInParents<UIRoot>(go);
		return root != null ? root.pixelSizeAdjustment : 1f;
	}

	protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }

	/// Scales the root so that activeHeight virtual pixels fill the screen height.
	protected virtual void Start() { UpdateScale(); }

	public void UpdateScale()
	{
		int h = activeHeight;
		if (h <= 0) return;
		float size = 2f / h;
		Vector3 ls = transform.localScale;
		if (Mathf.Abs(ls.x - size) > float.Epsilon || Mathf.Abs(ls.y - size) > float.Epsilon || Mathf.Abs(ls.z - size) > float.Epsilon)
			transform.localScale = new Vector3(size, size, size);
	}
}
