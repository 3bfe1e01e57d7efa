/// <summary>Writes and reads the 4 elements of a FactionTechPropertyList in order.</summary>
public static class FactionTechPropertyListSerializer
{
	/// <summary>
	/// Writes the four records in a fixed order with no count, so Read must take exactly four back
	/// in the same order.
	/// </summary>
	public static void Append(ViOStream OS, FactionTechPropertyList value)
	{
		FactionTechPropertySerializer.Append(OS, value.Element0);
		FactionTechPropertySerializer.Append(OS, value.Element1);
		FactionTechPropertySerializer.Append(OS, value.Element2);
		FactionTechPropertySerializer.Append(OS, value.Element3);
	}

	public static bool Read(ViIStream IS, out FactionTechPropertyList value)
	{
		// The default elements of the fresh list are replaced one by one; on false, the elements
		// after the failing one keep their defaults.
		value = new FactionTechPropertyList();
		if (!FactionTechPropertySerializer.Read(IS, out value.Element0)) return false;
		if (!FactionTechPropertySerializer.Read(IS, out value.Element1)) return false;
		if (!FactionTechPropertySerializer.Read(IS, out value.Element2)) return false;
		if (!FactionTechPropertySerializer.Read(IS, out value.Element3)) return false;
		return true;
	}
}
