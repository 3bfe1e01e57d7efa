/*
 * Base trigger component for characters: when a subclass opts in, it listens for touch and mouse
 * releases. It ignores releases that land on NGUI, casts a ray from the main camera into the
 * neutral pick layer, and passes any collider hit to the onClickTrigger delegate. Subclasses tune
 * behaviour by overriding the virtual properties. Outside code sets IsNaving and
 * MoveToTriggerBase, and subclasses read them to detect arrival at a target. The Gesture
 * subscriptions made in Awake are undone in OnDestroy.
 */
using System.Security.AccessControl;
using UnityEngine;

public class CharacterTrggerBase : MonoBehaviour
{
    protected bool mIsNaving = false;
    /// <summary>
    /// Cached transform of mMoveToTriggerBase, written only by the MoveToTriggerBase setter;
    /// setting the property to null, or StopCharacterMove clearing the field, leaves this transform
    /// as it was, so readers check both for null.
    /// </summary>
    protected Transform MoveToTriggerBaseTrans;
    protected CharacterTrggerBase mMoveToTriggerBase;

    public iCharacterControllerBaseInterface Owner;
    public delegate void OnClickTrigger(Collider collider);
    public OnClickTrigger onClickTrigger;

    /// <summary>
    /// Arrival distance in world units; the base returns 3 and NPCTrigger returns 1.
    /// </summary>
    protected virtual float triggerDetia
    {
        get
        {
            return 3f;
        }
    }

    protected virtual float capsuleColliderRadius { get { return 0f; } }
    /// <summary>
    /// Read in both Awake and OnDestroy, so an override must return a constant value or the Gesture
    /// handlers would not be removed symmetrically.
    /// </summary>
    protected virtual bool isBindTouchCheck
    {
        get
        {
            return false;
        }
    }
    public virtual bool isClickStopMainPlayerMove {
        get
        {
            return false;
        } 
    }
    public bool IsNaving
    {
        get { return mIsNaving; }
        set { mIsNaving = value; }
    }
    /// <summary>
    /// Assigning a non-null trigger also caches its transform for per-frame distance checks.
    /// </summary>
    public CharacterTrggerBase MoveToTriggerBase
    {
        get { return mMoveToTriggerBase; }
        set {
            mMoveToTriggerBase = value;
            if (value != null)
            {
                MoveToTriggerBaseTrans = value.transform;
            }
        }
    }

    public void SetCharacterController(iCharacterControllerBaseInterface controller)
    {
        Owner = controller;
    }

    virtual protected void Awake()
    {
        if (isBindTouchCheck)
        {
            Gesture.onTouchUpE += OnTouchUpHandler;
            Gesture.onMouse1UpE += OnMouse1UpHandler;
        }
    }

    void OnDestroy()
    {
        if (isBindTouchCheck)
        {
            Gesture.onTouchUpE -= OnTouchUpHandler;
            Gesture.onMouse1UpE -= OnMouse1UpHandler;
        }
        Owner = null;
    }
    void OnTouchUpHandler(Vector2 pos)
    {
        ProcessUp(pos);
    }

    void OnMouse1UpHandler(Vector2 pos)
    {
        ProcessUp(pos);
    }
    /// <summary>
    /// Shared by the touch and mouse handlers, so both kinds of release behave the same.
    /// </summary>
    void ProcessUp(Vector2 ScreenPos)
    {

        // 当点击的区域和NGUI的区域同时重叠时，点击无效
        if (UICamera.Raycast(new Vector3(ScreenPos.x , ScreenPos.y , 0)))
        {
            return;
        }

        // Only colliders on the neutral pick layer can be hit, at any distance because the range
        // is infinite.
        int testLayer = UnityLayerAndTags.mUnityLayer_Neutral_pick_LayerMask;
        ///相机视线转换（屏幕坐标=》世界坐标）：
        Ray ray = cMainCameraManager.mMainCamera.ScreenPointToRay(new Vector3(ScreenPos.x, ScreenPos.y, 0));
        RaycastHit hitInfo;
        ///发射检测方式：

        if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, testLayer) && hitInfo.collider != null)
        {
            if (onClickTrigger != null)
            {
                onClickTrigger(hitInfo.collider);
            }
        }

        // The drag indicators are hidden after every release that is not over UI, whether or not
        // the ray hit anything.
        UseInputFlagManager.HideDrogMove();
        UseInputFlagManager.HideDrogFlag();
    }
    virtual protected void OnTriggerEnter(Collider otherCollider) { }
    virtual protected  void OnTriggerExit(Collider otherCollider) { }

    /// <summary>
    /// Issues a move command to a point half a unit ahead of the owner along its forward axis, so
    /// it halts almost where it stands; e.g. at (2,0,5) facing +z the target is (2,0,5.5). The
    /// target trigger is cleared even when there is no owner.
    /// </summary>
    protected void StopCharacterMove()
    {
        if(Owner!=null&&Owner.mCharacterRootGameObjectRef!=null)
        {
            cInputCommandDist.Instance.MoveToCommand(Owner, Owner.RootPosition + Owner.mCharacterRootGameObjectRef.transform.forward * 0.5f, false);
        }
        
        mMoveToTriggerBase = null;
    }

    public virtual void Reset()
    {

    }
}
