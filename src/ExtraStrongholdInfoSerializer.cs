/*
 * Moves an ExtraStrongholdInfo through the stream as PlayerID, PlayerName, PlayerLevel,
 * ShowTemplateID, ExtraRewardStartTime, ExtraRewardEndTime, in that fixed order. Reading uses the
 * same order and stops with false at the first field the stream cannot supply. Each field goes
 * through the stream's own Append and Read overload for its type.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ExtraStrongholdInfo field by field; lists as a UInt32 count, then the items.</summary>
public static class ExtraStrongholdInfoSerializer
{
	public static void Append(ViOStream OS, ExtraStrongholdInfo value)
	{
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerName);
		OS.Append(value.PlayerLevel);
		OS.Append(value.ShowTemplateID);
		OS.Append(value.ExtraRewardStartTime);
		OS.Append(value.ExtraRewardEndTime);
	}

	public static bool Read(ViIStream IS, out ExtraStrongholdInfo value)
	{
		value = new ExtraStrongholdInfo();
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.ShowTemplateID)) return false;
		if (!IS.Read(out value.ExtraRewardStartTime)) return false;
		if (!IS.Read(out value.ExtraRewardEndTime)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref ExtraStrongholdInfo value) where TStream : ViIStream
	{
		ExtraStrongholdInfo v;
		// The caller's value is left as it was unless every field was read.
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ExtraStrongholdInfo> list)
	{
		// count is taken from the list, or 0 for null, and the loop writes exactly that many items
		// after it.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ExtraStrongholdInfo> list)
	{
		list = new List<ExtraStrongholdInfo>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ExtraStrongholdInfo v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ExtraStrongholdInfo> list) where TStream : ViIStream
	{
		List<ExtraStrongholdInfo> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
