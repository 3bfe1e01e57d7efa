using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The chat store: messages of every channel in one list, newest first, read back a channel at a
// time with speakers under the player's level filter hidden, and capped at ChatMaxRecord.
public class SystemChatTests : System.IDisposable
{
	const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
	static readonly System.Type controler = typeof(Player).Assembly.GetType("LocalPlayerControler");

	public void Dispose()
	{
		controler.GetField("_instance", any).SetValue(null, null);
	}

	static UIChatDataManager Chat(Player p = null)
	{
		GameData.Use();
		if (p == null)
		{
			p = new Player();
			p.Enable(1);
			p.StartProperty(0, new ViIStream());
		}
		// The local player as the game's self-created entity sets it (LocalPlayerControler.Start).
		controler.GetMethod("Create", any).Invoke(null, null);
		controler.GetField("_localPlayer", any).SetValue(controler.GetField("_instance", any).GetValue(null), p);
		PlayerPrefs.DeleteKey(ViConstValueDefine.ChatFilterLevel); // the prefs file outlives the run
		var chat = UIChatDataManager.Instance;
		chat.ClearChatData();
		return chat;
	}

	static List<string> Channel(UIChatDataManager chat, int channel)
	{
		var list = new List<UIChatData>();
		chat.GetChatDataList(channel, ref list);
		return list.ConvertAll(d => d.Content);
	}

	[Fact]
	public void ChannelListsKeepNewestFirstAndHideSpeakersBelowTheFilterLevel()
	{
		var chat = Chat();
		chat.AddChatData(2, "a", "w1", 1, 5, 0, 0, 10);
		chat.AddChatData(3, "b", "t1", 2, 30, 0, 0, 11);
		chat.AddChatData(4, "c", "w2", 1, 30, 0, 0, 12);
		Assert.Equal(new[] { "w2", "w1" }, Channel(chat, 1));
		Assert.Equal(new[] { "t1" }, Channel(chat, 2));
		PlayerPrefs.SetInt(ViConstValueDefine.ChatFilterLevel, 30);
		try { Assert.Equal(new[] { "w2" }, Channel(chat, 1)); }
		finally { PlayerPrefs.DeleteKey(ViConstValueDefine.ChatFilterLevel); }
	}

	[Fact]
	public void StoreDropsTheOldestPastTheCap()
	{
		var chat = Chat();
		int cap = ConstValue.ChatMaxRecord.Value;
		for (int i = 0; i <= cap; i++)
			chat.AddChatData(2, "a", "w" + i, 1, 1, 0, 0, (ulong)i);
		Assert.Equal(cap, chat.Count);
		Assert.Equal("w" + cap, chat.GetLastWord());
		Assert.Equal("w1", Channel(chat, 1)[cap - 1]);
		Assert.Equal("w" + cap, Channel(chat, 1)[0]);
	}

	// Re-sorting keeps the newest `count` messages, ordered by send time, newest at the head.
	[Fact]
	public void SortKeepsTheNewestOrderedBySendTime()
	{
		var chat = Chat();
		chat.AddChatData(2, "a", "t30", 1, 1, 0, 0, 30);
		chat.AddChatData(2, "a", "t10", 1, 1, 0, 0, 10);
		chat.AddChatData(2, "a", "t20", 1, 1, 0, 0, 20);
		chat.AddChatData(2, "a", "t5", 1, 1, 0, 0, 5);
		chat.SortLastWordsChat(3);
		Assert.Equal(new[] { "t20", "t10", "t5" }, Channel(chat, 1));
	}

	// A chat the server sends the local player (entity call OnChat) is stored in its channel, unless
	// the server has put its sender on the player's blacklist.
	[Fact]
	public void ServerChatCallLandsInItsChannel()
	{
		GameData.Use();
		SoundManager.Instance.Init();
		ViEntityType.Register(12, PlayerClientExecer.Create);
		var m = new ViRPCExecerManager(true);
		ViRPCExecer self = null;
		m.OnSelfCreatedExecer = e => self = e;
		m.OnMessage(3, Stream(OS => { OS.Append((uint)12); OS.Append((ulong)77); }));
		var chat = Chat((Player)self.Entity);
		const ushort bannedList = 28; // ChatBannedPropertyList's place in PlayerReceiveProperty
		m.OnMessage(7, Stream(OS => { OS.Append((ulong)77); OS.Append((byte)0); OS.Append(bannedList); OS.Append((byte)ViDataArrayOperator.Add); OS.Append((ulong)6); }));
		foreach (ulong sender in new ulong[] { 5, 6 })
		{
			var said = new ChatProperty { Channel = (uint)CHAT_CHANNEL.CHAT_CHANNEL_SYSTEM, Content = "from" + sender, SendName = "b", ReceiveName = "", SenderID = sender, Level = 3, ChatTime = 9 };
			m.OnMessage(6, Stream(OS => { OS.Append((ulong)77); OS.Append((ushort)PlayerClientMethod.METHOD_48_OnChat); ChatPropertySerializer.Append(OS, said); }));
		}
		Assert.Equal(new[] { "from5" }, Channel(chat, (int)CHAT_CHANNEL.CHAT_CHANNEL_SYSTEM));
	}

	static ViIStream Stream(System.Action<ViOStream> write)
	{
		var OS = new ViOStream();
		write(OS);
		var IS = new ViIStream();
		byte[] b = OS.ToArray();
		IS.Init(b, 0, b.Length);
		return IS;
	}
}
