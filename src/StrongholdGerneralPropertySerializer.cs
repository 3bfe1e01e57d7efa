/*
 * Serializes ID then OutputPerHour with no tags, so the read order must mirror the write order.
 * Each Read returns false at the first failed field. The ref overloads assign only after a full
 * success, leaving the caller's value intact otherwise.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads StrongholdGerneralProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class StrongholdGerneralPropertySerializer
{
	public static void Append(ViOStream OS, StrongholdGerneralProperty value)
	{
		OS.Append(value.ID);
		OS.Append(value.OutputPerHour);
	}

	public static bool Read(ViIStream IS, out StrongholdGerneralProperty value)
	{
		value = new StrongholdGerneralProperty();
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.OutputPerHour)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref StrongholdGerneralProperty value) where TStream : ViIStream
	{
		StrongholdGerneralProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<StrongholdGerneralProperty> list)
	{
		// Null lists are written as count 0; each list element must be non-null, because Append
		// reads its fields directly.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<StrongholdGerneralProperty> list)
	{
		list = new List<StrongholdGerneralProperty>();
		UInt32 count;
		// Stops at the first failed item and returns false, with the items read so far in list.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			StrongholdGerneralProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<StrongholdGerneralProperty> list) where TStream : ViIStream
	{
		List<StrongholdGerneralProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
