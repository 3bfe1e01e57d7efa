using UnityEngine;

/// <summary>
/// Mecanim 动画执行器：角色的 Animator 位于动画根对象上
/// </summary>
public class CharacterAnimationExecutor_Mecanim : iCharacterAnimationExecutorInterface
{
    public CharacterAnimationExecutor_Mecanim(iCharacterControllerBaseInterface CharacterController, CharacterAnimationAgent agent, GameObject root) : base(CharacterController, agent, root)
    {
    }

    /// <summary>
    /// Takes the animator of the root object for the agent when it has none yet.
    /// </summary>
    public override void InitObject()
    {
        base.InitObject();
        if (mCharacterAnimationAgentRef.mAnimatorRef == null && mAnimationRootObjectRef != null)
        {
            mCharacterAnimationAgentRef.mAnimatorRef = mAnimationRootObjectRef.GetComponentInChildren<Animator>(true);
        }
    }

    public override void EnableApplyRootMotion(bool _enable)
    {
        if (mCharacterAnimationAgentRef != null && mCharacterAnimationAgentRef.mAnimatorRef != null)
        {
            mCharacterAnimationAgentRef.mAnimatorRef.applyRootMotion = _enable;
        }
    }

}
