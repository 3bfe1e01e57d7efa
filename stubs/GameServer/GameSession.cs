// Stand-in for the game's TCP game server: one GameSession a client connection, at 127.0.0.1 on the server list's
// port_cell, started by GameServer.Start (the host starts both in its own process). It runs on the host's thread:
// GameSession.Pump(), called once a frame, accepts connections and answers every whole request that has arrived.
// It speaks the client's wire format through the game's own classes: ViNetClient framing (UInt32 length, payload), ViRPCExecerManager
// message ids, ViOStream/ViIStream and the game's *Serializer classes for values, the invokers' method ids, the
// client execers' method numbers (PlayerClientMethod/AccountClientMethod) and the PlayerReceiveProperty tree
// (PlayerRecord.cs). It keeps no game rules: it answers from the request and the player file.
//
// What it does by itself: the login packet (GameApplication.OnConnected: the token of the login server) makes the
// Account entity; an account with no role gets OnCreateStart, RandomName gets a name of www/names.txt,
// CreateRole writes the role's file and answers OnCreateResult(0) and OnCreateNameSuccess; then (or at once for
// an account with a role) the Player entity with its whole record (www/player.txt + the role's file), the game
// start and time, the login result OK, and OnEnterBattleSpace(1) (the main city). Pings get OnPing. Every other
// request is printed on the host's log as one line: "GameServer: PlayerCellInvoker.NAME(ID) args...".
//
// ==== API for the answers of a group of windows (its own file: stubs/GameServer/Answers/<Group>.cs) ====
//   // Answers of the stores group: what the client's store code waits for.
//   static class StoresAnswers
//   {
//       [Answer("BuyArenaShopItem")]                    // the PlayerCellInvoker (or AccountCellInvoker) method name
//       static void BuyArenaShopItem(GameSession session, Request request)
//       {
//           uint item = (uint)request.Args[0];          // its arguments after the entity (here itemModelID), read
//                                                       // with the game's serializers, typed as its parameters
//           string points = session.Record.Get("ArenaPoint");   // read the record; session.Record.Property is the
//                                                       // whole PlayerReceiveProperty tree (the game's own classes)
//           session.Set("ArenaPoint 90");               // change the record with a player-file row: the property
//           session.Set("ArenaShopItemList[3] TemplateID=" + item + " AlreadyBuy=1");  // update goes to the client,
//                                                       // the row is kept in the role's file (the next login has it)
//           session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, 2, -50);    // items given, a negative count taken, through
//                                                       // Set: a currency its record field, an item its bag stack
//           session.Call("OnResponePlayerCornucopiaData", new List<CornucopiaDataProperty>());
//                                                       // a client method by name: the first PlayerClientMethod
//                                                       // METHOD_N_<name> (else AccountClientMethod); arguments are
//                                                       // written by their types with ViOStream / *Serializer.Append
//                                                       // (a List<T> through T's serializer), as its execer reads them
//           session.Call(PlayerClientMethod.METHOD_20_OnEnterBattleSpace, 1u, new List<SpaceNPCProperty>());
//                                                       // a method by its number, when a name repeats
//       }
//   }
// Any static method of the GameServer assembly with [Answer("Name")] and the parameters (GameSession, Request) is
// found at the first connection; several may answer one name (all run, in no set order). An answered request is not
// printed; an answer that throws is printed as one line and the session goes on. session.Send(ViRPCExecerManager.Message, os => ...) writes a raw
// message; session.PlayerId / AccountId / Account (name, password, token) name the connection's entities.
// [Answer(GameSession.EnterName)] ("@Enter") runs at each login once the player is sent into the main city (for what
// the server sends unasked then).
// A reward's items (RewardItems: type, item, count; GameSession.RewardItemsOf(row) lists a RewardStruct row's) are given
// together by session.Give(items).
// The player file's row format is at the top of PlayerRecord.cs and of www/player.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

/// <summary>Marks a static method (GameSession, Request) as the answer to the invoker method of that name.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class AnswerAttribute : Attribute
{
	public readonly string Method;
	public AnswerAttribute(string method) { Method = method; }
}

