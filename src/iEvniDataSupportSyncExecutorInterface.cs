/*
 * Base executor for an EvniDataSupportSyncModuleAgent. InitObject registers it on the agent,
 * Destory clears that reference, and the binding hooks do nothing.
 */
using UnityEngine;

public class iEvniDataSupportSyncExecutorInterface : iCharacterAgentExecutorInterface
{
	public EvniDataSupportSyncModuleAgent mEvniDataSupportSyncModuleAgentRef;
	public iEvniDataSupportSyncExecutorInterface(iCharacterControllerBaseInterface CharacterController, EvniDataSupportSyncModuleAgent agent, GameObject rootObject) : base(CharacterController)
	{
		mEvniDataSupportSyncModuleAgentRef = agent;
	}
	
	public GameObject Root
	{
		// Read through the controller on every access rather than from the rootObject constructor
		// argument.
		get { return Master.Root; }
	}
	
	public override void InitObject ()
	{
		base.InitObject();
		
		mEvniDataSupportSyncModuleAgentRef.miEvniDataSupportSyncExecutorInterfaceRef = this;
	}
	
	public override void BindToCharacter ()
	{
	}
	
	public override void UnbindCharacter ()
	{
	}
	
	public override void Destory ()
	{	
		mEvniDataSupportSyncModuleAgentRef = null;
		
		base.Destory();
	}
}
