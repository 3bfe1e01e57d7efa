/*
 * Writes PlayerName and then ServantID and reads them back in that order; reordering one side only
 * would misread every later value.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads WulinMasterMessage field by field; lists as a UInt32 count, then the items.</summary>
public static class WulinMasterMessageSerializer
{
	public static void Append(ViOStream OS, WulinMasterMessage value)
	{
		OS.Append(value.PlayerName);
		OS.Append(value.ServantID);
	}

	public static bool Read(ViIStream IS, out WulinMasterMessage value)
	{
		// Built before reading, so on failure value holds whatever fields were read.
		value = new WulinMasterMessage();
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref WulinMasterMessage value) where TStream : ViIStream
	{
		WulinMasterMessage v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<WulinMasterMessage> list)
	{
		// A null list and an empty list both go out as count 0.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<WulinMasterMessage> list)
	{
		list = new List<WulinMasterMessage>();
		UInt32 count;
		// Fails when the count is missing or any record is cut short; the list then keeps the
		// records read so far.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			WulinMasterMessage v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<WulinMasterMessage> list) where TStream : ViIStream
	{
		List<WulinMasterMessage> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
