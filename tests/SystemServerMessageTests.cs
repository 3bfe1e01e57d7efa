using System.Collections.Generic;
using Xunit;

// Server messages as the client reads them: the execer manager creates the local player from an
// ENTITY_CREATE_SELF message, and a property update changes Property and raises its callbacks.
public class SystemServerMessageTests
{
	const ushort YuanBaoIndex = 173; // the field's place in PlayerReceiveProperty

	static void Send(ViRPCExecerManager m, ushort funcID, System.Action<ViOStream> write)
	{
		var OS = new ViOStream();
		write(OS);
		var IS = new ViIStream();
		byte[] b = OS.ToArray();
		IS.Init(b, 0, b.Length);
		m.OnMessage(funcID, IS);
	}

	[Fact]
	public void PropertyUpdateReachesThePlayerAndItsCallbacks()
	{
		GameData.Use();
		SoundManager.Instance.Init();
		ViEntityType.Register(12, PlayerClientExecer.Create);
		var m = new ViRPCExecerManager(true);
		ViRPCExecer self = null;
		m.OnSelfCreatedExecer = e => self = e;
		Send(m, 3, OS => { OS.Append((uint)12); OS.Append((ulong)77); });
		var player = Assert.IsType<Player>(self.Entity);
		Assert.Equal(77UL, player.ID);

		var seen = new List<object>();
		var cb = new ViAsynCallback<ViReceiveDataNode, object>();
		player.Property.YuanBao.CallbackList.Attach(cb, (id, node, old) => seen.Add(old));
		uint before = player.Property.YuanBao.Value;
		Send(m, 7, OS => { OS.Append((ulong)77); OS.Append((byte)0); OS.Append(YuanBaoIndex); OS.Append((uint)500); });
		Assert.Equal(500u, player.Property.YuanBao.Value);
		Assert.Equal(new object[] { before }, seen);

		// An update for an entity the client does not hold, or for a field index past the end,
		// changes nothing.
		Send(m, 7, OS => { OS.Append((ulong)78); OS.Append((byte)0); OS.Append(YuanBaoIndex); OS.Append((uint)9); });
		Send(m, 7, OS => { OS.Append((ulong)77); OS.Append((byte)0); OS.Append((ushort)60000); OS.Append((uint)9); });
		Assert.Equal(500u, player.Property.YuanBao.Value);
		Assert.Single(seen);
	}
}
