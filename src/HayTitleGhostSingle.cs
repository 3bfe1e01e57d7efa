/*
 * Enlarges its object and eases it back to the remembered original scale over a set time.
 * EnterFade records the base scale, the start factor and the start time. Update then lerps the
 * scale each frame until the time has passed. QuitFade puts the base scale back and disables the
 * component.
 */
using UnityEngine;

/// <summary>
/// 标题残影（单个）：进入时把对象放大到给定倍数并在给定时间内缩回原大小，退出时复原
/// </summary>
public class HayTitleGhostSingle : MonoBehaviour
{
    private Vector3 mBaseScale = Vector3.one;
    private bool mHasBaseScale = false;
    private float mStartScale = 1f;
    private float mFadeTime = 0f;
    private float mStartTime = 0f;
    private bool mFading = false;

    /// <summary>
    /// Starts at _scale times the normal size (whole number, 100 = ×1) and shrinks back over
    /// _time seconds.
    /// </summary>
    public void EnterFade(int _scale, float _time)
    {
        // The base scale is taken only on the first call, so a second EnterFade during a fade does
        // not take the enlarged scale as the normal size.
        if (!mHasBaseScale)
        {
            mBaseScale = transform.localScale;
            mHasBaseScale = true;
        }
        // Turns a whole-number percent into a factor: 150 gives 1.5, and anything below 1 is
        // raised to 1, giving 0.01.
        mStartScale = Mathf.Max(_scale, 1) * 0.01f;
        // The floor keeps the division in Update from using zero. With a time of 0, _t reaches 1
        // on the first Update.
        mFadeTime = Mathf.Max(_time, 0.0001f);
        mStartTime = Time.time;
        mFading = true;
        transform.localScale = mBaseScale * mStartScale;
    }

    public void QuitFade()
    {
        mFading = false;
        if (mHasBaseScale)
        {
            transform.localScale = mBaseScale;
        }
        enabled = false;
    }

    void Update()
    {
        if (!mFading)
        {
            return;
        }
        // Fraction of the fade elapsed. For example, a 2-second fade at 1.5 s gives 0.75, which
        // lerps from 1.5 to 1.125.
        float _t = Mathf.Clamp01((Time.time - mStartTime) / mFadeTime);
        transform.localScale = mBaseScale * Mathf.Lerp(mStartScale, 1f, _t);
        if (_t >= 1f)
        {
            mFading = false;
        }
    }
}
