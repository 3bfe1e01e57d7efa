/*
 * Serializes PlayerFactionInvite values, and lists of them, to a ViOStream and reads them back
 * from a ViIStream. Each list is written as a UInt32 count followed by its items. The generic
 * ref-taking readers wrap the out readers so that the caller's variable changes only when a read
 * succeeds.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads PlayerFactionInvite field by field; lists as a UInt32 count, then the items.</summary>
public static class PlayerFactionInviteSerializer
{
	public static void Append(ViOStream OS, PlayerFactionInvite value)
	{

	}

	public static bool Read(ViIStream IS, out PlayerFactionInvite value)
	{
		value = new PlayerFactionInvite();

		return true;
	}

	public static bool Read<TStream>(TStream IS, ref PlayerFactionInvite value) where TStream : ViIStream
	{
		PlayerFactionInvite v;
		if (!Read(IS, out v))
			return false;
		// Assigned only after a successful read, so a failed read leaves the caller's value as it
		// was.
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<PlayerFactionInvite> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<PlayerFactionInvite> list)
	{
		list = new List<PlayerFactionInvite>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			PlayerFactionInvite v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<PlayerFactionInvite> list) where TStream : ViIStream
	{
		List<PlayerFactionInvite> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
