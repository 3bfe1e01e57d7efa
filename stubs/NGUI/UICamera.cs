// Stand-in for NGUI's UICamera: the event state (current touch, hovered and selected objects) and Notify, which delivers an event message to an object.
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

	/// Whether a UI object lies under the screen position; nothing is drawn, so nothing is ever hit.
	public static bool Raycast(Vector3 inPos)
	{
		hoveredObject = null;
		return false;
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
