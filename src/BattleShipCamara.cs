/*
 * Keeps a camera at a fixed offset from a look-at object, facing it. The camera is re-placed every
 * LateUpdate while it is enabled, so it follows the object's movement and turning. The sky object
 * is switched on and off separately.
 */
using UnityEngine;

/// <summary>
/// 神兵技能镜头：施放神兵技能时启用，从注视点后方拍摄，并可显示神兵天空
/// </summary>
public class BattleShipCamara : MonoBehaviour
{
    /// <summary>
    /// 镜头注视点
    /// </summary>
    public GameObject LookAtObj;
    public Camera mMainCamara;
    /// <summary>
    /// 天空对象
    /// </summary>
    public GameObject ShipSky;
    /// <summary>
    /// 镜头持续的最长时间
    /// </summary>
    public float MaxLenthTime = 2f;

    private Vector3 mRelativelyPosition = Vector3.zero;

    void Awake()
    {
        if (mMainCamara == null)
        {
            // Missing references are filled in Awake: the first child camera, and an empty look-at
            // object parented to this one.
            mMainCamara = GetComponentInChildren<Camera>();
        }
        if (LookAtObj == null)
        {
            LookAtObj = new GameObject("LookAtObj");
            LookAtObj.transform.parent = transform;
        }
    }

    public void ShowShipSky(bool _show)
    {
        if (ShipSky != null)
        {
            ShipSky.SetActive(_show);
        }
    }

    /// <summary>
    /// Places the camera at the given offset from the look-at point, looking at it.
    /// </summary>
    public void SetCameraRelativelyPosition(Vector3 _relativelyPosition)
    {
        mRelativelyPosition = _relativelyPosition;
        PlaceCamera();
    }

    void LateUpdate()
    {
        if (mMainCamara != null && mMainCamara.enabled)
        {
            PlaceCamera();
        }
    }

    private void PlaceCamera()
    {
        // A zero offset means none has been set yet, so the camera is left where it is.
        if (mMainCamara == null || LookAtObj == null || mRelativelyPosition == Vector3.zero)
        {
            return;
        }
        Transform _lookAt = LookAtObj.transform;
        // The offset is turned by the look-at object's rotation, with no scaling, so (0, 2, -5)
        // puts the camera 5 behind and 2 above it in that object's own axes.
        mMainCamara.transform.position = _lookAt.position + _lookAt.rotation * mRelativelyPosition;
        mMainCamara.transform.LookAt(_lookAt.position);
    }
}
