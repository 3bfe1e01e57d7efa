/*
 * Encodes turntable settings as CostYuanBao, then the nested DayCostList, then seven plain fields
 * through TurnScore, all untagged in one fixed order that Read must mirror. Read returns false at
 * the first failed field. The ref overloads read into a local and assign only on success, so a
 * failed read leaves the caller's value unchanged.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads TurntableDataProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class TurntableDataPropertySerializer
{
	public static void Append(ViOStream OS, TurntableDataProperty value)
	{
		OS.Append(value.CostYuanBao);
		// DayCostList is encoded by TurntableDayCostListSerializer between CostYuanBao and
		// DropGroupID, so changing its layout shifts every later field.
		TurntableDayCostListSerializer.Append(OS, value.DayCostList);
		OS.Append(value.DropGroupID);
		OS.Append(value.PrizeEndTime);
		OS.Append(value.RankEndTime);
		OS.Append(value.RankRewardType);
		OS.Append(value.StartTime);
		OS.Append(value.TurnPrice);
		OS.Append(value.TurnScore);
	}

	public static bool Read(ViIStream IS, out TurntableDataProperty value)
	{
		value = new TurntableDataProperty();
		if (!IS.Read(out value.CostYuanBao)) return false;
		// The out argument replaces the list created by the field initializer, so after this call
		// DayCostList is whatever the nested Read assigned.
		if (!TurntableDayCostListSerializer.Read(IS, out value.DayCostList)) return false;
		if (!IS.Read(out value.DropGroupID)) return false;
		if (!IS.Read(out value.PrizeEndTime)) return false;
		if (!IS.Read(out value.RankEndTime)) return false;
		if (!IS.Read(out value.RankRewardType)) return false;
		if (!IS.Read(out value.StartTime)) return false;
		if (!IS.Read(out value.TurnPrice)) return false;
		if (!IS.Read(out value.TurnScore)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref TurntableDataProperty value) where TStream : ViIStream
	{
		TurntableDataProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<TurntableDataProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<TurntableDataProperty> list)
	{
		list = new List<TurntableDataProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			TurntableDataProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<TurntableDataProperty> list) where TStream : ViIStream
	{
		List<TurntableDataProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
