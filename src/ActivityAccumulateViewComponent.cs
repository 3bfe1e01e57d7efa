/// <summary>
/// The panel of an accumulation activity (recharge or spending totals): SetData keeps the server's
/// state of the activity and the time it was sent, and the panel shows it again.
/// </summary>
public class ActivityAccumulateViewComponent : ActivityScriptManager
{
	public ulong TimeStamp { get; private set; }
	public AccumulateRewardDataProperty RewardData { get; private set; }

	public void SetData(ulong timeStamp, AccumulateRewardDataProperty rewardData)
	{
		TimeStamp = timeStamp;
		RewardData = rewardData;
		onDataUpdate();
	}
}
