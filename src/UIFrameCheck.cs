using UnityEngine;

/// <summary>
/// UI-wide checks. UIProcessFlag marks that the UI took the input of the current frame, so the
/// world ignores it; it lasts only for the frame in which it was raised. StopProcess raises it
/// (windows that block the world call it every frame). GetUIRoot and the camera switch reach the
/// UI root that cWndManager loaded.
/// </summary>
public static class UIFrameCheck
{
    private static int _processFrame = -1;

    public static bool UIProcessFlag
    {
        get { return _processFrame == Time.frameCount; }
        set { _processFrame = value ? Time.frameCount : -1; }
    }

    public static void StopProcess()
    {
        UIProcessFlag = true;
    }

    public static UIRoot GetUIRoot()
    {
        return cWndManager.mUIRootAgentRef;
    }

    public static void OpenUICamera()
    {
        _SetUICameraEnabled(true);
    }

    public static void CloseUICamera()
    {
        _SetUICameraEnabled(false);
    }

    private static void _SetUICameraEnabled(bool enabled)
    {
        GameObject cameraObj = cWndManager.Instance.UICameraObject;
        if (cameraObj == null)
        {
            return;
        }
        Camera camera = cameraObj.GetComponent<Camera>();
        if (camera != null)
        {
            camera.enabled = enabled;
        }
    }
}