/// <summary>A request the client sent: the invoker's method and its arguments.</summary>
public class Request
{
	public string Invoker;          // "PlayerCellInvoker" or "AccountCellInvoker"
	public string Name;             // the invoker's method name
	public ushort Id;               // its method id on the wire
	public object[] Args;           // the arguments after the entity, typed as the method's parameters
	public ParameterInfo[] Parameters;

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder(Invoker).Append('.').Append(Name).Append('(').Append(Id).Append(')');
		for (int i = 0; i < Args.Length; ++i)
			sb.Append(' ').Append(Parameters[i].Name).Append('=').Append(Wire.Format(Args[i]));
		return sb.ToString();
	}
}

public partial class GameSession
{
	const ushort LoginTag = 60009;      // GameApplication.OnConnected's login packet: byte 0, then this
	const ushort PlayerCallTag = 60035; // PlayerCellInvoker.Begin's first UInt16
	const UInt32 AccountType = 11, PlayerType = 12; // GameApplication._InitEntityTypes
	public const uint MainCitySpace = 1;
	public const string EnterName = "@Enter"; // [Answer(GameSession.EnterName)]: runs once the player is in the main city

	static Dictionary<string, List<MethodInfo>> s_answers;
	static Dictionary<int, MethodInfo> s_playerRequests, s_accountRequests;
	static int s_nextName;
	static TcpListener s_listener;
	static readonly List<GameSession> s_sessions = new List<GameSession>();

	readonly TcpClient _tcp;
	readonly List<byte> _received = new List<byte>();
	public string[] Account;   // name, password, token
	public UInt64 AccountId, PlayerId;
	public PlayerRecord Record;

	GameSession(TcpClient tcp) { _tcp = tcp; _tcp.NoDelay = true; s_clockStart = 0; } // each message goes out when sent (no Nagle delay)

	/// <summary>Starts listening for the game's connections at 127.0.0.1:port; Pump serves them.</summary>
	public static void Listen(int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
		try { listener.Start(); }
		catch (Exception e)
		{
			Log("cannot listen at port " + port + ": " + e.Message);
			return;
		}
		s_listener = listener;
	}

	/// <summary>Stops listening and drops the connections.</summary>
	public static void Close()
	{
		if (s_listener != null) s_listener.Stop();
		s_listener = null;
		foreach (GameSession session in s_sessions) session._tcp.Close();
		s_sessions.Clear();
	}

	/// <summary>
	/// Serves what has arrived, on the caller's thread: accepts new connections and answers every whole request
	/// received. The host calls it once a frame (so a run repeats: an answer is there on the client's next frame).
	/// </summary>
	public static void Pump()
	{
		if (s_listener == null) return;
		Discover();
		while (s_listener.Pending()) s_sessions.Add(new GameSession(s_listener.AcceptTcpClient()));
		for (int i = s_sessions.Count - 1; i >= 0; --i)
			if (!s_sessions[i].Serve()) s_sessions.RemoveAt(i);
	}

	public static void Log(string line)
	{
		Console.WriteLine("GameServer: " + line);
	}

	/// <summary>Reads what has arrived and answers each whole packet; false once the client has gone.</summary>
	bool Serve()
	{
		try
		{
			Socket socket = _tcp.Client;
			if (socket.Available == 0 && socket.Poll(0, SelectMode.SelectRead))
			{
				_tcp.Close();
				return false;
			}
			if (socket.Available > 0)
			{
				byte[] buffer = new byte[socket.Available];
				int read = socket.Receive(buffer);
				for (int i = 0; i < read; ++i) _received.Add(buffer[i]);
			}
			while (_received.Count >= 4)
			{
				int length = BitConverter.ToInt32(_received.GetRange(0, 4).ToArray(), 0);
				if (_received.Count < 4 + length) break;
				byte[] payload = _received.GetRange(4, length).ToArray();
				_received.RemoveRange(0, 4 + length);
				try { OnPacket(payload); }
				catch (Exception e) { Log("error on a request: " + (e.InnerException ?? e).Message); }
			}
			return true;
		}
		catch (Exception e)
		{
			Log("connection closed: " + e.Message);
			_tcp.Close();
			return false;
		}
	}

