/*
 * Serialises CraftBattleResult with its six scalar fields first and TreasureItemsList last, the
 * list being written through RewardItemsSerializer as its own count and items. Read mirrors this
 * order and fails at the first field or list item the stream cannot supply.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads CraftBattleResult field by field; lists as a UInt32 count, then the items.</summary>
public static class CraftBattleResultSerializer
{
	public static void Append(ViOStream OS, CraftBattleResult value)
	{
		OS.Append(value.ShowConditionID);
		OS.Append(value.ServantRewardStar);
		OS.Append(value.RewardScore);
		OS.Append(value.DefaultRewardStar);
		OS.Append(value.ConditonRewardStar);
		OS.Append(value.FightResult);
		RewardItemsSerializer.Append(OS, value.TreasureItemsList);
	}

	public static bool Read(ViIStream IS, out CraftBattleResult value)
	{
		value = new CraftBattleResult();
		if (!IS.Read(out value.ShowConditionID)) return false;
		if (!IS.Read(out value.ServantRewardStar)) return false;
		if (!IS.Read(out value.RewardScore)) return false;
		if (!IS.Read(out value.DefaultRewardStar)) return false;
		if (!IS.Read(out value.ConditonRewardStar)) return false;
		if (!IS.Read(out value.FightResult)) return false;
		// Replaces the empty list made by the constructor; on failure the list holds the items
		// read before the failure.
		if (!RewardItemsSerializer.Read(IS, out value.TreasureItemsList)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref CraftBattleResult value) where TStream : ViIStream
	{
		CraftBattleResult v;
		// Only a fully read result is copied to value.
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<CraftBattleResult> list)
	{
		int count = list == null ? 0 : list.Count;
		// Each result carries its own nested reward count, so this outer count counts results, not
		// rewards.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<CraftBattleResult> list)
	{
		list = new List<CraftBattleResult>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			CraftBattleResult v;
			// A failure here also covers a short nested reward list inside that result.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<CraftBattleResult> list) where TStream : ViIStream
	{
		List<CraftBattleResult> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
