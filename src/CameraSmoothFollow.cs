using UnityEngine;

/// <summary>
/// 平滑跟随相机：把所在对象平滑移到跟随角色处；支持漂浮移动模式和动态模糊
/// </summary>
public class CameraSmoothFollow : MonoBehaviour
{
    /// <summary>
    /// 跟随的角色；为空时跟随手动角色
    /// </summary>
    public iCharacterControllerBaseInterface followingCharacter;

    /// <summary>
    /// 是否跟随角色
    /// </summary>
    public bool m_bIsFlowCharacter = true;

    public float smoothTime = 0.15f;

    private bool mFloatMoved = false;
    private Vector3 mVelocity = Vector3.zero;
    private float mBlurAmount = 0f;
    private float mBlurFadeOutSpeed = 0f;

    /// <summary>
    /// Starts a motion blur that fades out at the given speed per second; extra blur doubles it.
    /// </summary>
    public void PlayMotionBlurEffect(float _blurAmount, bool _extraBlur, float _fadeOutSpeed)
    {
        mBlurAmount = _extraBlur ? _blurAmount * 2f : _blurAmount;
        mBlurFadeOutSpeed = _fadeOutSpeed;
    }

    /// <summary>
    /// In float moved mode the camera trails the character more loosely.
    /// </summary>
    public void StartFloatMovedMode()
    {
        mFloatMoved = true;
    }

    public void StopFloatMovedMode()
    {
        mFloatMoved = false;
    }

    void LateUpdate()
    {
        if (mBlurAmount > 0f)
        {
            mBlurAmount = Mathf.Max(0f, mBlurAmount - mBlurFadeOutSpeed * Time.deltaTime);
        }
        if (!m_bIsFlowCharacter)
        {
            return;
        }
        iCharacterControllerBaseInterface _target = followingCharacter != null ? followingCharacter : cCharacterManager.Instance.Manual;
        if (_target == null || _target.Root == null)
        {
            return;
        }
        float _smooth = mFloatMoved ? smoothTime * 3f : smoothTime;
        transform.position = Vector3.SmoothDamp(transform.position, _target.RootPosition, ref mVelocity, _smooth);
    }
}
