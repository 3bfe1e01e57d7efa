// Stand-in for NGUI's NGUITools: helpers for children, activation, layers and lookups in the hierarchy.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	/// A new empty child of the parent, on the parent's layer.
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// A copy of the prefab as a child of the parent, at the parent's origin with no rotation and unit scale.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}

	/// A new widget on a new child, drawn above every widget already under the parent.
	public static T AddWidget<T>(GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth(go);
		T widget = AddChild<T>(go);
		widget.width = 100;
		widget.height = 100;
		widget.depth = depth;
		return widget;
	}

	public static int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
			depth = Mathf.Max(depth, w.depth);
		return depth + 1;
	}

	/// Destroys the object; a GameObject leaves its parent at once so that layouts no longer see it.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		if (obj is Transform tr) obj = tr.gameObject;
		if (obj is GameObject go) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		if (obj != null) Object.DestroyImmediate(obj);
	}

	/// Activates or deactivates the object (the engine fires OnEnable/OnDisable).
	public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

	public static void SetActive(GameObject go, bool state, bool compatibilityMode)
	{
		if (go != null) go.SetActive(state);
	}

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i) SetLayer(t.GetChild(i).gameObject, layer);
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go == null ? null : FindInParents<T>(go.transform);
	}

	public static T FindInParents<T>(Transform t) where T : Component
	{
		for (; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	/// The topmost ancestor of the object.
	public static GameObject GetRoot(GameObject go)
	{
		if (go == null) return null;
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}

	/// The camera of a UICamera (else the main camera) whose culling mask holds the layer.
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		Camera cam = UICamera.currentCamera;
		if (cam != null && (cam.cullingMask & mask) != 0) return cam;
		foreach (UICamera uc in UICamera.list)
		{
			Camera c = uc != null ? uc.cachedCamera : null;
			if (c != null && (c.cullingMask & mask) != 0) return c;
		}
		cam = Camera.main;
		return cam != null && (cam.cullingMask & mask) != 0 ? cam : null;
	}

	/// A random whole number from min to max, both included.
	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}

	/// The game's record of the window panels that are open.
	public static class PrefabPool
	{
		static readonly List<UIPanel> mOpen = new List<UIPanel>();

		public static void AddIsOpenPanel(UIPanel panel)
		{
			mOpen.RemoveAll(p => p == null);
			if (panel != null && !mOpen.Contains(panel)) mOpen.Add(panel);
		}
	}
}
