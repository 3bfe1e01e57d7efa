/// <summary>Writes and reads the TurntableDayCostList.Count tiers in order, each as YuanBao then TurnTimes.</summary>
public static class TurntableDayCostListSerializer
{
	/// <summary>
	/// No count goes on the stream, so the reader must use the same fixed
	/// TurntableDayCostList.Count.
	/// </summary>
	public static void Append(ViOStream OS, TurntableDayCostList value)
	{
		for (int i = 0; i < TurntableDayCostList.Count; ++i)
		{
			OS.Append(value[i].YuanBao);
			OS.Append(value[i].TurnTimes);
		}
	}

	public static bool Read(ViIStream IS, out TurntableDayCostList value)
	{
		value = new TurntableDayCostList();
		for (int i = 0; i < TurntableDayCostList.Count; ++i)
		{
			// A fresh node for each tier, so no two slots share one object.
			TurntableDayCostNode node = new TurntableDayCostNode();
			// On a short stream this returns false, and value keeps only the tiers read before it.
			if (!IS.Read(out node.YuanBao) || !IS.Read(out node.TurnTimes))
				return false;
			value[i] = node;
		}
		return true;
	}
}
