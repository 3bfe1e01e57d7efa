/*
 * Holds clip overrides for a character and runs a timed idle loop. StartJiangHuIdle stores a
 * normal and a special state name, finds the child Animator once, and plays the normal state.
 * Update then plays the special state each time SpecialAnimInterval seconds have passed, or on the
 * next frame when PlaySpeiclaAnimImmediately is set, which it then clears. Nothing here plays the
 * normal state again after that first call.
 */
using UnityEngine;

/// <summary>
/// 角色动画配置：替换的动画片段，以及江湖大厅NPC的待机动作（普通待机中不时播放特殊动作）
/// </summary>
public class CharacterAnimatorConfig : MonoBehaviour
{
    /// <summary>
    /// 替换的动画片段
    /// </summary>
    [System.Serializable]
    public class AnimationClipOverride
    {
        public string OriginalClipName;
        public AnimationClip NewClip;
    }

    public AnimationClipOverride[] clipOverrides = new AnimationClipOverride[0];

    /// <summary>
    /// 特殊待机动作的间隔（秒）
    /// </summary>
    public float SpecialAnimInterval = 8f;

    /// <summary>
    /// 下一帧立即播放特殊动作
    /// </summary>
    public bool PlaySpeiclaAnimImmediately = false;

    private string mNormalAnim = string.Empty;
    private string mSpecialAnim = string.Empty;
    private bool mJiangHuIdle = false;
    private float mNextSpecialTime = 0f;
    private Animator mAnimator;

    public void StartJiangHuIdle(string _normalAnim, string _specialAnim)
    {
        mNormalAnim = _normalAnim;
        mSpecialAnim = _specialAnim;
        mJiangHuIdle = true;
        // The first special play comes one full interval after the start: with the default 8, a
        // call at time 10 first plays the special state at 18.
        mNextSpecialTime = Time.time + SpecialAnimInterval;
        if (mAnimator == null)
        {
            mAnimator = GetComponentInChildren<Animator>();
        }
        Play(mNormalAnim);
    }

    private void Play(string _state)
    {
        // With no Animator found, or with an empty state name, the play request is skipped without
        // error.
        if (mAnimator != null && !string.IsNullOrEmpty(_state))
        {
            mAnimator.Play(_state);
        }
    }

    void Update()
    {
        if (!mJiangHuIdle)
        {
            return;
        }
        if (PlaySpeiclaAnimImmediately || Time.time >= mNextSpecialTime)
        {
            PlaySpeiclaAnimImmediately = false;
            // The next time is counted from now, not from the missed deadline, so a late frame
            // pushes every later special play back.
            mNextSpecialTime = Time.time + SpecialAnimInterval;
            Play(mSpecialAnim);
        }
    }
}
