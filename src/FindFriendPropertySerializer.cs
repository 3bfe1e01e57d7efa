/*
 * Serialises FindFriendProperty, and lists of it, over ViOStream and ViIStream in the order
 * FightPower, PlayerID, PlayerLevel, PlayerName, ShowHeroID. Each Read builds a new instance and
 * stops with false at the first field the stream cannot give. In that case the ref overloads leave
 * the caller's variable untouched.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FindFriendProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FindFriendPropertySerializer
{
	public static void Append(ViOStream OS, FindFriendProperty value)
	{
		OS.Append(value.FightPower);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		// The string sits mid-record, so the stream's string encoding decides where ShowHeroID
		// starts.
		OS.Append(value.PlayerName);
		OS.Append(value.ShowHeroID);
	}

	public static bool Read(ViIStream IS, out FindFriendProperty value)
	{
		value = new FindFriendProperty();
		if (!IS.Read(out value.FightPower)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ShowHeroID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FindFriendProperty value) where TStream : ViIStream
	{
		FindFriendProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FindFriendProperty> list)
	{
		// A null list is written as count 0, the same bytes as an empty one.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FindFriendProperty> list)
	{
		list = new List<FindFriendProperty>();
		UInt32 count;
		// Without a readable count, the result is an empty list and false.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FindFriendProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FindFriendProperty> list) where TStream : ViIStream
	{
		List<FindFriendProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
