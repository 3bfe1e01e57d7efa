using UnityEngine;

/// <summary>
/// 主城相机：主界面显示时启用主城场景的相机，打开全屏窗口时关闭以省去场景渲染
/// </summary>
public class MainCityCameraMgr
{
    public static readonly string MainCityCameraName = "MainCityCamera";

    private static MainCityCameraMgr _mInstance = null;
    public static MainCityCameraMgr Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new MainCityCameraMgr();
            }
            return _mInstance;
        }
    }

    private Camera mCamera;

    /// <summary>
    /// Switches the main city camera on or off; nothing happens outside the main city.
    /// </summary>
    public void SetActive(bool _active)
    {
        if (mCamera == null)
        {
            GameObject _object = GameObject.Find(MainCityCameraName);
            mCamera = _object != null ? _object.GetComponent<Camera>() : null;
        }
        if (mCamera != null)
        {
            mCamera.enabled = _active;
        }
    }
}
