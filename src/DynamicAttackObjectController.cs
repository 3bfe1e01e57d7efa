/*
 * Pooled skill attack object: its manager stamps a unique id, and skill code sets the owner, the
 * single-target filter and the hit state. Coroutines pulse or shut off its colliders or grow its
 * scale. Init and ProcessDiscard both call ResetAttackState, which also stops every coroutine, so
 * a reused object keeps nothing from its last use. The Start methods skip inactive objects, where
 * Unity cannot start coroutines.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 技能攻击对象（飞行物、范围判定体）：记录所属技能与施放者，控制判定体的开关与缩放，命中后可自动销毁
/// </summary>
public class DynamicAttackObjectController : DynamicObjectInterface
{
    /// <summary>
    /// 所属技能上下文的唯一编号
    /// </summary>
    public int mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
    /// <summary>
    /// 攻击对象的全局唯一编号
    /// </summary>
    public int mDynamicGlobalAttackObjectUniqueID = DynamicSkillAttackObjectManager.ErrorAttackObjectGlobalUniqueID;
    /// <summary>
    /// 施放者
    /// </summary>
    public ulong mOwnerID = cCharacterManager.ErrorUniqueCharacterID;
    /// <summary>
    /// 是否已命中
    /// </summary>
    public bool mIsHit = false;

    /// <summary>
    /// mSpecialID matters only while mEnableHitSpecialID is true; SetHitSpecialID keeps the two in
    /// step.
    /// </summary>
    private bool mEnableHitSpecialID = false;
    private ulong mSpecialID = cCharacterManager.ErrorUniqueCharacterID;
    private bool mAutoDestoryWithHited = false;
    private float mAutoDestoryDelayTime = 0f;

    /// <summary>
    /// 只命中指定角色
    /// </summary>
    public bool EnableHitSpecialID
    {
        get { return mEnableHitSpecialID; }
    }

    public ulong SpecialID
    {
        get { return mSpecialID; }
    }

    public override void Init()
    {
        base.Init();
        ResetAttackState();
    }

    private void ResetAttackState()
    {
        mIsHit = false;
        mEnableHitSpecialID = false;
        mSpecialID = cCharacterManager.ErrorUniqueCharacterID;
        mAutoDestoryWithHited = false;
        mAutoDestoryDelayTime = 0f;
        StopAllCoroutines();
    }

    public void SetHitSpecialID(ulong _characterID)
    {
        mSpecialID = _characterID;
        // Passing ErrorUniqueCharacterID turns the filter off again instead of targeting that id.
        mEnableHitSpecialID = _characterID != cCharacterManager.ErrorUniqueCharacterID;
    }

    /// <summary>
    /// The object is discarded _delayTime seconds after its first hit.
    /// </summary>
    public void SetAutoDestoryWithHited(float _delayTime)
    {
        mAutoDestoryWithHited = true;
        mAutoDestoryDelayTime = _delayTime;
    }

    /// <summary>
    /// Records a hit; with auto destroy set, the first hit starts the destroy delay.
    /// </summary>
    public void ComfirmHited()
    {
        // The first-hit flag is read before mIsHit is set, so later hits never restart the delay,
        // which counts from the first hit only.
        bool _firstHit = !mIsHit;
        mIsHit = true;
        if (_firstHit && mAutoDestoryWithHited)
        {
            SetDestoryTimeDelay(mAutoDestoryDelayTime);
        }
    }

    #region Collider processes
    /// <summary>
    /// Switches the colliders off and on again every _delta seconds for _aliveTime seconds, so
    /// a target inside is hit again each time; then leaves them off.
    /// </summary>
    public void StartColliderAutoProcess(float _aliveTime, float _delta)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(ColliderAutoProcess(_aliveTime, _delta));
        }
    }

    /// <summary>
    /// Switches the colliders off after _aliveTime seconds.
    /// </summary>
    public void StartColliderAutoShutDown(float _aliveTime)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(ColliderAutoShutDown(_aliveTime));
        }
    }

    /// <summary>
    /// Grows the object on the ground plane by the given scale per second.
    /// </summary>
    public void StartRootScaleAutoProcess(float _speedX, float _speedZ)
    {
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(RootScaleAutoProcess(_speedX, _speedZ));
        }
    }

    /// <summary>
    /// Sets the size once, with no coroutine, on the first BoxCollider found on this object or its
    /// active children; does nothing when there is none.
    /// </summary>
    public void StartBoxScaleAutoProcess(float _x, float _y, float _z)
    {
        BoxCollider _box = GetComponentInChildren<BoxCollider>();
        if (_box != null)
        {
            _box.size = new Vector3(_x, _y, _z);
        }
    }

    public void StartCapsuleScaleAutoProcess(float _radius, float _height)
    {
        CapsuleCollider _capsule = GetComponentInChildren<CapsuleCollider>();
        if (_capsule != null)
        {
            _capsule.radius = _radius;
            _capsule.height = _height;
        }
    }

    public void StartSphereScaleAutoProcess(float _radius)
    {
        SphereCollider _sphere = GetComponentInChildren<SphereCollider>();
        if (_sphere != null)
        {
            _sphere.radius = _radius;
        }
    }

    private void SetCollidersEnabled(bool _enabled)
    {
        Collider[] _colliders = GetComponentsInChildren<Collider>(true);
        for (int i = 0; i < _colliders.Length; ++i)
        {
            _colliders[i].enabled = _enabled;
        }
    }

    private IEnumerator ColliderAutoProcess(float _aliveTime, float _delta)
    {
        // Example: _aliveTime 1 and _delta 0.2 give 0.1 s on and 0.1 s off, about five times. The
        // time is checked only at the top of the loop, so the last cycle can end up to one step
        // after _endTime.
        float _endTime = Time.time + _aliveTime;
        // The 0.01 floor keeps a zero or negative _delta from making halves of zero length.
        float _step = Mathf.Max(_delta, 0.01f);
        while (Time.time < _endTime)
        {
            SetCollidersEnabled(true);
            yield return new WaitForSeconds(_step * 0.5f);
            SetCollidersEnabled(false);
            yield return new WaitForSeconds(_step * 0.5f);
        }
        // Colliders end switched off, also when _aliveTime is zero or less and the loop never
        // runs.
        SetCollidersEnabled(false);
    }

    private IEnumerator ColliderAutoShutDown(float _aliveTime)
    {
        yield return new WaitForSeconds(_aliveTime);
        SetCollidersEnabled(false);
    }

    private IEnumerator RootScaleAutoProcess(float _speedX, float _speedZ)
    {
        // Runs until ResetAttackState stops it or the object is disabled. x and z grow by speed
        // times frame time, so a speed of 2 adds 1 to each over half a second; y is untouched.
        while (true)
        {
            Vector3 _scale = transform.localScale;
            _scale.x += _speedX * Time.deltaTime;
            _scale.z += _speedZ * Time.deltaTime;
            transform.localScale = _scale;
            yield return null;
        }
    }
    #endregion

    public override void ProcessDiscard(bool _callInDisable)
    {
        ResetAttackState();
        // The attack object unique id is kept; the manager overwrites it whenever it hands this
        // object out again.
        mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
        mOwnerID = cCharacterManager.ErrorUniqueCharacterID;
        base.ProcessDiscard(_callInDisable);
    }
}
