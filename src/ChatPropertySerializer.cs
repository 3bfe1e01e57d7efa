/*
 * Turns ChatProperty values and lists into stream data and back. Fields are matched only by their
 * position, so Read must take them in exactly the order Append writes them, and a change to one
 * needs the same change to the other. Read returns false at the first field the stream cannot
 * supply.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ChatProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class ChatPropertySerializer
{
	public static void Append(ViOStream OS, ChatProperty value)
	{
		OS.Append(value.Channel);
		OS.Append(value.ChatTime);
		OS.Append(value.Content);
		OS.Append(value.Level);
		OS.Append(value.ParameterID);
		OS.Append(value.ReceiveName);
		OS.Append(value.SendName);
		OS.Append(value.SenderID);
		OS.Append(value.SenderTemplateID);
		OS.Append(value.VIP);
	}

	public static bool Read(ViIStream IS, out ChatProperty value)
	{
		// The record exists before any field is read, so on failure the caller gets a partly
		// filled object, not null.
		value = new ChatProperty();
		if (!IS.Read(out value.Channel)) return false;
		if (!IS.Read(out value.ChatTime)) return false;
		if (!IS.Read(out value.Content)) return false;
		if (!IS.Read(out value.Level)) return false;
		if (!IS.Read(out value.ParameterID)) return false;
		if (!IS.Read(out value.ReceiveName)) return false;
		if (!IS.Read(out value.SendName)) return false;
		if (!IS.Read(out value.SenderID)) return false;
		if (!IS.Read(out value.SenderTemplateID)) return false;
		if (!IS.Read(out value.VIP)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref ChatProperty value) where TStream : ViIStream
	{
		ChatProperty v;
		// Reads into a local so that the caller's value is left untouched when reading fails.
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ChatProperty> list)
	{
		// A null list is written as count 0, so it reads back as an empty list, not null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ChatProperty> list)
	{
		list = new List<ChatProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ChatProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ChatProperty> list) where TStream : ViIStream
	{
		List<ChatProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
