/*
 * Turns a RechargeRankProperty into stream values and back, one field after another, and does the
 * same for lists of them by writing a UInt32 count before the items. The list methods call the
 * single-item ones for each element, and each Read overload that takes a ref changes the caller's
 * variable only after the whole read has succeeded.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads RechargeRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class RechargeRankPropertySerializer
{
	public static void Append(ViOStream OS, RechargeRankProperty value)
	{
		OS.Append(value.FightPower);
		OS.Append(value.LastVipLevel);
		OS.Append(value.NowVipLevel);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ServantID);
	}

	/// <summary>
	/// Fields come back in exactly the order Append writes them, so the two methods must change
	/// together. At the first field that fails, it returns false and value holds a partly filled
	/// object.
	/// </summary>
	public static bool Read(ViIStream IS, out RechargeRankProperty value)
	{
		value = new RechargeRankProperty();
		if (!IS.Read(out value.FightPower)) return false;
		if (!IS.Read(out value.LastVipLevel)) return false;
		if (!IS.Read(out value.NowVipLevel)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref RechargeRankProperty value) where TStream : ViIStream
	{
		RechargeRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<RechargeRankProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<RechargeRankProperty> list)
	{
		list = new List<RechargeRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			RechargeRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<RechargeRankProperty> list) where TStream : ViIStream
	{
		List<RechargeRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