	void OnPacket(byte[] payload)
	{
		ViIStream IS = new ViIStream();
		IS.Init(payload, 0, payload.Length);
		if (payload.Length >= 3 && payload[0] == 0 && BitConverter.ToUInt16(payload, 1) == LoginTag)
		{
			OnLogin(IS);
			return;
		}
		UInt16 first, id;
		UInt64 entity;
		IS.Read(out first);
		MethodInfo method;
		if (first == PlayerCallTag)
		{
			IS.Read(out id);
			IS.Read(out entity);
			s_playerRequests.TryGetValue(id, out method);
		}
		else
		{
			id = first;
			IS.Read(out entity);
			s_accountRequests.TryGetValue(id, out method);
		}
		if (method == null)
		{
			Log("unknown request " + first + "/" + id + " (" + payload.Length + " bytes)");
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		Request request = new Request
		{
			Invoker = method.DeclaringType.Name, Name = method.Name, Id = id,
			Parameters = new ParameterInfo[parameters.Length - 1], Args = new object[parameters.Length - 1]
		};
		for (int i = 1; i < parameters.Length; ++i)
		{
			request.Parameters[i - 1] = parameters[i];
			request.Args[i - 1] = Wire.Read(IS, parameters[i].ParameterType);
		}
		if (!Answer(request)) Log(request.ToString());
	}

	/// <summary>Runs the answers of the request's name; false when it has none.</summary>
	bool Answer(Request request)
	{
		List<MethodInfo> answers;
		if (!s_answers.TryGetValue(request.Name, out answers)) return false;
		foreach (MethodInfo answer in answers)
		{
			try { answer.Invoke(null, new object[] { this, request }); }
			catch (Exception e) { Log("answer " + answer.DeclaringType.Name + "." + answer.Name + " failed on " + request + ": " + (e.InnerException ?? e).Message); }
		}
		return true;
	}

	// ---- sending

	/// <summary>Sends one message: its UInt16 id (ViRPCExecerManager.Message), then what body writes.</summary>
	public void Send(ViRPCExecerManager.Message message, Action<ViOStream> body)
	{
		ViOStream OS = new ViOStream();
		OS.Append((UInt16)message);
		body(OS);
		byte[] payload = OS.ToArray();
		byte[] packet = new byte[payload.Length + 4];
		BitConverter.GetBytes((UInt32)payload.Length).CopyTo(packet, 0);
		payload.CopyTo(packet, 4);
		_tcp.GetStream().Write(packet, 0, packet.Length);
	}

	/// <summary>Calls a client method by name: PlayerClientMethod METHOD_N_name first, else AccountClientMethod.</summary>
	public void Call(string name, params object[] args)
	{
		foreach (PlayerClientMethod m in Enum.GetValues(typeof(PlayerClientMethod)))
			if (m.ToString().EndsWith("_" + name) && m.ToString() == "METHOD_" + (int)m + "_" + name) { Call(m, args); return; }
		foreach (AccountClientMethod m in Enum.GetValues(typeof(AccountClientMethod)))
			if (m.ToString() == "METHOD_" + (int)m + "_" + name) { Call(m, args); return; }
		throw new ArgumentException("no client method " + name);
	}

	public void Call(PlayerClientMethod method, params object[] args)
	{
		CallEntity(PlayerId, (UInt16)method, args);
	}

	public void Call(AccountClientMethod method, params object[] args)
	{
		CallEntity(AccountId, (UInt16)method, args);
	}

	void CallEntity(UInt64 entity, UInt16 method, object[] args)
	{
		Send(ViRPCExecerManager.Message.ENTITY_MESSAGE, OS =>
		{
			OS.Append(entity);
			OS.Append(method);
			foreach (object arg in args) Wire.Append(OS, arg);
		});
	}

	/// <summary>Changes the player record by a player-file row, sends the property update and keeps the row; with
	/// setWhole, a row on a dictionary entry is sent as that entry set whole (DATA_ARRAY_OPERATOR_SET), as a window that
	/// waits for that operator reads it.</summary>
	public void Set(string row, bool setWhole = false)
	{
		List<List<PlayerRecord.Step>> changed = Record.Apply(row);
		if (changed == null) return;
		File.AppendAllText(Accounts.RoleFile(Account[2]), row + "\n");
		Send(ViRPCExecerManager.Message.ENTITY_PROPERTY_UPDATE, OS =>
		{
			OS.Append(PlayerId);
			OS.Append((byte)0);
			foreach (List<PlayerRecord.Step> steps in changed) PlayerRecord.WriteUpdate(OS, steps, setWhole);
		});
	}

	/// <summary>Gives the player count of an item (a negative count takes them), as the client counts it
	/// (LocalPlayerControler.GetItemCount): a currency (ItemStruct type 1) is its record field, equipment one new entry
	/// each, any other item the bag's stack of its template (a new stack when there is none).</summary>
	public void Give(GameItemType type, int id, int count)
	{
		ItemStruct row = ViSealedDB<ItemStruct>.GetData(id);
		if (type == GameItemType.GAME_ITEM_TYPE_ITEM && row != null && (int)row.m_ItemType.Value == 1)
		{
			string field = s_currencies[(VirtualItemID)id];
			Set(field + " " + (long.Parse(Record.Get(field), CultureInfo.InvariantCulture) + count));
			return;
		}
		if (type == GameItemType.GAME_ITEM_TYPE_EQUIP)
		{
			for (int n = 0; n < count; ++n)
			{
				ulong next = 1;
				foreach (ViStreamUInt64 key in Record.Property.EquipPropertyList.Array.Keys) next = Math.Max(next, key.Value + 1);
				Set("EquipPropertyList[" + next + "] EquipID=" + next + " TemplateID=" + id);
			}
			return;
		}
		if (type != GameItemType.GAME_ITEM_TYPE_ITEM) throw new ArgumentException("no record place for an item of type " + type);
		var items = Record.Property.ItemPropertyList;
		uint last = 0;
		for (int i = 0; i < items.Count; ++i)
		{
			if (items[i].Property.TemplateID.Value == id)
			{
				Set("ItemPropertyList[" + i + "] StackCount=" + (items[i].Property.StackCount.Value + count));
				return;
			}
			last = Math.Max(last, items[i].Property.ID.Value);
		}
		Set("ItemPropertyList[] ID=" + (last + 1) + " TemplateID=" + id + " StackCount=" + count);
	}

	// The record fields of the currencies that the shipped rows give and take.
	static readonly Dictionary<VirtualItemID, string> s_currencies = new Dictionary<VirtualItemID, string>
	{
		{ VirtualItemID.GAME_ITEM_ID_GOLD, "JinBi" }, { VirtualItemID.GAME_ITEM_ID_MONEY, "YuanBao" }, { VirtualItemID.GAME_ITEM_ID_TILI, "Tili" },
		{ VirtualItemID.GAME_ITEM_ID_ZHENQI, "ZhenQi" },
	};

	// ---- the login and the role

	void OnLogin(ViIStream IS)
	{
		byte zero, loginType;
		UInt16 tag;
		UInt64 version;
		Int32 serverId;
		string token, password;
		IS.Read(out zero); IS.Read(out tag); IS.Read(out version); IS.Read(out serverId);
		IS.Read(out token); IS.Read(out password); IS.Read(out loginType);
		lock (Accounts.Lock) Account = Accounts.FindByToken(token);
		if (Account == null)
		{
			Log("login with an unknown token " + token);
			SendLoginResult(LoginResult.ERROR_ACCOUNT);
			return;
		}
		AccountId = UInt64.Parse(Account[2].Substring(1));
		PlayerId = 1000000 + AccountId;
		Log("account " + Account[0] + " logs in");
		Send(ViRPCExecerManager.Message.ENTITY_CREATE_SELF, OS => { OS.Append(AccountType); OS.Append(AccountId); });
		if (File.Exists(Accounts.RoleFile(Account[2])))
			EnterPlayer();
		else
			Call(AccountClientMethod.METHOD_0_OnCreateStart);
	}

	[Answer("RandomName")]
	static void RandomName(GameSession session, Request request)
	{
		string[] names = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "www", "names.txt"), Encoding.UTF8);
		session.Call(AccountClientMethod.METHOD_1_OnRandomName, names[s_nextName++ % names.Length]);
	}

	[Answer("CreateRole")]
	static void CreateRole(GameSession session, Request request)
	{
		CreateRoleProperty role = (CreateRoleProperty)request.Args[0];
		File.WriteAllText(Accounts.RoleFile(session.Account[2]),
			"RoleName \"" + role.RoleName + "\"\nAccountName \"" + session.Account[0] + "\"\n", new UTF8Encoding(false));
		Log("role " + role.RoleName + " created for " + session.Account[0]);
		session.Call(AccountClientMethod.METHOD_2_OnCreateResult, (byte)0);
		session.Call(AccountClientMethod.METHOD_4_OnCreateNameSuccess);
		session.EnterPlayer();
	}

	[Answer("Ping")]
	static void Ping(GameSession session, Request request)
	{
		session.Call(AccountClientMethod.METHOD_6_OnPing, (Int64)request.Args[0], ServerTime());
	}

	/// <summary>The player file every role starts from.</summary>
	internal static string PlayerFile { get { return Path.Combine(AppContext.BaseDirectory, "www", "player.txt"); } }

	/// <summary>A role's record: the player file, then the rows of the account's role file.</summary>
	internal static PlayerRecord RoleRecord(string token)
	{
		PlayerRecord record = new PlayerRecord();
		record.ApplyFile(PlayerFile);
		record.ApplyFile(Accounts.RoleFile(token));
		return record;
	}

	/// <summary>The Player entity with its whole record, the game start and time, the login result, the main city.</summary>
	void EnterPlayer()
	{
		Record = RoleRecord(Account[2]);
		Send(ViRPCExecerManager.Message.ENTITY_CREATE_SELF, OS =>
		{
			OS.Append(PlayerType);
			OS.Append(PlayerId);
			PlayerRecord.Write(OS, Record.Property);
			// Player.StartInViewData: position, yaw, blocked points.
			ViVector3Serializer.Append(OS, new ViVector3());
			OS.Append(0f);
			ViVector3Serializer.Append(OS, new List<ViVector3>());
		});
		Send(ViRPCExecerManager.Message.GAME_START, OS => { OS.Append(ServerTime()); OS.Append((Int64)0); });
		Send(ViRPCExecerManager.Message.GAME_TIME, OS => OS.Append((Int64)0));
		SendLoginResult(LoginResult.OK);
		Call(PlayerClientMethod.METHOD_20_OnEnterBattleSpace, MainCitySpace, new List<SpaceNPCProperty>());
		Answer(new Request { Invoker = "GameSession", Name = EnterName, Args = new object[0], Parameters = new ParameterInfo[0] });
	}

	void SendLoginResult(LoginResult result)
	{
		Send(ViRPCExecerManager.Message.LOGIN_RESULT, OS => { OS.Append((byte)result); OS.Append((UInt64)ServerTime()); });
	}

	/// <summary>The server's clock as the client's timer counts it: 1/100 s since 1970, local time. It runs with the
	/// frames (the engine's time) from the whole second of its first reading after a connection, so that a run repeats.</summary>
	public static Int64 ServerTime()
	{
		if (s_clockStart == 0)
			s_clockStart = (Int64)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds * 100 - (Int64)(UnityEngine.Time.time * 100);
		return s_clockStart + (Int64)(UnityEngine.Time.time * 100);
	}
	static Int64 s_clockStart;

	// ---- rewards

	/// <summary>The items of a reward row: its nodes that hold an item and a count.</summary>
	public static List<RewardItems> RewardItemsOf(RewardStruct row)
	{
		List<RewardItems> items = new List<RewardItems>();
		for (int n = 0; row != null && n < row.RewardNodeList.Length; ++n)
		{
			RewardStruct.RewardNode node = row.RewardNodeList[n];
			if (node != null && node.ItemID != 0 && node.ItemCount > 0)
				items.Add(new RewardItems { ItemType = node.ItemType.Value, ItemID = (uint)node.ItemID, ItemCount = (uint)node.ItemCount });
		}
		return items;
	}

	/// <summary>The index of the record's item stack with this unique ID (ItemPropertyList), or -1.</summary>
	public int ItemIndex(ulong id)
	{
		var items = Record.Property.ItemPropertyList;
		for (int i = 0; i < items.Count; ++i)
			if (items[i].Property.ID.Value == id) return i;
		return -1;
	}

	/// <summary>An item as a drop or gift row of the client's reward windows (BattleDropProperty).</summary>
	public static BattleDropProperty Drop(int type, uint id, int count)
	{
		return new BattleDropProperty { ItemID = id, ItemTmplID = id, ItemCount = (uint)count, ItemNumber = count, ItemType = type, ItemKind = (GameItemType)type };
	}

	/// <summary>Gives each of a reward's items (Give); its empty slots are skipped.</summary>
	public void Give(List<RewardItems> items)
	{
		foreach (RewardItems item in items)
			if (item.ItemID != 0 && item.ItemCount != 0) Give((GameItemType)item.ItemType, (int)item.ItemID, (int)item.ItemCount);
	}

	// ---- the method tables

	static void Discover()
	{
		lock (typeof(GameSession))
		{
			if (s_answers != null) return;
			s_playerRequests = Ids(typeof(PlayerCellInvoker));
			s_accountRequests = Ids(typeof(AccountCellInvoker));
			Dictionary<string, List<MethodInfo>> answers = new Dictionary<string, List<MethodInfo>>();
			foreach (Type type in typeof(GameSession).Assembly.GetTypes())
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					foreach (AnswerAttribute a in m.GetCustomAttributes<AnswerAttribute>())
					{
						if (!answers.ContainsKey(a.Method)) answers[a.Method] = new List<MethodInfo>();
						answers[a.Method].Add(m);
					}
			s_answers = answers;
		}
	}

	/// <summary>An invoker's methods by the id each writes first (the first constant of its body).</summary>
	static Dictionary<int, MethodInfo> Ids(Type invoker)
	{
		Dictionary<int, MethodInfo> ids = new Dictionary<int, MethodInfo>();
		foreach (MethodInfo m in invoker.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			byte[] il = m.GetMethodBody().GetILAsByteArray();
			for (int i = 0; i < il.Length; ++i)
			{
				byte op = il[i];
				if (op == 0x00 || op == 0x02) continue; // nop, ldarg.0
				if (op >= 0x16 && op <= 0x1E) ids[op - 0x16] = m;                 // ldc.i4.0..8
				else if (op == 0x1F) ids[(sbyte)il[i + 1]] = m;                   // ldc.i4.s
				else if (op == 0x20) ids[BitConverter.ToInt32(il, i + 1)] = m;     // ldc.i4
				break;
			}
		}
		return ids;
	}
}

