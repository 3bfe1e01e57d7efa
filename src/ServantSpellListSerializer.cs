/// <summary>Writes and reads the ServantSpellList.Count slots of a ServantSpellList in order.</summary>
public static class ServantSpellListSerializer
{
	public static void Append(ViOStream OS, ServantSpellList value)
	{
		for (int i = 0; i < ServantSpellList.Count; ++i)
			OS.Append(value[i]);
	}

	public static bool Read(ViIStream IS, out ServantSpellList value)
	{
		value = new ServantSpellList();
		for (int i = 0; i < ServantSpellList.Count; ++i)
		{
			int item;
			if (!IS.Read(out item))
				return false;
			value[i] = item;
		}
		return true;
	}
}
