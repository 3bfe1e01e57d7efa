// Stand-in for NGUI's UICamera: the event state (current touch, hovered and selected objects), Notify, which delivers an
// event message to an object, and the mouse of the engine's input: a press of the left button sends OnPress(true) to the
// UI object under the pointer (Raycast), its release OnPress(false), and OnClick when it is released over the same object.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	/// One finger or mouse button and what it is doing.
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject last;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	/// Every enabled UICamera.
	public static List<UICamera> list = new List<UICamera>();
	public static UICamera current;
	public static Camera currentCamera;
	public static int currentTouchID = -100;
	public static MouseOrTouch currentTouch;
	public static RaycastHit lastHit;
	public static GameObject hoveredObject;
	public static bool CanClickMove = true;
	/// How many touches the input reports; the game caps it.
	public static Func<int> GetInputTouchCount = () => Input.touchCount;

	static GameObject mSelected;

	/// The object that has the selection; changing it sends OnSelect(false) to the old one and OnSelect(true) to the new one.
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) Notify(old, "OnSelect", false);
			if (value != null) Notify(value, "OnSelect", true);
		}
	}

	Camera mCam;
	public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

	protected virtual void Awake()
	{
		if (current == null) current = this;
		if (currentCamera == null) currentCamera = cachedCamera;
	}

	protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }

	protected virtual void OnDisable() { list.Remove(this); }

	protected virtual void OnDestroy()
	{
		if (current == this) current = null;
	}

	/// Whether a UI object lies under the screen position, and which (hoveredObject, lastHit): the UI camera looks
	/// straight at its root, so a screen point is a point of the root's plane (virtual pixels from the screen's centre);
	/// the object is the one whose enabled collider the ray through that point meets, of the highest panel depth and
	/// then widget depth where several do.
	public static bool Raycast(Vector3 inPos)
	{
		hoveredObject = null;
		int best = int.MinValue;
		foreach (UIRoot root in UIRoot.list)
		{
			Transform rt = root.transform;
			float k = root.pixelSizeAdjustment;
			Vector3 point = rt.TransformPoint(new Vector3((inPos.x - Screen.width * 0.5f) * k, (inPos.y - Screen.height * 0.5f) * k, 0f));
			Ray ray = new Ray(point - rt.forward * 100f, rt.forward);
			foreach (Collider col in root.GetComponentsInChildren<Collider>())
			{
				RaycastHit hit;
				if (!col.enabled || !col.Raycast(ray, out hit, Mathf.Infinity)) continue;
				UIPanel panel = NGUITools.FindInParents<UIPanel>(col.gameObject);
				UIWidget widget = col.GetComponent<UIWidget>();
				int depth = (panel != null ? panel.depth * 1000 : 0) + (widget != null ? widget.depth : 0);
				if (depth <= best) continue;
				best = depth;
				hoveredObject = col.gameObject;
				lastHit = hit;
			}
		}
		return hoveredObject != null;
	}

	readonly MouseOrTouch mMouse = new MouseOrTouch();

	/// The first UI camera reads the left mouse button, as NGUI's first camera handles the input of all.
	protected virtual void Update()
	{
		if (list.Count == 0 || list[0] != this) return;
		bool down = Input.GetMouseButtonDown(0), up = Input.GetMouseButtonUp(0);
		if (!down && !up) return;
		Vector2 pos = Input.mousePosition;
		mMouse.delta = pos - mMouse.pos;
		mMouse.pos = pos;
		Raycast(pos);
		mMouse.current = hoveredObject;
		MouseOrTouch oldTouch = currentTouch;
		currentTouch = mMouse;
		currentTouchID = -1;
		try
		{
			if (down)
			{
				mMouse.pressed = hoveredObject;
				mMouse.totalDelta = Vector2.zero;
				Notify(mMouse.pressed, "OnPress", true);
			}
			if (up && mMouse.pressed != null)
			{
				GameObject pressed = mMouse.pressed;
				Notify(pressed, "OnPress", false);
				if (pressed == mMouse.current) Notify(pressed, "OnClick", null);
				mMouse.pressed = null;
				mMouse.last = pressed;
			}
		}
		finally
		{
			currentTouch = oldTouch;
			currentTouchID = -100;
		}
	}

	/// Sends the event message to the object (no receiver required), with current, currentTouch and hoveredObject
	/// set for the call. A press or a click selects the object first, as a finger's press does.
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		MouseOrTouch oldTouch = currentTouch;
		int oldId = currentTouchID;
		GameObject oldHover = hoveredObject;
		UICamera oldCurrent = current;
		if (current == null && list.Count > 0) current = list[0];
		if (currentTouch == null)
		{
			currentTouch = new MouseOrTouch();
			currentTouch.current = go;
			currentTouch.pressed = go;
			currentTouch.last = go;
			currentTouchID = -1;
			hoveredObject = go;
			if (obj is Vector2 delta)
			{
				currentTouch.delta = delta;
				currentTouch.totalDelta = delta;
				currentTouch.dragged = go;
			}
		}
		try
		{
			if ((funcName == "OnPress" && obj is bool pressed && pressed) || funcName == "OnClick") selectedObject = go;
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
		finally
		{
			currentTouch = oldTouch;
			currentTouchID = oldId;
			hoveredObject = oldHover;
			current = oldCurrent;
		}
	}
}
