/*
 * Places the main camera every LateUpdate from a follow anchor, which is the CameraSmoothFollow
 * object's position or otherwise this object's. The offset and look-at point are turned about the
 * up axis by the follow angle, and the camera either jumps to the result or lerps toward it at the
 * move speed. An active tween overrides this: it moves to a fixed pose and holds it there, and
 * after RestoreCameraBeforeTween it blends back to the live follow pose and then ends. Free mode
 * leaves the camera where it is, and the setters only store values that the next LateUpdate uses.
 */
using UnityEngine;

/// <summary>
/// 主相机代理：相机相对跟随点的位置、注视点、视角与移动速度；按这些参数每帧放置主相机，并提供镜头缓动与恢复
/// </summary>
public class CameraProxyController : MonoBehaviour
{
    /// <summary>
    /// 是否允许相机平滑移动
    /// </summary>
    public static bool EnableSmoothCameraMoveFlag = true;

    /// <summary>
    /// 6.1 above and 7.2 behind the anchor, in world axes before the follow angle turns it.
    /// </summary>
    public static readonly Vector3 StandardRelativelyPosition = new Vector3(0f, 6.1f, -7.2f);
    public static readonly Vector3 StandardRelativelyLookAt = new Vector3(0f, 0.7f, 0f);
    public static readonly float StandardFov = 45.0f;
    public static readonly float StandardMoveSpeed = 8.0f;

    public CameraSmoothFollow CameraSmoothFollowController;
    public Camera MainCamera;

    /// <summary>
    /// 是否按场景自动调整视野
    /// </summary>
    public bool EnableFieldViewAutoFit = true;

    private Vector3 mRelativelyPosition = StandardRelativelyPosition;
    private Vector3 mRelativelyLookAt = StandardRelativelyLookAt;
    private float mMoveSpeed = StandardMoveSpeed;
    private float mFollowAngle = 0f;
    /// <summary>
    /// Starts true so the first frame places the camera at once instead of sliding it from its
    /// scene pose.
    /// </summary>
    private bool mNeedReset = true;
    private bool mFreeMode = false;

    private bool mTweening = false;
    private float mTweenStart;
    private float mTweenLength;
    private Vector3 mTweenFromPosition;
    private Quaternion mTweenFromRotation;
    private Vector3 mTweenToPosition;
    private Quaternion mTweenToRotation;
    /// <summary>
    /// False while heading to the fixed pose, true while returning to the follow pose.
    /// </summary>
    private bool mTweenBack = false;

    void Awake()
    {
        if (MainCamera == null)
        {
            MainCamera = GetComponentInChildren<Camera>();
        }
        if (CameraSmoothFollowController == null)
        {
            CameraSmoothFollowController = GetComponentInChildren<CameraSmoothFollow>();
        }
    }

    public Vector3 GetCameraRelativelyPosition()
    {
        return mRelativelyPosition;
    }

    public Vector3 GetCameraRelativelyLookAt()
    {
        return mRelativelyLookAt;
    }

    public void SetCameraRelativelyPosition(Vector3 _relativelyPosition)
    {
        mRelativelyPosition = _relativelyPosition;
    }

    public void SetCameraRelativelyLookAt(Vector3 _relativelyLookAt)
    {
        mRelativelyLookAt = _relativelyLookAt;
    }

    public void SetCameraRelatively(Vector3 _relativelyPosition, Vector3 _relativelyLookAt)
    {
        mRelativelyPosition = _relativelyPosition;
        mRelativelyLookAt = _relativelyLookAt;
    }

    public void SetCameraMoveSpeed(float _speed)
    {
        mMoveSpeed = _speed;
    }

    public void SetCameraFov(float _fov)
    {
        if (MainCamera != null)
        {
            // Applied at once, unlike the position values, which wait for LateUpdate.
            MainCamera.fieldOfView = _fov;
        }
    }

    /// <summary>
    /// The next frame jumps the camera to its place instead of moving there smoothly.
    /// </summary>
    public void NeedResetCamera()
    {
        mNeedReset = true;
    }

    /// <summary>
    /// Turns the camera around the followed point by the given angle.
    /// </summary>
    public void SetChallengeCameraFollowAngle(float _eulerAngleYDelta)
    {
        mFollowAngle = _eulerAngleYDelta;
    }

    /// <summary>
    /// Switches between following the character and a free camera that stays where it is.
    /// </summary>
    public void ChangeCameraMode()
    {
        // A toggle, so two calls restore following; RestoreCameraToStandard always turns free mode
        // off.
        mFreeMode = !mFreeMode;
    }

