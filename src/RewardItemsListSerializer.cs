/// <summary>Writes and reads the RewardItemsList.COUNT slots of a RewardItemsList in order.</summary>
public static class RewardItemsListSerializer
{
	public static void Append(ViOStream OS, RewardItemsList value)
	{
		for (int i = 0; i < RewardItemsList.COUNT; ++i)
			RewardItemsSerializer.Append(OS, value[i]);
	}

	public static bool Read(ViIStream IS, out RewardItemsList value)
	{
		value = new RewardItemsList();
		for (int i = 0; i < RewardItemsList.COUNT; ++i)
		{
			RewardItems item;
			if (!RewardItemsSerializer.Read(IS, out item))
				return false;
			value[i] = item;
		}
		return true;
	}
}
