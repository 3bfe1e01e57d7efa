/*
 * Writes a RechargeShopProperty as EndTime then StartTime and reads the two back in that order.
 * Lists go out as a UInt32 count followed by each item, written through the single-item methods.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads RechargeShopProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class RechargeShopPropertySerializer
{
	public static void Append(ViOStream OS, RechargeShopProperty value)
	{
		OS.Append(value.EndTime);
		OS.Append(value.StartTime);
	}

	public static bool Read(ViIStream IS, out RechargeShopProperty value)
	{
		value = new RechargeShopProperty();
		if (!IS.Read(out value.EndTime)) return false;
		if (!IS.Read(out value.StartTime)) return false;
		return true;
	}

	/// <summary>
	/// Reads into a temporary first, so on failure the caller keeps its existing object rather than
	/// a half-read one.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref RechargeShopProperty value) where TStream : ViIStream
	{
		RechargeShopProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<RechargeShopProperty> list)
	{
		// A null list is written as count 0, so it reads back as an empty list, never as null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<RechargeShopProperty> list)
	{
		list = new List<RechargeShopProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			RechargeShopProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<RechargeShopProperty> list) where TStream : ViIStream
	{
		List<RechargeShopProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
