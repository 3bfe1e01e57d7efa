/*
 * Effect component whose speed setter pushes one value to every Animator beneath it.
 */
using UnityEngine;

/// <summary>
/// 带 Animator 的特效实例：在普通特效之外可以调整动画播放速度
/// </summary>
public class AnimatorEffectInstanceController : EffectInstanceController
{
    private float mEffectSpeed = 1.0f;

    /// <summary>
    /// 特效动画速度（作用于特效上所有 Animator）
    /// </summary>
    public float EffectSpeed
    {
        get { return mEffectSpeed; }
        // Applies the value to each child Animator, inactive ones included; Animators added later
        // are not updated, and the getter returns only the stored value.
        set
        {
            mEffectSpeed = value;
            Animator[] _animators = GetComponentsInChildren<Animator>(true);
            for (int i = 0; i < _animators.Length; ++i)
            {
                _animators[i].speed = value;
            }
        }
    }
}
