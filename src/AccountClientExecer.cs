/*
 * Feeds incoming RPC traffic into one Account entity. Create hands out a single shared execer.
 * Start builds or reuses the entity for an ID, loads its initial properties from the stream and
 * adds it to the entity manager. Property updates are then passed on per channel as start, update
 * and end calls. End removes the entity and clears it. OnMessage turns a method index into a
 * handler that reads the arguments in a fixed order and calls the matching Account method. Every
 * member except Create and Start uses _entity directly, so it needs Start to have run first.
 */
using System;

// client execer

public class AccountClientExecer : ViRPCExecer
{
	/// <summary>
	/// The one shared instance. It is built on the first call to Create and kept after that, so
	/// every caller gets the same execer and the same _entity.
	/// </summary>
	static AccountClientExecer sAccountClientExecer;
	protected Account _entity;
	public AccountClientExecer()
	{
	}
	public static AccountClientExecer Create()
	{
		{
			if(sAccountClientExecer == null){
				sAccountClientExecer = new AccountClientExecer();
			}
		}
		return sAccountClientExecer;
	}
	public override ulong ID(){
		return _entity.ID;
	}
	public override ViRPCEntity Entity{
		get{
			return _entity;
		}
	}
	protected void SetEntity(Account entity){
		_entity = entity;
	}
	
	public override void Start(ulong ID, ViEntityManager entityManager, System.UInt16 channelMask, ViIStream IS)
	{
		// A new Account is made only when there is none or the ID differs. For example, calling
		// Start with ID 5 twice keeps one entity and restarts its properties, while a later Start
		// with ID 6 replaces it.
		if (_entity == null || _entity.ID != ID)
		{
			_entity = new Account();
			SetEntity(_entity);
			_entity.Enable(ID);
		}
		// The initial properties are read from IS before the entity goes into the manager, so it
		// is registered with its starting state already loaded.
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
		// Clearing _entity means the next Start always builds a new Account. Between End and
		// Start, ID() and the forwarding methods have no entity to use.
		_entity = null;
	}

	public override void OnMessage(ushort funcIdx, ViIStream IS){
		// The raw index is cast to AccountClientMethod. Indices for the eight listed cases each go
		// to their own handler, and any other value falls through to base.OnMessage.
		switch((AccountClientMethod)funcIdx){			
			case AccountClientMethod.METHOD_0_OnCreateStart:
				_0_OnCreateStart(IS);
				break;
			case AccountClientMethod.METHOD_1_OnRandomName:
				_1_OnRandomName(IS);
				break;
			case AccountClientMethod.METHOD_2_OnCreateResult:
				_2_OnCreateResult(IS);
				break;
			case AccountClientMethod.METHOD_3_OnSpaceUpdateStart:
				_3_OnSpaceUpdateStart(IS);
				break;
			case AccountClientMethod.METHOD_4_OnCreateNameSuccess:
				_4_OnCreateNameSuccess(IS);
				break;
			case AccountClientMethod.METHOD_5_OnRobotDBDataLoadSuccess:
				_5_OnRobotDBDataLoadSuccess(IS);
				break;
			case AccountClientMethod.METHOD_6_OnPing:
				_6_OnPing(IS);
				break;
			case AccountClientMethod.METHOD_7_OnReconnectSuccess:
				_7_OnReconnectSuccess(IS);
				break;
			default:
				base.OnMessage(funcIdx, IS);
				break;
		}
	}
	
	//func index:0	client method,OnCreateStart
	private void _0_OnCreateStart( ViIStream IS )
	{
		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}

		_entity.OnCreateStart(  );


	}
	//func index:1	client method,OnRandomName
	private void _1_OnRandomName( ViIStream IS )
	{
		string name;
		// The argument must be read off the stream before the callback runs, because each handler
		// consumes exactly its own fields from IS.
		StringSerializer.Read(IS, out name);

		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}

		_entity.OnRandomName( name );


	}
	//func index:2	client method,OnCreateResult
	private void _2_OnCreateResult( ViIStream IS )
	{
		byte result;
		UInt8Serializer.Read(IS, out result);

		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}

		_entity.OnCreateResult( result );


	}
	//func index:3	client method,OnSpaceUpdateStart
	private void _3_OnSpaceUpdateStart( ViIStream IS )
	{
		uint spaceEID;
		// The fields are read in the order spaceEID, pos, yaw. The stream must hold them in this
		// sequence, or each value lands in the wrong variable.
		UInt32Serializer.Read(IS, out spaceEID);
		ViVector3 pos = default(ViVector3);
		ViVector3Serializer.Read(IS, ref pos);
		float yaw;
		FloatSerializer.Read(IS, out yaw);

		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}

		_entity.OnSpaceUpdateStart( spaceEID, pos, yaw );


	}
	//func index:4	client method,OnCreateNameSuccess
	private void _4_OnCreateNameSuccess( ViIStream IS )
	{
		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}

		_entity.OnCreateNameSuccess(  );


	}
	//func index:5	client method,OnRobotDBDataLoadSuccess
	private void _5_OnRobotDBDataLoadSuccess( ViIStream IS )
	{
		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}

		_entity.OnRobotDBDataLoadSuccess(  );


	}
	//func index:6	client method,OnPing
	private void _6_OnPing( ViIStream IS )
	{
		Int64 minLatency;
		// minLatency is read before avgLatency. If the sender wrote them in the other order, the
		// two values passed to OnPing would be swapped.
		Int64Serializer.Read(IS, out minLatency);
		Int64 avgLatency;
		Int64Serializer.Read(IS, out avgLatency);

		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}

		_entity.OnPing( minLatency, avgLatency );


	}
	//func index:7	client method,OnReconnectSuccess
	private void _7_OnReconnectSuccess( ViIStream IS )
	{
		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}

		_entity.OnReconnectSuccess(  );


	}
}
