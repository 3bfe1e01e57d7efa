using UnityEngine;

/// <summary>
/// 状态机驱动的动画播放：按状态名播放或交叉淡入动画，并记录每个角色当前播放的动画名
/// </summary>
public class HayAnimatorPlayByFSMHelp
{
    private static System.Collections.Generic.Dictionary<GameObject, string> mCurAniNames = new System.Collections.Generic.Dictionary<GameObject, string>();

    /// <summary>
    /// Plays the state from _startTime; with a positive _crossDuration it cross-fades into it.
    /// </summary>
    public static void AnimatorPlay(GameObject _owner, Animator _animator, string _stateName, int _layer, float _startTime, float _crossDuration, bool _force)
    {
        if (_animator == null || string.IsNullOrEmpty(_stateName))
        {
            return;
        }
        if (_crossDuration > 0f)
        {
            _animator.CrossFade(_stateName, _crossDuration, _layer, _startTime);
        }
        else
        {
            _animator.Play(_stateName, _layer, _startTime);
        }
        if (_owner != null)
        {
            mCurAniNames[_owner] = _stateName;
        }
    }

    /// <summary>
    /// The animation last played on the character, or empty.
    /// </summary>
    public static string GetcurAniName(GameObject _owner)
    {
        string _name;
        if (_owner != null && mCurAniNames.TryGetValue(_owner, out _name))
        {
            return _name;
        }
        return string.Empty;
    }
}
