using System;
using System.Collections.Generic;

/// <summary>Writes and reads a servant's mental book slots: a UInt32 count, then each slot's book ID.</summary>
public static class ServantMentalSerializer
{
	public static void Append(ViOStream OS, List<ServantMental> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			OS.Append(list[i].MentalID);
	}

	public static bool Read(ViIStream IS, out List<ServantMental> list)
	{
		list = new List<ServantMental>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ServantMental slot = new ServantMental();
			if (!IS.Read(out slot.MentalID))
				return false;
			list.Add(slot);
		}
		return true;
	}
}
