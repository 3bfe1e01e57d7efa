using System.Collections.Generic;
using Xunit;

// Buffs on characters (BuffManager): one entry per owner and buff, restarted in place, ended one by one or all of an owner's.
public class BuffTests
{
	[Fact]
	public void RestartedBuffStaysOneEntryAndEveryStartIsReported()
	{
		var buffs = BuffManager.Instance;
		buffs.Reset();
		var started = new List<(ulong, uint)>();
		int changed = 0;
		buffs.SetEventStart((id, tpl) => started.Add((id, tpl)));
		buffs.SetEventCallBack(() => changed++);
		buffs.StartBuff(7, 1, 300);
		buffs.StartBuff(7, 1, 301);
		var list = new List<BufferData>();
		buffs.GetItemList(7, ref list);
		Assert.Single(list);
		Assert.Equal(new[] { (7ul, 300u), (7ul, 301u) }, started);
		Assert.Equal(2, changed);
		Assert.True(buffs.IsHaveBuff(7, 300));   // the entry keeps its first template
		Assert.False(buffs.IsHaveBuff(8, 300));
		buffs.Reset();
	}

	[Fact]
	public void EndingRemovesOneBuffOrAllOfAnOwner()
	{
		var buffs = BuffManager.Instance;
		buffs.Reset();
		buffs.StartBuff(7, 1, 300);
		buffs.StartBuff(7, 2, 301);
		buffs.StartBuff(7, 3, 302);
		buffs.StartBuff(8, 1, 300);
		buffs.EndBuff(7, 2);
		Assert.False(buffs.IsHaveBuff(7, 301));
		Assert.True(buffs.IsHaveBuff(7, 302));
		buffs.EndBuff(7);
		Assert.Equal(1, buffs.Count);
		Assert.True(buffs.IsHaveBuff(8, 300));
		buffs.Reset();
	}
}

// Health-bar records of the units (HPManager): one per unit, value changes reported, unknown units ignored.
public class HpRecordTests
{
	[Fact]
	public void HealthRecordIsKeptPerUnitAndReportsValueChanges()
	{
		var hp = HPManager.Instance;
		hp.Clear();
		var changes = new List<(ulong, int)>();
		hp.OnValueChanged = (id, v) => changes.Add((id, v));
		hp.CreateHP(7, 500, HPStyleEnum.Boss, "Ogre", "King");
		hp.CreateHP(7, 600, HPStyleEnum.Elite, "Ogre", "King"); // updates in place
		HPData rec = null;
		Assert.True(hp.GetItem(7, ref rec));
		Assert.Equal(1, hp.Count);
		Assert.Equal((600, HPStyleEnum.Elite), (rec.MaxValue, rec.HPStyle));
		hp.SetValue(7, 250);
		hp.SetValue(9, 10); // no such unit
		Assert.Equal(new[] { (7ul, 250) }, changes);
		Assert.Equal(250, rec.CurrValue);
		hp.Remove(7);
		Assert.False(hp.GetItem(7, ref rec));
		hp.OnValueChanged = null;
	}
}
