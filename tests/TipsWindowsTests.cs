using Xunit;

// The fight-power tips' other entries from the start (GameData.PlayFromFightPowerTips): each opens a window that raises
// a team's power, showing the player file through the shipped rows.
public class TipsWindowsTests
{
	const string Tips = "tap P_UIFormationWnd/Anchors/AnchorCenter/FightPowerTips/CenterEnterGrid/";

	// The honor entry opens the designation window on the record's designation (none yet) and the next, with the honor
	// points the next one needs; the Growth tab lists the record's completed task, whose claim leaves the list as received
	// and shows its reward (its TaskStruct row's) in the reward window.
	[Fact]
	public void FightPowerTipsOpenTheHonorWindow()
	{
		const string Tasks = "P_UIHonorWnd/Anchors/AnchorCenter/TaskPanel/";
		string printed = GameData.PlayFromFightPowerTips(Tips + "8/Root/Icon", "wait 30", "tap " + Tasks + "tabContainerComponent/TabGrid/Tab2", "wait 5",
			"show", "tap " + Tasks + "DragPanel/gc/Template_0/RewardBtn", "wait 20", "show");
		Assert.Contains("NameLabel \"Squire\"", printed);
		Assert.Contains("SliderLabel \"0/100\"", printed);
		Assert.Contains("TaskDescLabel \"Gather two heroes\"", printed);
		Assert.Contains("GameServer: PlayerCellInvoker.PlayerReceiveTaskReward(111) arg0=201", printed);
		string screen = printed.Substring(printed.LastIndexOf("UI Root", System.StringComparison.Ordinal));
		Assert.DoesNotContain("TaskDescLabel \"Gather two heroes\"", screen);
		Assert.Contains("ItemNameLabel \"[ffffff]Gold[-]\"", screen.Substring(screen.IndexOf("P_UIRewardShowView", System.StringComparison.Ordinal)));
		Assert.Contains("ItemCountLabel \"1000\"", screen);
	}
}
