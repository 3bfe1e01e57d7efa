// Stand-in for the touch-gesture input library: its event hub (Gesture), to whose static events the game subscribes,
// and its basic detector (BasicDetector, a component of the scene, here of the host's first scene), which reads the
// engine's input each frame and raises a touch's release (onTouchUpE) and the left mouse button's release (onMouse1UpE)
// with the screen position. No other gesture is detected.
using UnityEngine;

public static class Gesture
{
	public delegate void PositionHandler(Vector2 pos);
	public static event PositionHandler onTouchUpE;
	public static event PositionHandler onMouse1UpE;

	public static void OnTouchUp(Vector2 pos) { if (onTouchUpE != null) onTouchUpE(pos); }
	public static void OnMouse1Up(Vector2 pos) { if (onMouse1UpE != null) onMouse1UpE(pos); }
}

public class BasicDetector : MonoBehaviour
{
	void Update()
	{
		foreach (Touch touch in Input.touches)
			if (touch.phase == TouchPhase.Ended) Gesture.OnTouchUp(touch.position);
		if (Input.GetMouseButtonUp(0)) Gesture.OnMouse1Up(Input.mousePosition);
	}
}
