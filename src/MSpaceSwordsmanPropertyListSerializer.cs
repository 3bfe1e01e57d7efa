/// <summary>Writes and reads the 3 elements of a MSpaceSwordsmanPropertyList in order.</summary>
public static class MSpaceSwordsmanPropertyListSerializer
{
	/// <summary>
	/// Writes exactly three elements in index order with no count in front, so the reader must
	/// expect exactly three.
	/// </summary>
	public static void Append(ViOStream OS, MSpaceSwordsmanPropertyList value)
	{
		MSpaceSwordsmanPropertySerializer.Append(OS, value.Element0);
		MSpaceSwordsmanPropertySerializer.Append(OS, value.Element1);
		MSpaceSwordsmanPropertySerializer.Append(OS, value.Element2);
	}

	/// <summary>
	/// Returns false at the first element that fails. Elements after it keep the defaults from the
	/// list's constructor.
	/// </summary>
	public static bool Read(ViIStream IS, out MSpaceSwordsmanPropertyList value)
	{
		value = new MSpaceSwordsmanPropertyList();
		if (!MSpaceSwordsmanPropertySerializer.Read(IS, out value.Element0)) return false;
		if (!MSpaceSwordsmanPropertySerializer.Read(IS, out value.Element1)) return false;
		if (!MSpaceSwordsmanPropertySerializer.Read(IS, out value.Element2)) return false;
		return true;
	}
}
