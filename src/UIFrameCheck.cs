/// <summary>
/// UI-wide checks: whether a click is being handled by the UI this frame, the UI root and the UI
/// camera switch.
/// </summary>
public static class UIFrameCheck
{
}
