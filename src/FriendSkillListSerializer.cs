/*
 * Serialises FriendSkillList, which has no fields: Append writes no bytes, and Read takes none and
 * always succeeds. A list is therefore just its UInt32 count, and reading it returns that many new
 * empty instances.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FriendSkillList field by field; lists as a UInt32 count, then the items.</summary>
public static class FriendSkillListSerializer
{
	public static void Append(ViOStream OS, FriendSkillList value)
	{

	}

	public static bool Read(ViIStream IS, out FriendSkillList value)
	{
		// No stream access follows, so this overload cannot fail.
		value = new FriendSkillList();

		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FriendSkillList value) where TStream : ViIStream
	{
		FriendSkillList v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FriendSkillList> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FriendSkillList> list)
	{
		list = new List<FriendSkillList>();
		UInt32 count;
		// Only the count read can fail here; each item read always returns true.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FriendSkillList v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FriendSkillList> list) where TStream : ViIStream
	{
		List<FriendSkillList> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
