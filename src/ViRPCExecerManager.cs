using System;

/// <summary>
/// Reads the server's messages (ViNet.GetIStream) and runs them. Each message starts with a UInt16
/// function ID (ViRPCExecerManager.Message): login result (byte result, UInt64 server time), game
/// start (Int64 time1970, Int64 accumulated time), game time (Int64), entity created for this
/// client or entering its view (UInt32 entity type, UInt64 ID, then the entity's property data),
/// entity leaving (UInt64 ID), entity call (UInt64 ID, UInt16 function index, arguments), property
/// update (UInt64 ID, byte channel, updates), self message (UInt16 message ID, UInt64 types, data);
/// any other ID is a system message. Times are in 1/100 s.
/// </summary>
public class ViRPCExecerManager
{
	public enum Message : ushort
	{
		LOGIN_RESULT = 0,
		GAME_START = 1,
		GAME_TIME = 2,
		ENTITY_CREATE_SELF = 3,
		ENTITY_ENTER = 4,
		ENTITY_LEAVE = 5,
		ENTITY_MESSAGE = 6,
		ENTITY_PROPERTY_UPDATE = 7,
		SELF_MESSAGE = 8,
	}

	public delegate void SystemMessageCallback(UInt16 funcID, ViIStream IS);
	public delegate void LoginResultCallback(byte result, UInt64 loginServerTime);
	public delegate void ExecerCallback(ViRPCExecer execer);
	public delegate void SelfMessageCallback(UInt16 msgID, UInt64 types, ViIStream IS);
	public delegate void ExecBussyCallback(UInt64 entityID, UInt16 funcID);
	public delegate void GameStartCallback(Int64 time1970, Int64 timeAccumulate);
	public delegate void GameTimeCallback(Int64 timeAccumulate);

	public SystemMessageCallback SystemMessageExecer;
	public LoginResultCallback OnLoginResult;
	public ExecerCallback OnSelfCreatedExecer;
	public SelfMessageCallback OnSelfMessageExecer;
	public ExecBussyCallback OnExecBussyExecer;
	public ExecerCallback OnEntityEnterExecer;
	public ExecerCallback OnEntityLeaveExecer;
	public GameStartCallback OnGameStartExecer;
	public GameTimeCallback OnGameTimeExecer;

	public byte SELF_PROPERTY_MASK;
	public byte OTHER_PROPERTY_MASK;

	private ViEntityManager _entityManager = new ViEntityManager();
	private System.Collections.Generic.Dictionary<UInt64, ViRPCExecer> _execers = new System.Collections.Generic.Dictionary<UInt64, ViRPCExecer>();

	public ViRPCExecerManager(bool asClient)
	{
		ViEntitySerialize.EntityManager = _entityManager;
	}

	public ViEntityManager EntityManager { get { return _entityManager; } }

	public void Start(ViNet net)
	{
		ViRPCInvoker.Net = net;
	}

	public void OnMessage(UInt16 funcID, ViIStream IS)
	{
		UInt64 id;
		ViRPCExecer execer;
		switch ((Message)funcID)
		{
			case Message.LOGIN_RESULT:
				{
					byte result;
					UInt64 time;
					IS.Read(out result);
					IS.Read(out time);
					if (OnLoginResult != null)
						OnLoginResult(result, time);
				}
				break;
			case Message.GAME_START:
				{
					Int64 time1970, accumulate;
					IS.Read(out time1970);
					IS.Read(out accumulate);
					if (OnGameStartExecer != null)
						OnGameStartExecer(time1970, accumulate);
				}
				break;
			case Message.GAME_TIME:
				{
					Int64 accumulate;
					IS.Read(out accumulate);
					if (OnGameTimeExecer != null)
						OnGameTimeExecer(accumulate);
				}
				break;
			case Message.ENTITY_CREATE_SELF:
			case Message.ENTITY_ENTER:
				{
					UInt32 type;
					if (!IS.Read(out type) || !IS.Read(out id))
						return;
					execer = ViEntityType.Create(type);
					if (execer == null)
					{
						ViDebuger.Warning("ViRPCExecerManager: unknown entity type", type);
						return;
					}
					bool self = (Message)funcID == Message.ENTITY_CREATE_SELF;
					execer.Start(id, _entityManager, self ? SELF_PROPERTY_MASK : OTHER_PROPERTY_MASK, IS);
					_execers[id] = execer;
					ExecerCallback callback = self ? OnSelfCreatedExecer : OnEntityEnterExecer;
					if (callback != null)
						callback(execer);
				}
				break;
			case Message.ENTITY_LEAVE:
				if (!IS.Read(out id) || !_execers.TryGetValue(id, out execer))
					return;
				_execers.Remove(id);
				execer.End(_entityManager);
				if (OnEntityLeaveExecer != null)
					OnEntityLeaveExecer(execer);
				break;
			case Message.ENTITY_MESSAGE:
				{
					UInt16 funcIdx;
					if (!IS.Read(out id) || !IS.Read(out funcIdx))
						return;
					if (_execers.TryGetValue(id, out execer))
						execer.OnMessage(funcIdx, IS);
					else if (OnExecBussyExecer != null)
						OnExecBussyExecer(id, funcIdx);
				}
				break;
			case Message.ENTITY_PROPERTY_UPDATE:
				{
					byte channel;
					if (!IS.Read(out id) || !IS.Read(out channel) || !_execers.TryGetValue(id, out execer))
						return;
					execer.OnPropertyUpdateStart(channel);
					execer.OnPropertyUpdate(channel, IS);
					execer.OnPropertyUpdateEnd(channel);
				}
				break;
			case Message.SELF_MESSAGE:
				{
					UInt16 msgID;
					UInt64 types;
					if (!IS.Read(out msgID) || !IS.Read(out types))
						return;
					if (OnSelfMessageExecer != null)
						OnSelfMessageExecer(msgID, types, IS);
				}
				break;
			default:
				if (SystemMessageExecer != null)
					SystemMessageExecer(funcID, IS);
				break;
		}
	}
}
