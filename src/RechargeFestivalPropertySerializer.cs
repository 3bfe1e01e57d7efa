/*
 * Serializes RechargeFestivalProperty to a ViOStream and back, delegating the nested exchange node
 * list to RechargeFestivalNodeSerializer so the nodes sit inline between Banner and ID. The order
 * is Banner, ExchangeNodeList, ID, Icon, IconNote, Picture, StartEnd, StartTime, and both
 * directions must match it.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads RechargeFestivalProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class RechargeFestivalPropertySerializer
{
	public static void Append(ViOStream OS, RechargeFestivalProperty value)
	{
		OS.Append(value.Banner);
		// Writes the node count, then each node's fields inline; a null list becomes count 0.
		RechargeFestivalNodeSerializer.Append(OS, value.ExchangeNodeList);
		OS.Append(value.ID);
		OS.Append(value.Icon);
		OS.Append(value.IconNote);
		OS.Append(value.Picture);
		OS.Append(value.StartEnd);
		OS.Append(value.StartTime);
	}

	public static bool Read(ViIStream IS, out RechargeFestivalProperty value)
	{
		// Allocated first, so a failed read returns false with the fields read so far already set.
		value = new RechargeFestivalProperty();
		if (!IS.Read(out value.Banner)) return false;
		if (!RechargeFestivalNodeSerializer.Read(IS, out value.ExchangeNodeList)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.Icon)) return false;
		if (!IS.Read(out value.IconNote)) return false;
		if (!IS.Read(out value.Picture)) return false;
		if (!IS.Read(out value.StartEnd)) return false;
		if (!IS.Read(out value.StartTime)) return false;
		return true;
	}

	/// <summary>
	/// The caller's value changes only if the whole read succeeds.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref RechargeFestivalProperty value) where TStream : ViIStream
	{
		RechargeFestivalProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<RechargeFestivalProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<RechargeFestivalProperty> list)
	{
		// The list exists before the count is read; with count 3 and a failure on the second item,
		// it returns false holding one property.
		list = new List<RechargeFestivalProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			RechargeFestivalProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<RechargeFestivalProperty> list) where TStream : ViIStream
	{
		List<RechargeFestivalProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
