/*
 * With no fields to encode, Append writes nothing and Read returns a new object without touching
 * the stream. A list is encoded as its UInt32 count alone: a null or empty list writes 0, and
 * reading count n produces n separate empty messages.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads SwordTopRankMessage field by field; lists as a UInt32 count, then the items.</summary>
public static class SwordTopRankMessageSerializer
{
	public static void Append(ViOStream OS, SwordTopRankMessage value)
	{

	}

	public static bool Read(ViIStream IS, out SwordTopRankMessage value)
	{
		value = new SwordTopRankMessage();

		return true;
	}

	/// <summary>
	/// Never fails, since the out Read always returns true, so the caller's variable is always
	/// replaced.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref SwordTopRankMessage value) where TStream : ViIStream
	{
		SwordTopRankMessage v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<SwordTopRankMessage> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<SwordTopRankMessage> list)
	{
		list = new List<SwordTopRankMessage>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			SwordTopRankMessage v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<SwordTopRankMessage> list) where TStream : ViIStream
	{
		List<SwordTopRankMessage> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