    public void RestoreCameraToStandard()
    {
        mRelativelyPosition = StandardRelativelyPosition;
        mRelativelyLookAt = StandardRelativelyLookAt;
        mMoveSpeed = StandardMoveSpeed;
        mFollowAngle = 0f;
        mFreeMode = false;
        SetCameraFov(StandardFov);
        mNeedReset = true;
    }

    public void ActiveCamera()
    {
        _SetMainCameraEnabled(true);
    }

    public void DectivedCamera()
    {
        _SetMainCameraEnabled(false);
    }

    public void _SetMainCameraEnabled(bool _enabled)
    {
        if (MainCamera != null)
        {
            MainCamera.enabled = _enabled;
        }
    }

    /// <summary>
    /// Moves the camera to a fixed position and rotation over _seconds; it stays there until
    /// RestoreCameraBeforeTween.
    /// </summary>
    public void TweenCamera(Vector3 _position, Quaternion _rotation, float _seconds)
    {
        if (MainCamera == null)
        {
            return;
        }
        // Starts from the camera's current pose, so a tween started during another continues from
        // wherever the camera is.
        mTweenFromPosition = MainCamera.transform.position;
        mTweenFromRotation = MainCamera.transform.rotation;
        mTweenToPosition = _position;
        mTweenToRotation = _rotation;
        mTweenStart = Time.time;
        // The minimum keeps the division in LateUpdate away from zero, so a length of 0 reaches
        // the target on the next frame.
        mTweenLength = Mathf.Max(_seconds, 0.0001f);
        mTweenBack = false;
        mTweening = true;
    }

    /// <summary>
    /// Moves the camera back to its following place over _seconds.
    /// </summary>
    public void RestoreCameraBeforeTween(float _seconds)
    {
        // Ignored unless a tween is running.
        if (MainCamera == null || !mTweening)
        {
            return;
        }
        mTweenFromPosition = MainCamera.transform.position;
        mTweenFromRotation = MainCamera.transform.rotation;
        mTweenStart = Time.time;
        mTweenLength = Mathf.Max(_seconds, 0.0001f);
        // No target is stored: LateUpdate blends toward the follow pose recomputed each frame, so
        // a moving anchor is tracked during the return.
        mTweenBack = true;
    }

    void LateUpdate()
    {
        if (MainCamera == null)
        {
            return;
        }
        Transform _camera = MainCamera.transform;

        Vector3 _followPosition = _camera.position;
        Quaternion _followRotation = _camera.rotation;
        Vector3 _anchor = CameraSmoothFollowController != null ? CameraSmoothFollowController.transform.position : transform.position;
        if (!mFreeMode)
        {
            // For example, an angle of 90 turns the offset (0, 6.1, -7.2) into (-7.2, 6.1, 0).
            Quaternion _turn = Quaternion.Euler(0f, mFollowAngle, 0f);
            _followPosition = _anchor + _turn * mRelativelyPosition;
            Vector3 _lookAt = _anchor + _turn * mRelativelyLookAt;
            Vector3 _dir = _lookAt - _followPosition;
            // If the look-at point coincides with the camera position, the current rotation is
            // kept, since there is no direction to face.
            if (_dir.sqrMagnitude > 0.0001f)
            {
                _followRotation = Quaternion.LookRotation(_dir);
            }
        }

        if (mTweening)
        {
            // For example, 0.5 s into a 2 s tween gives t = 0.25.
            float _t = Mathf.Clamp01((Time.time - mTweenStart) / mTweenLength);
            Vector3 _toPosition = mTweenBack ? _followPosition : mTweenToPosition;
            Quaternion _toRotation = mTweenBack ? _followRotation : mTweenToRotation;
            _camera.position = Vector3.Lerp(mTweenFromPosition, _toPosition, _t);
            _camera.rotation = Quaternion.Slerp(mTweenFromRotation, _toRotation, _t);
            // A forward tween never ends by itself; it holds the fixed pose at t = 1 until a
            // restore.
            if (mTweenBack && _t >= 1f)
            {
                mTweening = false;
            }
            // While a tween runs, free mode and follow smoothing are skipped entirely.
            return;
        }

        if (mFreeMode)
        {
            return;
        }
        // Jumps when a reset is pending or when smoothing is switched off for all cameras.
        if (mNeedReset || !EnableSmoothCameraMoveFlag)
        {
            _camera.position = _followPosition;
            mNeedReset = false;
        }
        else
        {
            // Covers a speed-weighted share of the remaining distance each frame; speed 8 at 60
            // fps is about 0.13, and the clamp makes a long frame land exactly instead of
            // overshooting.
            _camera.position = Vector3.Lerp(_camera.position, _followPosition, Mathf.Clamp01(mMoveSpeed * Time.deltaTime));
        }
        // Only the position is smoothed; the rotation is set directly every frame.
        _camera.rotation = _followRotation;
    }
}
