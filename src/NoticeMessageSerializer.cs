/*
 * Serializes NoticeMessage as NoticeID followed by Parameter1 to Parameter4 in order, and Read
 * takes them back the same way. Read returns false at the first missing field. Lists are a UInt32
 * count followed by the messages. The ref overloads update the caller's variable only after a
 * complete read.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads NoticeMessage field by field; lists as a UInt32 count, then the items.</summary>
public static class NoticeMessageSerializer
{
	public static void Append(ViOStream OS, NoticeMessage value)
	{
		OS.Append(value.NoticeID);
		OS.Append(value.Parameter1);
		OS.Append(value.Parameter2);
		OS.Append(value.Parameter3);
		OS.Append(value.Parameter4);
	}

	public static bool Read(ViIStream IS, out NoticeMessage value)
	{
		value = new NoticeMessage();
		if (!IS.Read(out value.NoticeID)) return false;
		if (!IS.Read(out value.Parameter1)) return false;
		if (!IS.Read(out value.Parameter2)) return false;
		if (!IS.Read(out value.Parameter3)) return false;
		if (!IS.Read(out value.Parameter4)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref NoticeMessage value) where TStream : ViIStream
	{
		NoticeMessage v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<NoticeMessage> list)
	{
		// A null list goes out as count 0 and comes back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<NoticeMessage> list)
	{
		list = new List<NoticeMessage>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			NoticeMessage v;
			// Reading stops at the first bad message and returns false with the earlier messages
			// kept.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<NoticeMessage> list) where TStream : ViIStream
	{
		List<NoticeMessage> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
