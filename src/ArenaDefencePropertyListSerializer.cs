/// <summary>Writes and reads the 3 elements of a ArenaDefencePropertyList in order.</summary>
public static class ArenaDefencePropertyListSerializer
{
	/// <summary>
	/// Writes the three elements back to back with no count, so the reader must expect exactly
	/// three.
	/// </summary>
	public static void Append(ViOStream OS, ArenaDefencePropertyList value)
	{
		ArenaDefencePropertySerializer.Append(OS, value.Element0);
		ArenaDefencePropertySerializer.Append(OS, value.Element1);
		ArenaDefencePropertySerializer.Append(OS, value.Element2);
	}

	/// <summary>
	/// Each read replaces the element the constructor created; on failure, the later elements keep
	/// their defaults and false is returned.
	/// </summary>
	public static bool Read(ViIStream IS, out ArenaDefencePropertyList value)
	{
		value = new ArenaDefencePropertyList();
		if (!ArenaDefencePropertySerializer.Read(IS, out value.Element0)) return false;
		if (!ArenaDefencePropertySerializer.Read(IS, out value.Element1)) return false;
		if (!ArenaDefencePropertySerializer.Read(IS, out value.Element2)) return false;
		return true;
	}
}
