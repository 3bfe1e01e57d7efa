// Stand-in for NGUI's UIRect: the base of widgets and panels, with its four anchor points.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// Where one side of the rectangle is tied to: a target, a relative position on it and a pixel offset.
	[System.Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;
		public UIRect rect;
		public Camera targetCam;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }

		public void Set(float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}

		public void Set(Transform target, float relative, float absolute)
		{
			this.target = target;
			this.rect = target != null ? target.GetComponent<UIRect>() : null;
			Set(relative, absolute);
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	GameObject mGo;
	Transform mTrans;

	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public abstract float alpha { get; set; }

	public virtual void Invalidate(bool includeChildren) { }

	/// Ties all four sides to the target, keeping offsets of zero.
	public void SetAnchor(Transform t)
	{
		leftAnchor.Set(t, 0f, 0f);
		rightAnchor.Set(t, 1f, 0f);
		bottomAnchor.Set(t, 0f, 0f);
		topAnchor.Set(t, 1f, 0f);
	}

	public void SetAnchor(GameObject go) { SetAnchor(go != null ? go.transform : null); }

	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor.Set(t, 0f, left);
		rightAnchor.Set(t, 1f, right);
		bottomAnchor.Set(t, 0f, bottom);
		topAnchor.Set(t, 1f, top);
	}
}