/// <summary>Values on the game's streams: the ViOStream/ViIStream overloads, else the game's *Serializer classes.</summary>
public static class Wire
{
	static Dictionary<Type, MethodInfo> s_append, s_read;

	static void Scan()
	{
		if (s_append != null) return;
		Dictionary<Type, MethodInfo> append = new Dictionary<Type, MethodInfo>(), read = new Dictionary<Type, MethodInfo>();
		foreach (MethodInfo m in typeof(ViOStream).GetMethods())
			if (m.Name == "Append" && m.GetParameters().Length == 1) append[m.GetParameters()[0].ParameterType] = m;
		foreach (MethodInfo m in typeof(ViIStream).GetMethods())
			if (m.Name == "Read" && m.GetParameters().Length == 1 && m.GetParameters()[0].IsOut) read[m.GetParameters()[0].ParameterType.GetElementType()] = m;
		foreach (Type type in typeof(ViOStream).Assembly.GetTypes())
		{
			if (!type.Name.EndsWith("Serializer") || !type.IsAbstract || !type.IsSealed) continue;
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Static | BindingFlags.Public))
			{
				ParameterInfo[] p = m.GetParameters();
				if (m.IsGenericMethodDefinition || p.Length != 2) continue;
				if (m.Name == "Append" && p[0].ParameterType == typeof(ViOStream) && !append.ContainsKey(p[1].ParameterType)) append[p[1].ParameterType] = m;
				if (m.Name == "Read" && p[0].ParameterType == typeof(ViIStream) && p[1].IsOut && !read.ContainsKey(p[1].ParameterType.GetElementType())) read[p[1].ParameterType.GetElementType()] = m;
			}
		}
		s_read = read;
		s_append = append;
	}

	public static void Append(ViOStream OS, object value)
	{
		Scan();
		MethodInfo m;
		if (!s_append.TryGetValue(value.GetType(), out m)) throw new ArgumentException("no writer for " + value.GetType().Name);
		m.Invoke(m.IsStatic ? null : OS, m.IsStatic ? new object[] { OS, value } : new object[] { value });
	}

	public static object Read(ViIStream IS, Type type)
	{
		Scan();
		MethodInfo m;
		if (!s_read.TryGetValue(type, out m)) throw new ArgumentException("no reader for " + type.Name);
		object[] args = m.IsStatic ? new object[] { IS, null } : new object[] { null };
		m.Invoke(m.IsStatic ? null : IS, args);
		return args[args.Length - 1];
	}

	/// <summary>A value as one line of text: lists in [], records as {Field=value}.</summary>
	public static string Format(object value)
	{
		if (value == null) return "null";
		if (value is string) return "\"" + value + "\"";
		if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
		if (value is System.Collections.IEnumerable)
		{
			List<string> items = new List<string>();
			foreach (object item in (System.Collections.IEnumerable)value) items.Add(Format(item));
			return "[" + string.Join(", ", items) + "]";
		}
		List<string> fields = new List<string>();
		foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			fields.Add(f.Name + "=" + Format(f.GetValue(value)));
		return "{" + string.Join(", ", fields) + "}";
	}
}
