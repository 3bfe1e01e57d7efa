using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 带人攻击对象的跟随处理：某些攻击对象命中角色后会带着角色一起移动；每帧把被带走的角色放到攻击对象的位置
/// </summary>
public class DynamicAttackObjectFollowHelper
{
    private static Dictionary<GameObject, DynamicAttackObjectFollowHelper> mHelpers = new Dictionary<GameObject, DynamicAttackObjectFollowHelper>();

    private GameObject mAttackObject;
    private List<GameObject> mFollowers = new List<GameObject>();
    private List<Vector3> mFollowerOffsets = new List<Vector3>();

    /// <summary>
    /// The helper of an attack object that carries characters, or null.
    /// </summary>
    public static DynamicAttackObjectFollowHelper IsGameobjectInHelper(GameObject _attackObject)
    {
        DynamicAttackObjectFollowHelper _helper = null;
        if (_attackObject != null)
        {
            mHelpers.TryGetValue(_attackObject, out _helper);
        }
        return _helper;
    }

    /// <summary>
    /// The attack object stops carrying characters; they stay where they are.
    /// </summary>
    public static void unbindDynamicFollow(GameObject _attackObject)
    {
        if (_attackObject != null)
        {
            mHelpers.Remove(_attackObject);
        }
    }

    /// <summary>
    /// Moves every carried character along with its attack object; helpers of discarded or hidden
    /// objects are dropped.
    /// </summary>
    public static void update()
    {
        if (mHelpers.Count == 0)
        {
            return;
        }
        List<GameObject> _finished = null;
        foreach (KeyValuePair<GameObject, DynamicAttackObjectFollowHelper> _pair in mHelpers)
        {
            if (_pair.Key == null || !_pair.Key.activeInHierarchy)
            {
                if (_finished == null)
                {
                    _finished = new List<GameObject>();
                }
                _finished.Add(_pair.Key);
                continue;
            }
            _pair.Value.UpdateFollowers();
        }
        if (_finished != null)
        {
            for (int i = 0; i < _finished.Count; ++i)
            {
                mHelpers.Remove(_finished[i]);
            }
        }
    }

    /// <summary>
    /// Starts carrying a hit character, keeping its ground offset from the attack object.
    /// </summary>
    public void AddFollowPerson(GameObject _character)
    {
        if (_character == null || mFollowers.Contains(_character) || mAttackObject == null)
        {
            return;
        }
        Vector3 _offset = _character.transform.position - mAttackObject.transform.position;
        _offset.y = 0f;
        mFollowers.Add(_character);
        mFollowerOffsets.Add(_offset);
    }

    private void UpdateFollowers()
    {
        for (int i = mFollowers.Count - 1; i >= 0; --i)
        {
            if (mFollowers[i] == null)
            {
                mFollowers.RemoveAt(i);
                mFollowerOffsets.RemoveAt(i);
                continue;
            }
            Vector3 _position = mAttackObject.transform.position + mFollowerOffsets[i];
            _position.y = mFollowers[i].transform.position.y;
            mFollowers[i].transform.position = _position;
        }
    }
}
