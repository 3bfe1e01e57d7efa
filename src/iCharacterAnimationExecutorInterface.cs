using UnityEngine;

/// <summary>
/// 角色动画执行器基类：登记到动画代理上，由代理转发生命周期与根运动设置
/// </summary>
public class iCharacterAnimationExecutorInterface : iCharacterAgentExecutorInterface
{
    public CharacterAnimationAgent mCharacterAnimationAgentRef;

    /// <summary>
    /// 动画根对象
    /// </summary>
    public GameObject mAnimationRootObjectRef;

    public iCharacterAnimationExecutorInterface(iCharacterControllerBaseInterface CharacterController, CharacterAnimationAgent agent, GameObject root) : base(CharacterController)
    {
        mCharacterAnimationAgentRef = agent;
        mAnimationRootObjectRef = root;
    }

    /// <summary>
    /// 是否使用动画的根运动
    /// </summary>
    public virtual void EnableApplyRootMotion(bool _enable)
    {
    }

    /// <summary>
    /// Registers this executor on the agent. The agent must be non-null here.
    /// </summary>
    public override void InitObject()
    {
        base.InitObject();
        mCharacterAnimationAgentRef.Executor = this;
    }

    public override void Destory()
    {
        mCharacterAnimationAgentRef = null;
        mAnimationRootObjectRef = null;
        base.Destory();
    }
}
