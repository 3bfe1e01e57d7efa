// Stand-in for the touch-gesture input library's event hub: the game subscribes to its static
// events; nothing on this stand-in engine detects gestures, so they are raised by no one.
using UnityEngine;

public static class Gesture
{
	public delegate void PositionHandler(Vector2 pos);
	public static event PositionHandler onTouchUpE;
	public static event PositionHandler onMouse1UpE;
}
