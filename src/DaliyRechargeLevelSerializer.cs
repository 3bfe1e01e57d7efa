/*
 * Serialises DaliyRechargeLevel as NeedRMBMin followed by RewardItemsList, the list going through
 * RewardItemsListSerializer. Read expects the same two parts in that order and returns false if
 * either one is short.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads DaliyRechargeLevel field by field; lists as a UInt32 count, then the items.</summary>
public static class DaliyRechargeLevelSerializer
{
	public static void Append(ViOStream OS, DaliyRechargeLevel value)
	{
		OS.Append(value.NeedRMBMin);
		RewardItemsListSerializer.Append(OS, value.RewardItemsList);
	}

	public static bool Read(ViIStream IS, out DaliyRechargeLevel value)
	{
		// Constructed before reading, so a failure leaves value non-null, with NeedRMBMin set if
		// it was read.
		value = new DaliyRechargeLevel();
		if (!IS.Read(out value.NeedRMBMin)) return false;
		if (!RewardItemsListSerializer.Read(IS, out value.RewardItemsList)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref DaliyRechargeLevel value) where TStream : ViIStream
	{
		DaliyRechargeLevel v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<DaliyRechargeLevel> list)
	{
		int count = list == null ? 0 : list.Count;
		// The level count comes before the levels, and each level carries its own nested reward
		// data.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<DaliyRechargeLevel> list)
	{
		list = new List<DaliyRechargeLevel>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			DaliyRechargeLevel v;
			// The first unreadable level ends the read; levels read before it remain in list.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<DaliyRechargeLevel> list) where TStream : ViIStream
	{
		List<DaliyRechargeLevel> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
