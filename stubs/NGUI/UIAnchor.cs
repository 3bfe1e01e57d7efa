// Stand-in for NGUI's UIAnchor: keeps an object at a side or corner of the screen (or of a container widget).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public GameObject container;
	public Side side = Side.Center;
	public bool runOnlyOnce = true;
	public Vector2 relativeOffset = Vector2.zero;
	public Vector2 pixelOffset = Vector2.zero;

	bool mStarted;

	protected virtual void Start()
	{
		mStarted = true;
		Update();
	}

	/// Places the object at its side of the container widget, or of the screen in UI units.
	protected virtual void Update()
	{
		if (!mStarted) return;
		Vector2 size, centre = Vector2.zero;
		UIWidget w = container != null ? container.GetComponent<UIWidget>() : null;
		Transform parent = transform.parent;
		if (w != null)
		{
			Bounds b = w.CalculateBounds(parent);
			size = new Vector2(b.size.x, b.size.y);
			centre = new Vector2(b.center.x, b.center.y);
		}
		else
		{
			UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
			float h = root != null ? root.activeHeight : Screen.height;
			float aspect = Screen.height > 0 ? (float)Screen.width / Screen.height : 1f;
			size = new Vector2(h * aspect, h);
		}
		float x = centre.x, y = centre.y;
		if (side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft) x -= size.x * 0.5f;
		else if (side == Side.BottomRight || side == Side.Right || side == Side.TopRight) x += size.x * 0.5f;
		if (side == Side.TopLeft || side == Side.Top || side == Side.TopRight) y += size.y * 0.5f;
		else if (side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight) y -= size.y * 0.5f;
		x += relativeOffset.x * size.x + pixelOffset.x;
		y += relativeOffset.y * size.y + pixelOffset.y;
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(x, y, pos.z);
		if (runOnlyOnce) enabled = false;
	}
}
