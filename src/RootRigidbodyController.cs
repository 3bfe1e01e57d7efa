/*
 * Moves a character's root along a scripted path each frame. StartKnockAction records the start
 * and enables Update, which lifts the root and pushes it back, then holds it on the ground and
 * finally calls Owner.KnockActionIsEnd. HitDownAction can drop the root early, and ShutOff stops
 * everything.
 */
using UnityEngine;

/// <summary>
/// 角色根节点的击飞/击退控制：启动后按抛物线把角色打飞并后退，落地后保持倒地一段时间，结束时通知角色
/// </summary>
public class RootRigidbodyController : MonoBehaviour
{
    /// <summary>
    /// 场景默认重力
    /// </summary>
    public static readonly Vector3 DefaultGravityValue = new Vector3(0f, -9.81f, 0f);

    public iCharacterControllerBaseInterface Owner;
    public Rigidbody mRigidbody;

    private bool mProcessing = false;
    private float mStartTime;
    private float mKnockTime;
    private float mKnockLoopTime;
    private float mHeight;
    private Vector3 mStartPosition;
    private Vector3 mBackOffset;
    private bool mHitDown = false;
    private float mHitDownTime;
    private Vector3 mHitDownPosition;

    public void Init()
    {
        if (mRigidbody == null)
        {
            mRigidbody = GetComponent<Rigidbody>();
        }
        if (mRigidbody != null)
        {
            mRigidbody.isKinematic = true;
        }
        mProcessing = false;
        // Stays disabled until StartKnockAction, so Update does not run while idle.
        enabled = false;
    }

    /// <summary>
    /// Knocks the character up by _height and back by _backDistance over _knockTime seconds; it
    /// then stays down for _knockLoopTime seconds.
    /// </summary>
    public void StartKnockAction(float _height, float _backDistance, float _knockTime, float _knockLoopTime)
    {
        if (Owner == null || Owner.Root == null)
        {
            return;
        }
        Transform _root = Owner.Root.transform;
        mStartPosition = _root.position;
        // The back direction is the root's backward vector with its height removed. This keeps
        // _backDistance purely horizontal, and the ground point keeps the start height.
        Vector3 _back = -_root.forward;
        _back.y = 0f;
        mBackOffset = _back.normalized * _backDistance;
        mHeight = _height;
        // The floor of 0.01 keeps Update's divisions by mKnockTime finite.
        mKnockTime = Mathf.Max(_knockTime, 0.01f);
        mKnockLoopTime = Mathf.Max(_knockLoopTime, 0f);
        mStartTime = Time.time;
        mHitDown = false;
        mProcessing = true;
        enabled = true;
    }

    /// <summary>
    /// A hit in the air brings the character straight down, in a quarter of the knock time.
    /// </summary>
    public void HitDownAction()
    {
        if (!mProcessing || mHitDown || Owner == null || Owner.Root == null)
        {
            return;
        }
        mHitDown = true;
        mHitDownTime = Time.time;
        mHitDownPosition = Owner.Root.transform.position;
    }

    public float GetKnockDownLoop()
    {
        return mKnockLoopTime;
    }

    /// <summary>
    /// Stops the knock where it is, without telling the character.
    /// </summary>
    public void ShutOff()
    {
        mProcessing = false;
        mHitDown = false;
        enabled = false;
    }

    void Update()
    {
        if (!mProcessing || Owner == null || Owner.Root == null)
        {
            return;
        }
        Transform _root = Owner.Root.transform;
        Vector3 _ground = mStartPosition + mBackOffset;
        float _elapsed = Time.time - mStartTime;
        if (mHitDown)
        {
            // The drop lasts a quarter of the knock time and keeps the x and z where the hit
            // landed. With mKnockTime 0.8, the root reaches the ground after 0.2 s.
            float _t = Mathf.Clamp01((Time.time - mHitDownTime) / (mKnockTime * 0.25f));
            Vector3 _target = new Vector3(mHitDownPosition.x, _ground.y, mHitDownPosition.z);
            _root.position = Vector3.Lerp(mHitDownPosition, _target, _t);
            if (_t < 1f)
            {
                return;
            }
            // An early landing counts as the end of the arc, so the lying time is still measured
            // from the start of the knock. With no loop time, the knock ends on landing.
            _elapsed = Mathf.Max(_elapsed, mKnockTime);
        }
        else if (_elapsed < mKnockTime)
        {
            float _t = _elapsed / mKnockTime;
            Vector3 _position = Vector3.Lerp(mStartPosition, _ground, _t);
            // Adds a parabola on top of the straight path: 4·h·t·(1−t) is 0 at both ends and h at
            // t = 0.5. With h = 2, the root is 2 above the line at mid-knock and 1.5 above it at t
            // = 0.25.
            _position.y += 4f * mHeight * _t * (1f - _t);
            _root.position = _position;
            return;
        }
        else
        {
            _root.position = _ground;
        }

        // The knock ends here and nowhere else. The component stays enabled, but Update returns
        // early until the next StartKnockAction.
        if (_elapsed >= mKnockTime + mKnockLoopTime)
        {
            mProcessing = false;
            Owner.KnockActionIsEnd();
        }
    }
}
