/*
 * Lazy singleton that takes attack objects from DynamicObjectManager, stamps each with a fresh id
 * and remembers it. ClearAllDynamicAttackObjects can then discard every one still out.
 */
using System.Collections.Generic;

/// <summary>
/// 技能攻击对象（飞行物、范围判定体）的获取、唯一编号分配与统一清理
/// </summary>
public class DynamicSkillAttackObjectManager
{
    public static readonly int ErrorAttackObjectGlobalUniqueID = int.MinValue;

    private static DynamicSkillAttackObjectManager _mInstance = null;
    public static DynamicSkillAttackObjectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DynamicSkillAttackObjectManager();
            }
            return _mInstance;
        }
    }

    private int mNextAttackObjectUniqueID = 1;
    private List<DynamicAttackObjectController> mActivedAttackObjects = new List<DynamicAttackObjectController>();

    /// <summary>
    /// A new unique id on every read.
    /// </summary>
    public int AttackObjectGlobalUniqueID
    {
        get
        {
            // Each read uses up an id. Ids run from 1 to int.MaxValue - 1 and then wrap: once
            // int.MaxValue - 1 is returned the stored value is int.MaxValue, so the next read
            // resets to 1. Zero, negatives and int.MaxValue are never given out.
            if (mNextAttackObjectUniqueID == int.MaxValue)
            {
                mNextAttackObjectUniqueID = 1;
            }
            return mNextAttackObjectUniqueID++;
        }
    }

    public void Init()
    {
        DynamicObjectManager.Instance.Init();
    }

    public DynamicAttackObjectController GetObject(string _prefabName)
    {
        DynamicAttackObjectController _object = DynamicObjectManager.Instance.GetObject<DynamicAttackObjectController>(_prefabName, ResType.T_Skill_AttackObject);
        if (_object != null)
        {
            _object.mDynamicGlobalAttackObjectUniqueID = AttackObjectGlobalUniqueID;
            // Pruning on each hand-out keeps the list from growing with returned objects; == null
            // also catches destroyed Unity objects.
            mActivedAttackObjects.RemoveAll(x => x == null || x.IsDiscarded);
            mActivedAttackObjects.Add(_object);
        }
        return _object;
    }

    /// <summary>
    /// Discards every attack object that is still out.
    /// </summary>
    public void ClearAllDynamicAttackObjects()
    {
        // The list is copied and emptied before any Discard runs, so the loop is not disturbed by
        // changes to the list, and the list is empty afterwards.
        DynamicAttackObjectController[] _objects = mActivedAttackObjects.ToArray();
        mActivedAttackObjects.Clear();
        for (int i = 0; i < _objects.Length; ++i)
        {
            if (_objects[i] != null && !_objects[i].IsDiscarded)
            {
                _objects[i].Discard(false);
            }
        }
    }

    public void PreLoadAttackObject(string _prefabName, int _count)
    {
        if (string.IsNullOrEmpty(_prefabName) || _count <= 0)
        {
            return;
        }
        GameObjectPoolManager.Instance.PreLoad(_prefabName, ResType.T_Skill_AttackObject, (uint)_count);
    }
}
