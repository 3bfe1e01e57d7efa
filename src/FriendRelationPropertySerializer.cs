/*
 * Writes FriendRelationProperty's ten fields in the order shown in Append and reads them back in
 * that order; lists go as a count followed by the records. Because the type is a struct, the out
 * Read fills a local value that the caller receives whole. The ref overloads overwrite the
 * caller's value only after a complete read.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FriendRelationProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FriendRelationPropertySerializer
{
	public static void Append(ViOStream OS, FriendRelationProperty value)
	{
		OS.Append(value.FightPower);
		// LastLoginTime is Int64 and PlayerID is UInt64; swapping them in only one of the two
		// methods would misread both.
		OS.Append(value.LastLoginTime);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.RenQi);
		OS.Append(value.ServantTemplateID);
		OS.Append(value.TiliReceiveState);
		OS.Append(value.TiliSendState);
		OS.Append(value.VipLevel);
	}

	public static bool Read(ViIStream IS, out FriendRelationProperty value)
	{
		// Starting from new() gives zeroed numbers and a null PlayerName before any field is read.
		value = new FriendRelationProperty();
		if (!IS.Read(out value.FightPower)) return false;
		if (!IS.Read(out value.LastLoginTime)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.RenQi)) return false;
		if (!IS.Read(out value.ServantTemplateID)) return false;
		if (!IS.Read(out value.TiliReceiveState)) return false;
		if (!IS.Read(out value.TiliSendState)) return false;
		if (!IS.Read(out value.VipLevel)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FriendRelationProperty value) where TStream : ViIStream
	{
		FriendRelationProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FriendRelationProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FriendRelationProperty> list)
	{
		list = new List<FriendRelationProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FriendRelationProperty v;
			if (!Read(IS, out v))
				return false;
			// Add stores a copy of the struct v, so later changes to v would not reach the list.
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FriendRelationProperty> list) where TStream : ViIStream
	{
		List<FriendRelationProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
