/// <summary>Writes and reads the ReceiveDataSkillCDList.Count slots of a SkillCDList in order.</summary>
public static class SkillCDListSerializer
{
	public static void Append(ViOStream OS, SkillCDList value)
	{
		for (int i = 0; i < ReceiveDataSkillCDList.Count; ++i)
			OS.Append(value[i]);
	}

	public static bool Read(ViIStream IS, out SkillCDList value)
	{
		value = new SkillCDList();
		for (int i = 0; i < ReceiveDataSkillCDList.Count; ++i)
		{
			int item;
			if (!IS.Read(out item))
				return false;
			value[i] = item;
		}
		return true;
	}
}
