/// <summary>Writes and reads the NeedItemsList.COUNT slots of a NeedItemsList in order.</summary>
public static class NeedItemsListSerializer
{
	public static void Append(ViOStream OS, NeedItemsList value)
	{
		for (int i = 0; i < NeedItemsList.COUNT; ++i)
			RewardItemsSerializer.Append(OS, value[i]);
	}

	public static bool Read(ViIStream IS, out NeedItemsList value)
	{
		value = new NeedItemsList();
		for (int i = 0; i < NeedItemsList.COUNT; ++i)
		{
			RewardItems item;
			if (!RewardItemsSerializer.Read(IS, out item))
				return false;
			value[i] = item;
		}
		return true;
	}
}
