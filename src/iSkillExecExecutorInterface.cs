/*
 * Base executor for a SkillExecModuleAgent whose skill firing, preparation, target hits and
 * animation event methods are empty virtual hooks for subclasses. Unlike the sibling executors, it
 * registers itself on the agent in the constructor, so the agent can reach it before InitObject
 * runs. Destory clears the agent reference before the base teardown.
 */
using UnityEngine;

public class iSkillExecExecutorInterface : iCharacterAgentExecutorInterface
{
	public SkillExecModuleAgent mSkillExecModuleAgentRef;
	
	public iSkillExecExecutorInterface(iCharacterControllerBaseInterface CharacterController, SkillExecModuleAgent agent) : base(CharacterController)
	{
		mSkillExecModuleAgentRef = agent;
		// The agent must be non-null when the executor is constructed.
		mSkillExecModuleAgentRef.miSkillExecExecutorInterfaceRef = this;
	}

	public PlayMakerFSM MainControllerModule
	{
		// Returns whatever FSM the controller currently reports as active, read fresh on each
		// access.
		get { return Master.AcitvedFsmController; }
	}

    public virtual void FiredSkill(int SkillID, string TargetCharacterID, Vector3 SkillTargetPosition)
	{
		
	}

    public virtual void FiredSkill(int skillUniqueID, ulong TargetCharacterID, Vector3 SkillTargetPosition)
    {
        
    }

    public virtual SkillControllerContext ReadyFriedSkill(int SkillTemplateID, string TargetCharacterID
		, Vector3 SkillTargetPosition)
	{
        // The base class prepares nothing, so callers get null unless a subclass overrides this.
        return null;
    }

    public virtual void ReadyFriedSkillWithLookTarget(int SkillTemplateID)
    {
    }

	public virtual void AttackTarget(Collider other, int UniqueSkillID, AttackAgent _agent)
	{
		
	}
	
	public virtual void ActionAnimationStart(string strParam)
	{
	}
	
	public virtual void ActionAnimationStop(string strParam)
	{
	}
	
	public virtual void ActionDamageStart(string strParam)
	{
	}
	
	public virtual void ActionDamageStop(string strParam)
	{
	}
	
	public virtual void SkillShoot(string strParam)
	{
	}

	/// <summary>
	/// 动作事件-int
	/// </summary>
	public virtual void ActionAnimationStart(int intPar)
	{
	}
	
	public virtual void ActionAnimationStop(int intPar)
	{
	}

	public virtual void ActionDamageStart( int intPar )
	{
	}
	public virtual void ActionDamageStop( int intPar )
	{
	}
	
	public virtual void SkillShoot(int intPar)
	{
	}
	//-------------------------------------

	public override void InitObject ()
	{
		base.InitObject ();
	}
	
	public override void BindToCharacter ()
	{
	}
	
	public override void UnbindCharacter ()
	{
	}

	public override void Destory ()
	{	
		mSkillExecModuleAgentRef = null;
		base.Destory();
	}
}
