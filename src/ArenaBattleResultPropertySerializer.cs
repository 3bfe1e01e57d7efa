/*
 * Binary serializer for ArenaBattleResultProperty. The two lists come first, each as a UInt32
 * count and its items through its own serializer. Five Int32 fields follow, from FromBestRank to
 * ToRank. Read mirrors that order and stops at the first failure.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ArenaBattleResultProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class ArenaBattleResultPropertySerializer
{
	public static void Append(ViOStream OS, ArenaBattleResultProperty value)
	{
		// Lists go before the scalar fields, so a reader must consume both full lists before it
		// reaches FromBestRank.
		ArenaExtraMessgeSerializer.Append(OS, value.ArenaExtraMessgeList);
		FightDropItemSerializer.Append(OS, value.FightDropItemList);
		OS.Append(value.FromBestRank);
		OS.Append(value.FromRank);
		OS.Append(value.Ret);
		OS.Append(value.RewardMoney);
		OS.Append(value.ToRank);
	}

	public static bool Read(ViIStream IS, out ArenaBattleResultProperty value)
	{
		// A new instance is assigned first; on failure it stays partly filled while false is
		// returned.
		value = new ArenaBattleResultProperty();
		if (!ArenaExtraMessgeSerializer.Read(IS, out value.ArenaExtraMessgeList)) return false;
		if (!FightDropItemSerializer.Read(IS, out value.FightDropItemList)) return false;
		if (!IS.Read(out value.FromBestRank)) return false;
		if (!IS.Read(out value.FromRank)) return false;
		if (!IS.Read(out value.Ret)) return false;
		if (!IS.Read(out value.RewardMoney)) return false;
		if (!IS.Read(out value.ToRank)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref ArenaBattleResultProperty value) where TStream : ViIStream
	{
		// The caller's value changes only on success.
		ArenaBattleResultProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ArenaBattleResultProperty> list)
	{
		// A null list is written as count 0 and read back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ArenaBattleResultProperty> list)
	{
		// A failed item returns false and keeps the items read before it.
		list = new List<ArenaBattleResultProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ArenaBattleResultProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ArenaBattleResultProperty> list) where TStream : ViIStream
	{
		List<ArenaBattleResultProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
