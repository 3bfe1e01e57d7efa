using Xunit;

// The draw group's windows from the start (a guest login to the main city, as StartTests plays it; seven days →
// a target's go → the draw cards).
public class DrawTests
{
	const string Card = "P_DrawCardNew/Anchors/BG/UIPanel/gc/item1/Buttons/";

	static string Play(params string[] steps) { return GameData.PlayFromMainCity(steps); }

	static string[] ToDrawCards(params string[] steps)
	{
		var all = new System.Collections.Generic.List<string> { "tap P_UIMain/Anchors/AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10",
			"tap P_SevenDaysActivityWnd/RightComp/SevenTargetComp/PanelOptimise/gc/Template0/BtnGet", "wait 20" };
		all.AddRange(steps);
		return all.ToArray();
	}

	// The hero draw's one card: the stand-in answers with the lottery's drop-pool row (the Archer, already owned), the
	// reward window reveals it and opens the hero window; closed, the reward window offers the next draw at the
	// lottery's price. The ten draw costs more ingots than the player has: the gold tip tells how many are missing.
	[Fact]
	public void AHeroDrawOpensTheRewardAndHeroWindowsAndTenDrawsShortOfIngotsOpenTheGoldTip()
	{
		string printed = Play(ToDrawCards("tap " + Card + "OnceBtn", "waitfor P_UIFaeryActiveWnd/Anchors/NameContainer", "wait 60", "show",
			"tap P_UIFaeryActiveWnd/Anchors/Cover/Background", "wait 30", "show",
			"tap P_UIDrawCardRewardWnd/Anchors/AnchorCenter/RewardContainer/Buttons/CloseBtn", "wait 10", "tap " + Card + "TenBtn", "wait 10", "show"));
		Assert.Contains("TitleLabel \"Archer is already yours: 10 shards instead\"", printed);
		Assert.Contains("TipLabel \"Hero draw points +10\"", printed);
		Assert.Contains("Label \"Draw once more\"", printed);
		Assert.Contains("GoldLabelDes \"Top up 2300 ingots\"", printed);
	}

	// A drawn hero makes the stand-in broadcast the hero-count red packet in the player's name; its claim is answered
	// with the packet's reward.
	[Fact]
	public void AHeroDrawnBroadcastsARedPacketWhoseClaimShowsItsReward()
	{
		string printed = Play(ToDrawCards("tap " + Card + "OnceBtn", "wait 5", "show", "tap P_RedPacketWnd/Anchors/GetButton/GetRedPacket", "wait 70", "show"));
		Assert.Contains("Content \"Hero01 has 2 heroes and sends a red packet!\"", printed);
		Assert.Contains("ContentLabel3 \"Packet: hero\"", printed);
		Assert.Contains("ContentLabel4 \"You got 20\"", printed);
	}
}
