/// <summary>
/// Helpers for the martial meet (WuDao) stage tiers.
/// </summary>
public static class WuDaoStage_Extend
{
	// Tier rewards are taken in order, so a tier's reward is received once the count of received
	// tier rewards reaches the tier's ID.
	public static bool HasReceived(WuDaoFightStruct stage)
	{
		if (stage == null || Player.LocalPlayer == null)
		{
			return false;
		}
		return Player.LocalPlayer.Property.WudaoRewardReceiveCount.Value >= stage.ID;
	}
}
