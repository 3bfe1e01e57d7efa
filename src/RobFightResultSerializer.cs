/*
 * Writes a RobFightResult with its drop list first, through FightDropItemSerializer, then
 * FightResult, ItemCount, ItemID and ItemType. Read follows the same order and stops at the first
 * step that fails.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads RobFightResult field by field; lists as a UInt32 count, then the items.</summary>
public static class RobFightResultSerializer
{
	public static void Append(ViOStream OS, RobFightResult value)
	{
		FightDropItemSerializer.Append(OS, value.FightDropItemList);
		OS.Append(value.FightResult);
		OS.Append(value.ItemCount);
		OS.Append(value.ItemID);
		OS.Append(value.ItemType);
	}

	public static bool Read(ViIStream IS, out RobFightResult value)
	{
		value = new RobFightResult();
		// Replaces the empty list made by the RobFightResult initializer with the list
		// FightDropItemSerializer.Read returns.
		if (!FightDropItemSerializer.Read(IS, out value.FightDropItemList)) return false;
		if (!IS.Read(out value.FightResult)) return false;
		if (!IS.Read(out value.ItemCount)) return false;
		if (!IS.Read(out value.ItemID)) return false;
		if (!IS.Read(out value.ItemType)) return false;
		return true;
	}

	/// <summary>
	/// On failure the caller keeps its old RobFightResult. On success it gets a new object, not an
	/// updated one.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref RobFightResult value) where TStream : ViIStream
	{
		RobFightResult v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<RobFightResult> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<RobFightResult> list)
	{
		// Results come back in stream order; a failure partway leaves the earlier results in the
		// list.
		list = new List<RobFightResult>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			RobFightResult v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<RobFightResult> list) where TStream : ViIStream
	{
		List<RobFightResult> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
