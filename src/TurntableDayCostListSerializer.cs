/// <summary>Writes and reads the TurntableDayCostList.COUNT tiers in order, each as YuanBao then TurnTimes.</summary>
public static class TurntableDayCostListSerializer
{
	public static void Append(ViOStream OS, TurntableDayCostList value)
	{
		for (int i = 0; i < TurntableDayCostList.COUNT; ++i)
		{
			OS.Append(value[i].YuanBao);
			OS.Append(value[i].TurnTimes);
		}
	}

	public static bool Read(ViIStream IS, out TurntableDayCostList value)
	{
		value = new TurntableDayCostList();
		for (int i = 0; i < TurntableDayCostList.COUNT; ++i)
		{
			if (!IS.Read(out value[i].YuanBao))
				return false;
			if (!IS.Read(out value[i].TurnTimes))
				return false;
		}
		return true;
	}
}
