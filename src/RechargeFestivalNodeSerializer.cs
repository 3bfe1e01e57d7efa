/*
 * Field order is GetItems, ID, NeedItems, Times, and Append and Read must keep it identical or
 * every later field is misread; the list overloads reuse the single-node methods per element.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads RechargeFestivalNode field by field; lists as a UInt32 count, then the items.</summary>
public static class RechargeFestivalNodeSerializer
{
	public static void Append(ViOStream OS, RechargeFestivalNode value)
	{
		NeedItemsListSerializer.Append(OS, value.GetItems);
		OS.Append(value.ID);
		NeedItemsListSerializer.Append(OS, value.NeedItems);
		OS.Append(value.Times);
	}

	public static bool Read(ViIStream IS, out RechargeFestivalNode value)
	{
		// The value is allocated first, so on failure the caller gets a partly filled node along
		// with false.
		value = new RechargeFestivalNode();
		if (!NeedItemsListSerializer.Read(IS, out value.GetItems)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!NeedItemsListSerializer.Read(IS, out value.NeedItems)) return false;
		if (!IS.Read(out value.Times)) return false;
		return true;
	}

	/// <summary>
	/// Reads into a temporary, so the caller's value is replaced only on success.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref RechargeFestivalNode value) where TStream : ViIStream
	{
		RechargeFestivalNode v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<RechargeFestivalNode> list)
	{
		// A null list is written as count 0 and therefore reads back as an empty list, not null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<RechargeFestivalNode> list)
	{
		// Created before the count is read, so even a failed read hands back a list holding the
		// nodes read so far.
		list = new List<RechargeFestivalNode>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			RechargeFestivalNode v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<RechargeFestivalNode> list) where TStream : ViIStream
	{
		List<RechargeFestivalNode> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
