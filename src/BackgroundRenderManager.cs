using UnityEngine;

/// <summary>
/// Stops drawing the 3D scene while a window covers the whole screen, and draws it again after:
/// Hide turns the main camera off, Show turns the same camera back on.
/// </summary>
public static class BackgroundRenderManager
{
	static Camera _hiddenCamera;

	public static bool HidenState { get; private set; }

	public static void Hide()
	{
		if (HidenState)
		{
			return;
		}
		Camera camera = Camera.main;
		if (camera != null)
		{
			camera.enabled = false;
			_hiddenCamera = camera;
		}
		HidenState = true;
	}

	public static void Show()
	{
		if (_hiddenCamera != null)
		{
			_hiddenCamera.enabled = true;
			_hiddenCamera = null;
		}
		HidenState = false;
	}
}
