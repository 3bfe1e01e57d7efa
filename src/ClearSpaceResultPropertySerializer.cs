/*
 * Serialises ClearSpaceResultProperty by first writing its two nested lists through their own
 * serializers, then its scalar fields. Read consumes them in the same order and stops with false
 * at the first failure. Each nested list carries its own count, so a record's data holds counts at
 * more than one level.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ClearSpaceResultProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class ClearSpaceResultPropertySerializer
{
	public static void Append(ViOStream OS, ClearSpaceResultProperty value)
	{
		BattleDropPropertySerializer.Append(OS, value.BattleDropPropertyList);
		UInt32PropertySerializer.Append(OS, value.CompleteConditonList);
		OS.Append(value.Flag);
		OS.Append(value.PlayerExp);
		OS.Append(value.RewaredMoney);
		OS.Append(value.RewaredZhenqi);
		OS.Append(value.ServantExp);
		OS.Append(value.SpaceID);
		OS.Append(value.Star);
	}

	public static bool Read(ViIStream IS, out ClearSpaceResultProperty value)
	{
		value = new ClearSpaceResultProperty();
		// The out arguments replace the empty lists made by the constructor with freshly read
		// ones.
		if (!BattleDropPropertySerializer.Read(IS, out value.BattleDropPropertyList)) return false;
		if (!UInt32PropertySerializer.Read(IS, out value.CompleteConditonList)) return false;
		if (!IS.Read(out value.Flag)) return false;
		if (!IS.Read(out value.PlayerExp)) return false;
		if (!IS.Read(out value.RewaredMoney)) return false;
		if (!IS.Read(out value.RewaredZhenqi)) return false;
		if (!IS.Read(out value.ServantExp)) return false;
		if (!IS.Read(out value.SpaceID)) return false;
		if (!IS.Read(out value.Star)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref ClearSpaceResultProperty value) where TStream : ViIStream
	{
		ClearSpaceResultProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ClearSpaceResultProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		// The count is written before the items and must equal the number of Append calls that
		// follow it.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ClearSpaceResultProperty> list)
	{
		list = new List<ClearSpaceResultProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ClearSpaceResultProperty v;
			// A failed item ends the read; the out list keeps the items read before it.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ClearSpaceResultProperty> list) where TStream : ViIStream
	{
		List<ClearSpaceResultProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
