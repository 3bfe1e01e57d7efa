//
// CameraControlParameterManager.cs
// 用于管理支持特殊相机视角控制的CameraControlParameter
//
using UnityEngine;

/// <summary>
/// Plain class, not a component, created lazily on first access to Instance.
/// </summary>
public class CameraControlParameterManager
{
    private static CameraControlParameterManager _mInstance = null;
    
    public static CameraControlParameterManager Instance
    {
        get
        {
            if(_mInstance == null)
            {
                _mInstance = new CameraControlParameterManager();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// Forwards to the container's static Init.
    /// </summary>
    public void Init()
    {
        CameraControlParameterContainer.Init();
    }
}
