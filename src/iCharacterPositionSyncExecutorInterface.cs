/*
 * Base executor for a CharacterPositionSyncAgent that also holds the character's root GameObject.
 * Its Start, Update and LateUpdate methods, animation event overloads, forced push, position
 * setting and anti-push start and stop are empty virtual hooks for subclasses. InitObject
 * registers this executor on the agent after base initialisation, and Destory clears both
 * references before the base teardown.
 */
using UnityEngine;

public class iCharacterPositionSyncExecutorInterface : iCharacterAgentExecutorInterface
{
	public  CharacterPositionSyncAgent mCharacterPositionSyncAgentRef;
	
	public GameObject mCharacterRootObjectRef;
	
	public iCharacterPositionSyncExecutorInterface(iCharacterControllerBaseInterface CharacterController, CharacterPositionSyncAgent agent, GameObject root) : base(CharacterController)
	{
		mCharacterPositionSyncAgentRef = agent;
		
		mCharacterRootObjectRef = root;
	}

	public virtual void Start()
	{
	}
	
	public virtual void ActionAnimationStart(string stringPar)
	{
	}
	
	public virtual void ActionAnimationStop(string stringPar)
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
	
	public virtual void Update()
	{
	}
	
	/// <summary>
	/// Takes separate switches for knock-back and knock-up, plus a push speed cap and a knock-up
	/// height; the base class acts on none of them.
	/// </summary>
	public virtual void ForcePushToPosition(bool enableKnockBack, bool enableKnockUp, float knockTime, Vector3 TargetPosition, float PushMaxSpeed, float knockUpHeight)
	{
	}
	
	public virtual void LateUpdate()
	{
	}
	
	public override void InitObject ()
	{
		base.InitObject();
		
		mCharacterPositionSyncAgentRef.miCharacterPositionSyncExecutorInterfaceRef = this;
	}
	
	public override void BindToCharacter ()
	{
	}
	
	public override void UnbindCharacter ()
	{
	}
	
	public override void Destory ()
	{	
		mCharacterPositionSyncAgentRef = null;
		mCharacterRootObjectRef = null;
		
		base.Destory();
	}
	
	public virtual void StopPushAction()
	{
	}
	
	public virtual void SetPosition(Vector3 position)
	{
	}
	
	public virtual void StartSkillAntiPushProcess()
	{
	}
	
	public virtual void StopSkillAntiPushProcess()
	{
	}
}
