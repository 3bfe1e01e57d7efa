/*
 * Binary serializer for the ActionHeaderProperty struct. It writes the eleven fields in
 * alphabetical name order, from AccumulateType to TimeType, through the Int32, UInt32 and string
 * overloads of the stream calls. Read must keep exactly the same order and types. With a
 * sequential stream, any mismatch makes every later field read the wrong bytes.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ActionHeaderProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class ActionHeaderPropertySerializer
{
	public static void Append(ViOStream OS, ActionHeaderProperty value)
	{
		OS.Append(value.AccumulateType);
		OS.Append(value.ActionType);
		OS.Append(value.CalcType);
		OS.Append(value.EndTime);
		OS.Append(value.ID);
		OS.Append(value.Index);
		OS.Append(value.Name);
		OS.Append(value.Note);
		OS.Append(value.StartTime);
		OS.Append(value.State);
		OS.Append(value.TimeType);
	}

	public static bool Read(ViIStream IS, out ActionHeaderProperty value)
	{
		// Starts from a zeroed struct, so fields not yet read when a failure occurs keep their
		// defaults: zero, or null for strings.
		value = new ActionHeaderProperty();
		if (!IS.Read(out value.AccumulateType)) return false;
		if (!IS.Read(out value.ActionType)) return false;
		if (!IS.Read(out value.CalcType)) return false;
		if (!IS.Read(out value.EndTime)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.Index)) return false;
		if (!IS.Read(out value.Name)) return false;
		if (!IS.Read(out value.Note)) return false;
		if (!IS.Read(out value.StartTime)) return false;
		if (!IS.Read(out value.State)) return false;
		if (!IS.Read(out value.TimeType)) return false;
		return true;
	}

	/// <summary>
	/// Because the type is a struct, the caller gets a copy on success and keeps its old value on
	/// failure.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref ActionHeaderProperty value) where TStream : ViIStream
	{
		ActionHeaderProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ActionHeaderProperty> list)
	{
		// Null writes count 0, which reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ActionHeaderProperty> list)
	{
		// Items are copied into the list by value; if an item fails, false is returned and the
		// earlier items are kept.
		list = new List<ActionHeaderProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ActionHeaderProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ActionHeaderProperty> list) where TStream : ViIStream
	{
		List<ActionHeaderProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
