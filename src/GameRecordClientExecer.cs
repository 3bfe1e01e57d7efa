/*
 * Passes RPC property traffic for a single GameRecord entity in the same way as the Account
 * execer. Create returns one shared instance, Start creates or reuses the entity by ID and
 * registers it, updates are forwarded per channel, and End removes it. There are no message
 * handlers, so OnMessage hands every index to the base class.
 */
using System;

// client execer

public class GameRecordClientExecer : ViRPCExecer
{
	static GameRecordClientExecer sGameRecordClientExecer;
	protected GameRecord _entity;
	public GameRecordClientExecer()
	{
	}
	public static GameRecordClientExecer Create()
	{
		{
			if(sGameRecordClientExecer == null){
				sGameRecordClientExecer = new GameRecordClientExecer();
			}
		}
		return sGameRecordClientExecer;
	}
	public override ulong ID(){
		return _entity.ID;
	}
	public override ViRPCEntity Entity{
		get{
			return _entity;
		}
	}
	protected void SetEntity(GameRecord entity){
		_entity = entity;
	}
	
	public override void Start(ulong ID, ViEntityManager entityManager, System.UInt16 channelMask, ViIStream IS)
	{
		// A new GameRecord is made only when there is none or the incoming ID differs. The same ID
		// reuses the existing one.
		if (_entity == null || _entity.ID != ID)
		{
			_entity = new GameRecord();
			SetEntity(_entity);
			_entity.Enable(ID);
		}
		_entity.StartProperty(channelMask, IS);
		entityManager.AddEntity(ID, _entity);
	}
	public override void OnPropertyUpdateStart(byte channel)
	{
		_entity.OnPropertyUpdateStart(channel);
	}
	public override void OnPropertyUpdate(byte channel, ViIStream IS)
	{
		_entity.OnPropertyUpdate(channel, IS);
	}
	public override void OnPropertyUpdateEnd(byte channel)
	{
		_entity.OnPropertyUpdateEnd(channel);
	}
	public override void End(ViEntityManager entityManager)
	{
		_entity.EndProperty();
		entityManager.DelEntity(_entity);
		_entity = null;
	}

	public override void OnMessage(ushort funcIdx, ViIStream IS){
		// The switch has only a default branch, so every funcIdx goes to base.OnMessage.
		switch((GameRecordClientMethod)funcIdx){			
			default:
				base.OnMessage(funcIdx, IS);
				break;
		}
	}
	
}
