/*
 * Base executor for a CharacterHitedReceiverAgent, with empty virtual hooks that subclasses
 * override to react to skill push, hit, hit-down, idle-hit and heavy-hit events. The push and
 * heavy-hit hooks also receive a knock-up height, a knock-back distance and two timing values.
 * InitObject registers this executor on the agent after base initialisation, and Destory clears
 * the agent reference before the base teardown.
 */
using UnityEngine;

public class iCharacterHitedReceiverExecutorInterface : iCharacterAgentExecutorInterface
{
	public CharacterHitedReceiverAgent mCharacterHitedReceiverAgentRef;
	
	public iCharacterHitedReceiverExecutorInterface(iCharacterControllerBaseInterface CharacterController, CharacterHitedReceiverAgent agent) : base(CharacterController)
	{
		mCharacterHitedReceiverAgentRef = agent;
	}

	public virtual void RespondSkillPushEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, float fKnockTime, float fKonckLoopTime, iCharacterControllerBaseInterface attacker) 
	{
	}
	
	public virtual void RespondSkillHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker) 
	{
	}
	
	public virtual void RespondSkillHitDownEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker) 
	{
	}
	
	public virtual void RespondSkillIdleHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker) 
	{
	}
	
	public virtual void RespondSkillHeavyHitEvent(Vector3 attackerPosition, float knockUpHeight, float knockBackDistance, float fKnockTime, float fKonckLoopTime, iCharacterControllerBaseInterface attacker) 
	{
	}
	
	
	public override void InitObject ()
	{
		base.InitObject();
		
		// The agent reference set by the constructor must be non-null here.
		mCharacterHitedReceiverAgentRef.miCharacterHitedReceiverExecutorInterfaceRef = this;
	}
	
	
	public override void UnbindCharacter ()
	{
	}
	
	public override void Destory ()
	{	
		mCharacterHitedReceiverAgentRef = null;
		base.Destory();
	}
}
