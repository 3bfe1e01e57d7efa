using UnityEngine;

/// <summary>
/// 让对象（特效）每帧跟随角色的某个挂点，可只跟随地面位置
/// </summary>
public class ObjectAutoStickCharacterDummy : MonoBehaviour
{
    private ulong mTargetID = cCharacterManager.ErrorUniqueCharacterID;
    private string mDummyName = string.Empty;
    private Vector3 mOffset = Vector3.zero;
    private bool mOnGround = false;
    private bool mFollowRotation = false;
    private bool mSticking = false;

    /// <summary>
    /// Sticks to the named dummy of the character, moved by the offset; on the ground the height
    /// stays the character's root height. With _followRotation the object also turns with it.
    /// </summary>
    public void StartAction(ulong _targetID, string _dummyName, Vector3 _offset, bool _onGround, bool _followRotation = false)
    {
        mTargetID = _targetID;
        mDummyName = _dummyName;
        mOffset = _offset;
        mOnGround = _onGround;
        mFollowRotation = _followRotation;
        mSticking = true;
        Stick();
    }

    void OnDisable()
    {
        mSticking = false;
    }

    void LateUpdate()
    {
        if (mSticking)
        {
            Stick();
        }
    }

    private void Stick()
    {
        iCharacterControllerBaseInterface _target = cCharacterManager.Instance.GetCharacterInAllGroup(mTargetID);
        if (_target == null || _target.Root == null)
        {
            mSticking = false;
            return;
        }
        GameObject _dummy = string.IsNullOrEmpty(mDummyName) ? null : _target.GetDummyObject(mDummyName);
        Transform _anchor = _dummy != null ? _dummy.transform : _target.Root.transform;
        Vector3 _position = _anchor.position + mOffset;
        if (mOnGround)
        {
            _position.y = _target.RootPosition.y;
        }
        transform.position = _position;
        if (mFollowRotation)
        {
            transform.rotation = _anchor.rotation;
        }
    }
}
