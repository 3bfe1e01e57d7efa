/*
 * The message has no fields, so Append writes nothing, and Read consumes nothing and always
 * succeeds with a new instance. Only the list forms touch the stream. For example, a list of 3 is
 * written as just the count 3, and reading that count back yields 3 fresh objects.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads StrongholdSimpleMessage field by field; lists as a UInt32 count, then the items.</summary>
public static class StrongholdSimpleMessageSerializer
{
	public static void Append(ViOStream OS, StrongholdSimpleMessage value)
	{

	}

	public static bool Read(ViIStream IS, out StrongholdSimpleMessage value)
	{
		value = new StrongholdSimpleMessage();

		return true;
	}

	public static bool Read<TStream>(TStream IS, ref StrongholdSimpleMessage value) where TStream : ViIStream
	{
		StrongholdSimpleMessage v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<StrongholdSimpleMessage> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<StrongholdSimpleMessage> list)
	{
		// Only a failed count read makes this return false, since each item read always succeeds.
		list = new List<StrongholdSimpleMessage>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			StrongholdSimpleMessage v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<StrongholdSimpleMessage> list) where TStream : ViIStream
	{
		List<StrongholdSimpleMessage> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
