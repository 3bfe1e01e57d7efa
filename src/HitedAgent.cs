/*
 * Sits on a hit collider and links it to its owning character, its Collider and the transforms
 * used for hit effects and as a shot target.
 */
using UnityEngine;

/// <summary>
/// 受击点代理：挂在角色的受击判定体上，指向所属角色、判定体与受击特效位置
/// </summary>
public class HitedAgent : MonoBehaviour
{
    public iCharacterControllerBaseInterface Owner;
    public Collider mColliderRef;
    public Transform mHitedEffectPositionTransformAgentRef;
    public Transform mShootTargetPositionTransformAgentRef;

    /// <summary>
    /// References left unset fall back to this object's own Collider and transform, so the two
    /// position transforms are set once Awake has run.
    /// </summary>
    void Awake()
    {
        if (mColliderRef == null)
        {
            mColliderRef = GetComponent<Collider>();
        }
        if (mHitedEffectPositionTransformAgentRef == null)
        {
            mHitedEffectPositionTransformAgentRef = transform;
        }
        if (mShootTargetPositionTransformAgentRef == null)
        {
            mShootTargetPositionTransformAgentRef = transform;
        }
    }
}
