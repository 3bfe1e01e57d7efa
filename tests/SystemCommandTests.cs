using System.Collections.Generic;
using Xunit;

// The local player's requests: PlayerCellInvoker and the typed commands of PlayerCommandInvoker
// write the entity call tag, the method number, the player ID and the arguments into the player's
// send stream, read back here field by field as the server reads them.
public class SystemCommandTests
{
	static Player NewPlayer()
	{
		GameData.Use();
		var p = new Player();
		p.Enable(42);
		return p;
	}

	static ViIStream Sent(Player p, ushort method)
	{
		var IS = new ViIStream();
		byte[] b = p.RPC.OS.ToArray();
		IS.Init(b, 0, b.Length);
		Assert.True(IS.Read(out ushort tag));
		Assert.True(IS.Read(out ushort m));
		Assert.True(IS.Read(out ulong id));
		Assert.Equal((60035, method, 42UL), (tag, m, id));
		return IS;
	}

	[Fact]
	public void CellRequestWritesHeaderThenArgumentsInOrder()
	{
		var p = NewPlayer();
		PlayerCellInvoker.BuyBlackShopItem(p, 7, 3);
		var IS = Sent(p, 133);
		Assert.True(IS.Read(out uint item));
		Assert.True(IS.Read(out uint count));
		Assert.Equal((7u, 3u), (item, count));
		Assert.False(IS.Read(out byte _));
	}

	// A name with several handlers goes to the first whose arguments fit; unknown names and
	// arguments no handler accepts send nothing.
	[Theory]
	[InlineData(".AddItem 9", true, 5)]
	[InlineData(".AddItem 9 4", true, 6)]
	[InlineData(".AddItem", false, 0)]
	[InlineData(".AddItem x", false, 0)]
	[InlineData(".AddItem 9 4 1", false, 0)]
	[InlineData(".NoSuchCommand 9", false, 0)]
	public void TypedCommandPicksTheHandlerWhoseArgumentsFit(string line, bool handled, int method)
	{
		var p = NewPlayer();
		PlayerCommandInvoker.Start();
		var words = new List<string>(line.Split(' '));
		string name = words[0];
		words.RemoveAt(0);
		Assert.Equal(handled, ViEntityCommandInvoker.Exec(p, name, words));
		if (!handled)
		{
			Assert.Equal(0, p.RPC.OS.Length);
			return;
		}
		var IS = Sent(p, (ushort)method);
		Assert.True(IS.Read(out uint item));
		Assert.Equal(9u, item);
		if (method == 6)
		{
			Assert.True(IS.Read(out int count));
			Assert.Equal(4, count);
		}
		Assert.False(IS.Read(out byte _));
	}
}
