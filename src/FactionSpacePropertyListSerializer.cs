/// <summary>Writes and reads the 3 elements of a FactionSpacePropertyList in order.</summary>
public static class FactionSpacePropertyListSerializer
{
	/// <summary>
	/// Writes the three records back to back with no count, so the reader must already know there
	/// are exactly three.
	/// </summary>
	public static void Append(ViOStream OS, FactionSpacePropertyList value)
	{
		FactionSpacePropertySerializer.Append(OS, value.Element0);
		FactionSpacePropertySerializer.Append(OS, value.Element1);
		FactionSpacePropertySerializer.Append(OS, value.Element2);
	}

	public static bool Read(ViIStream IS, out FactionSpacePropertyList value)
	{
		// A new list is created first; on false, the elements not yet reached keep their default
		// records.
		value = new FactionSpacePropertyList();
		if (!FactionSpacePropertySerializer.Read(IS, out value.Element0)) return false;
		if (!FactionSpacePropertySerializer.Read(IS, out value.Element1)) return false;
		if (!FactionSpacePropertySerializer.Read(IS, out value.Element2)) return false;
		return true;
	}
}
