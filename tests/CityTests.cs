using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

// The main city's windows, each reached by taps from the start (a guest login, a named role, the main window) in a
// run of the host, with the game server stand-in of this process answering from the player file (www/player.txt).
public class CityTests
{
	const string Main = "P_UIMain/Anchors/";
	const string Corner = Main + "AnchorBottomLeft/TweenRoot/ChatContainer/";
	const string Notice = "Content \"[FFFFFF]";
	static readonly string[] Start = { "wait 60", "tap P_ServiceNotice/Anchors/Rule/Close", "tap P_LoginWnd/Anchors/AnchorCenter/LoginWnd/StartGameButton",
		"waitfor P_CreateRoleName/Anchors/Board/Buttons/CreateBtn 300000", "wait 10", "type P_CreateRoleName/Anchors/Board/Text/Input Hero01",
		"tap P_CreateRoleName/Anchors/Board/Buttons/CreateBtn", "waitfor " + Main + "AnchorTopLeft/TweenRoot/RoleInfoContainer/RoleNameLabel 300000", "wait 150" };

	/// <summary>Runs the host on a fresh run folder with the start and these steps; returns what it and its game
	/// server printed (this process's servers give way to the host's, which answer once a frame).</summary>
	static string Run(params string[] steps)
	{
		return RunIn(Path.Combine(Path.GetTempPath(), "game-run-" + Guid.NewGuid().ToString("N")), Start.Also(steps));
	}

	/// <summary>Runs the host on this run folder with just these steps.</summary>
	static string RunIn(string run, string[] steps)
	{
		Directory.CreateDirectory(run);
		string script = Path.Combine(run, "script.txt");
		File.WriteAllLines(script, steps);
		Environment.SetEnvironmentVariable("GAME_RUN", run);
		GameServer.Stop();
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "UnityPlayer.dll"));
		start.ArgumentList.Add(script);
		try
		{
			using (Process host = Process.Start(start))
			{
				var output = host.StandardOutput.ReadToEndAsync();
				var errors = host.StandardError.ReadToEndAsync();
				host.WaitForExit();
				Assert.True(host.ExitCode == 0, output.Result + errors.Result);
				return output.Result;
			}
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_RUN", null);
		}
	}

	/// <summary>What the last "show" printed.</summary>
	static string Last(string printed) { return printed.Substring(printed.LastIndexOf("UI Root", StringComparison.Ordinal)); }

	// The money bar's add button on the currency named NAME (its object), shown, then its buy row's Buy, shown.
	static string MoneyBarBuy(string name)
	{
		return Run("tap P_UIMainBottom/Anchors/AnchorTopRight/AssetContainer/Grid/" + name + "/AddBtn", "wait 5", "show",
			"tap P_UIItemTrackWnd/Anchors/AnchorCenter/ScrollView/Grid/BuyItemPrefab(Clone)/BuyBtn", "wait 10", "show");
	}

	// Chat: a sent line goes to the stand-in, which hands it back on its channel (the sender's own copy and the
	// server's); a second send within the word interval gets the client's wait notice and sends nothing. Closed, the
	// main window's chat corner shows the newest line.
	[Fact]
	public void ChatLineComesBackOnItsChannelAndASecondSendWaits()
	{
		const string Chat = "P_ChatWnd/Anchors/AnchorLeft/";
		string printed = Run("tap " + Corner + "ChatBtn", "wait 10", "type " + Chat + "Center/Content/Input Hello city",
			"tap " + Chat + "Bottom/Buttons/SendBtn", "waitfor " + Chat + "Center/Panel/Grid/Template_1 300000", "show", "type " + Chat + "Center/Content/Input Again", "tap " + Chat + "Bottom/Buttons/SendBtn", "wait 2", "show",
			"tap " + Chat + "Bottom/Buttons/CloseBtn", "wait 5", "show");
		Assert.Contains("ReqChat(68) guid=0 type=0 context=\"Hello city\"", printed);
		Assert.DoesNotContain("context=\"Again\"", printed);
		Assert.Contains("ChatLabel \"Hero01: Hello city\"", Last(printed));
		string screen = printed.Split("UI Root")[2];
		Assert.Equal(2, screen.Split("ContentLabel \"Hello city\"").Length - 1);
		Assert.Contains(Notice + "Wait 24 seconds between messages", screen);
	}

	// Mail: opening it brings up its guide page, which a tap hides; the list holds the player file's mails; taking the
	// gift's attachment marks it taken and shows its items.
	[Fact]
	public void MailAttachmentIsTakenAndShown()
	{
		const string Mail = "P_UIMailWnd/Anchors/AnchorCenter/";
		string printed = Run("tap " + Corner + "MailBtn", "wait 10", "tap " + Mail + "MailListPanel/PagePanel/gc/Template_0", "wait 10", "show",
			"tap P_GuideCommonTalkWnd/Anchors", "tap " + Mail + "MailDetailPanel/RewardBtn", "waitfor P_UIRewardShowView/Anchors/Board 300000", "show");
		Assert.Contains("Content \"Mail brings gifts: open one", printed);
		Assert.Contains("TitleLabel \"Welcome\"", printed);
		Assert.Contains("DescLabel \"Herbs for your journey.\"", printed);
		Assert.Contains("PlayerRequestReceiveItems(93) arg0=2 arg1=2", printed);
		Assert.Contains("ItemNameLabel \"[ffffff]Herb[-]\"", Last(printed));
		Assert.DoesNotContain("P_GuideCommonTalkWnd", Last(printed));
	}

	// The mail window's guide page closes with the mail window.
	[Fact]
	public void MailGuidePageClosesWithTheMail()
	{
		string printed = Run("tap " + Corner + "MailBtn", "wait 10", "show", "tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 10", "show");
		Assert.Contains("P_GuideCommonTalkWnd", printed.Split("UI Root")[1]);
		Assert.DoesNotContain("P_GuideCommonTalkWnd", Last(printed));
	}

	// A mail added to the mail list (no tap adds one) keeps what it was given, in the list and for its listener.
	[Fact]
	public void AddedMailKeepsItsValues()
	{
		GameData.Restart();
		UIMailData heard = null;
		UIMailDataManager.Instance.OnChanged = data => heard = data;
		UIMailDataManager.Instance.AddData(7, "Welcome", "Herbs for your journey.", 100, false, "System", 2, 3, 9, true);
		System.Collections.Generic.List<UIMailData> list = new System.Collections.Generic.List<UIMailData>();
		UIMailDataManager.Instance.GetDataList(ref list);
		Assert.Same(heard, Assert.Single(list));
		Assert.Equal(7UL, heard.ID);
		Assert.Equal("Welcome", heard.Title);
		Assert.Equal("Herbs for your journey.", heard.Content);
		Assert.Equal("System", heard.Speaker);
		Assert.Equal(3, heard.Num);
		Assert.Equal(9U, heard.ItemTemplteID);
		Assert.True(heard.IsRead);
		GameData.Restart();
	}

	// Friends: the list shows the record's friend; blacklisting it from its card puts it on the blacklist page, whose
	// remove (confirmed) takes it off; a search for a name nobody has gets the client's notice.
	[Fact]
	public void FriendListFromTheRecordBlacklistAndAnUnknownName()
	{
		const string Friend = "P_UIFriendWnd/Anchors/";
		string printed = Run("tap " + Corner + "HaoYouBtn", "wait 15", "show", "tap " + Friend + "friendListComp/_dragPanel/gc/Template_0/HeadContainer",
			"wait 10", "tap " + Friend + "friendListComp/friendDetailComp/AddBlackListBtn", "tap " + Friend + "blackListPageBtn",
			"waitfor " + Friend + "blackListPageComp/_dragPanel/gc/Template_0/RemoveBlackListBtn 300000", "show", "tap " + Friend + "blackListPageComp/_dragPanel/gc/Template_0/RemoveBlackListBtn",
			"wait 3", "tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 10", "show", "tap " + Friend + "introducePageBtn", "wait 5",
			"tap " + Friend + "introducePageComp/SeachFriendBtn", "wait 3", "type " + Friend + "introducePageComp/SeachPanelComp/m_input Nobody",
			"tap " + Friend + "introducePageComp/SeachPanelComp/m_confirmButton", "waitfor P_TouchNoticeWnd/Anchors/Desc/Content 300000", "show");
		Assert.Contains("Name \"Friend\"", printed);
		Assert.Contains("FriendCount \"1/20\"", printed);
		Assert.Contains("PlayerRequestAddChatBanned(234) pPlayerID=2000001", printed);
		Assert.DoesNotContain("RemoveBlackListBtn", printed.Split("UI Root")[3]);
		Assert.Contains("PlayerRequestFindFriend(203) pGetPlayerID=0 pName=\"Nobody\"", printed);
		Assert.Contains(Notice + "No player of that name was found", Last(printed));
	}

	// Friends: the requests page lists the player file's two requests (the tabs captioned); Agree makes the first a friend,
	// Decline drops the second.
	[Fact]
	public void FriendRequestsAreAgreedAndDeclined()
	{
		const string Friend = "P_UIFriendWnd/Anchors/", Row = Friend + "requestPageComp/_dragPanel/gc/Template_0/";
		string printed = Run("tap " + Corner + "HaoYouBtn", "wait 15", "tap " + Friend + "requestPageBtn", "wait 5", "show", "tap " + Row + "AgreeBtn", "wait 5",
			"tap " + Row + "DeclineBtn", "wait 5", "show", "tap " + Friend + "friendPageBtn", "wait 5", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("Label \"Suggestions\"", screens[1]);
		Assert.Contains("Name \"Stranger\"", screens[1]);
		Assert.Contains("PlayerRefuseAddFriend(204) pApplyPlayerID=2000003", printed);
		Assert.DoesNotContain("AgreeBtn", screens[2]);
		Assert.Contains("Name \"Wayfarer\"", screens[3]);
		Assert.Contains("FriendCount \"2/20\"", screens[3]);
	}

	// Friends: the friend's stamina is sent, and its gift (a role row) received: counted against the day's 20, its
	// stamina added; the friend's card shows its union line and its Invite answers with the client's notice.
	[Fact]
	public void FriendStaminaIsSentAndReceivedAndTheCardShowsItsUnion()
	{
		const string Card = "P_UIFriendWnd/Anchors/friendListComp/";
		GameData.PlayFromMainCity("wait 1");
		File.AppendAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt"), "FriendRelationPropertyList[2000001] TiliReceiveState=1\n");
		string printed = GameData.PlayAgain("tap " + Corner + "HaoYouBtn", "wait 15", "tap " + Card + "_dragPanel/gc/Template_0/SendTILIBtn",
			"tap " + Card + "_dragPanel/gc/Template_0/GetTILIBtn", "wait 5", "show", "tap " + Card + "_dragPanel/gc/Template_0/HeadContainer", "wait 20",
			"tap " + Card + "friendDetailComp/InviteBtn", "wait 5", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("PlayerRequestSendFriendTili(200) F_UID=2000001 type=0", printed);
		Assert.Contains("SendTILIBtn Gray", screens[1]);
		Assert.Contains("GetTiLiCount \"1/20\"", screens[1]);
		Assert.Contains("Label \"62/80\"", screens[1]);
		Assert.Contains("mUnionNameLb \"Union: none\"", screens[2]);
		Assert.Contains(Notice + "Invite players to your union", screens[2]);
	}

	// Friends: a union's leader opens the card of a friend of no union; the card asks for the leader's own place in the
	// union, and its Invite sends the invite.
	[Fact]
	public void AUnionLeadersInviteOnAFriendsCardSendsTheInvite()
	{
		const string Card = "P_UIFriendWnd/Anchors/friendListComp/", Union = "P_UIUnionWnd/Anchors/TitlePanel/";
		GameData.PlayFromMainCity("tap BangHui", "waitfor " + Union + "CreateUnionBtn", "tap " + Union + "CreateUnionBtn",
			"type " + Union + "CreateUnionPanel/createUnionNameInput Clan", "tap " + Union + "CreateUnionPanel/MakeSureCreateUnionBtn",
			"waitfor P_UIUnionWnd/Anchors/UnionLobbyMgr/UnionNameLb");
		string printed = GameData.PlayAgain("tap " + Corner + "HaoYouBtn", "wait 15", "tap " + Card + "_dragPanel/gc/Template_0/HeadContainer", "wait 20",
			"tap " + Card + "friendDetailComp/InviteBtn", "wait 5", "show");
		Assert.Contains("mUnionNameLb \"Union: none\"", printed);
		Assert.Contains("PlayerRequestInviteTargetPlayer", printed);
	}

	// Friends: Talk on the friend's card opens the chat on private chat with it, where a line goes to the stand-in and
	// comes back on that channel; Delete on the card drops the friend (a search for its name, answered after the
	// delete, finds nobody), and the friend list no longer shows it.
	[Fact]
	public void FriendCardTalksPrivatelyAndDeleteDropsTheFriend()
	{
		const string Friend = "P_UIFriendWnd/Anchors/", Card = Friend + "friendListComp/", Chat = "P_ChatWnd/Anchors/AnchorLeft/";
		string printed = Run("tap " + Corner + "HaoYouBtn", "wait 15", "tap " + Card + "_dragPanel/gc/Template_0/HeadContainer", "wait 10",
			"tap " + Card + "friendDetailComp/TalkBtn", "wait 10", "type " + Chat + "Center/Content/Input Hi friend", "tap " + Chat + "Bottom/Buttons/SendBtn",
			"waitfor " + Chat + "Center/Panel/Grid/Template_1 300000", "show", "tap " + Chat + "Bottom/Buttons/CloseBtn", "wait 5", "tap " + Corner + "HaoYouBtn",
			"wait 15", "tap " + Card + "_dragPanel/gc/Template_0/HeadContainer", "wait 10", "tap " + Card + "friendDetailComp/DeleteBtn", "tap " + Friend + "introducePageBtn",
			"wait 5", "tap " + Friend + "introducePageComp/SeachFriendBtn", "wait 3", "type " + Friend + "introducePageComp/SeachPanelComp/m_input Friend",
			"tap " + Friend + "introducePageComp/SeachPanelComp/m_confirmButton", "waitfor P_TouchNoticeWnd/Anchors/Desc/Content 300000", "tap " + Friend + "friendPageBtn", "wait 3", "show");
		Assert.Contains("ReqChat(68) guid=2000001 type=1 context=\"Hi friend\"", printed);
		Assert.Contains("TargetLabel \"To Friend:\"", printed);
		Assert.Equal(2, printed.Split("ContentLabel \"Hi friend\"").Length - 1);
		Assert.Contains("PlayerRequestDelFriend(206) pAcceptPlayerID=2000001", printed);
		string screen = Last(printed);
		Assert.Contains("FriendCount \"0/20\"", screen);
		Assert.DoesNotContain("Name \"Friend\"", screen);
	}

	// Account info (its stamina and energy timers count to the record's next points, minutes away), then its title
	// button: an owned title chosen and worn becomes the current one; each title shows its attributes, and an unowned
	// one's Track opens the level that earns it.
	[Fact]
	public void TitleChosenFromTheAccountWindowBecomesCurrent()
	{
		const string Title = "P_UITitleWnd/Anchors/AnchorCenter/Root/";
		string printed = Run("tap " + Main + "AnchorTopLeft/TweenRoot/RoleInfoContainer", "wait 5", "show",
			"tap P_UIAccountInfoWnd/Anchors/AnchorCenter/Content/TitleBtn", "wait 10", "tap " + Title + "ScrollView/gc/Template_1", "wait 3",
			"tap " + Title + "TitleContainer/ShowBtn", "waitfor " + Title + "TitleContainer/ShowTipBtn 300000", "show",
			"tap " + Title + "ScrollView/gc/Template_2", "wait 3", "show", "tap " + Title + "TitleContainer/TrackBtn", "wait 10", "show");
		Assert.Contains("CountLabel \"5000\"", printed);
		Assert.Contains("RemainingTimeLabel \"Next stamina in 00:04:", printed);
		Assert.Contains("RemainingJingLiTimeLabel \"Next energy in 00:05:", printed);
		Assert.Contains("PlayerRequestSetTitleID(264) titleID=3", printed);
		string[] screens = printed.Split("UI Root");
		Assert.Contains("DescLabel \"Win ten arena fights\"", screens[2]);
		Assert.Contains("AttrNameLabel \"Magic defense\"", screens[2]);
		Assert.Contains("ShowTipBtn", screens[2]);
		Assert.Contains(Notice + "Title changed", screens[2]);
		Assert.Contains("AttrValueLabel \"20\"", screens[3]);
		Assert.Contains("NameLabel \"Forest Road\"", screens[4]);
	}

	// Settings from the account window: sound, effects and push change their labels; a gift code of the stand-in's list
	// shows its gift in the reward window, another code the refusal notice.
	[Fact]
	public void SettingsToggleTheirStatesAndAGiftCodeShowsItsGift()
	{
		const string Set = "P_UIPlayerSet/Anchors/Board/Panel/PlayerSet/", Code = "P_UIExchangeCodeWnd/Anchors/AnchorCenter/";
		string printed = Run("tap " + Main + "AnchorTopLeft/TweenRoot/RoleInfoContainer", "wait 5",
			"tap P_UIAccountInfoWnd/Anchors/AnchorCenter/Content/TaiWan_Buttons/TaiWan_SystemSettingButton", "wait 5",
			"tap " + Set + "Sound", "tap " + Set + "Effect", "tap " + Set + "Push", "show", "tap " + Set + "ExchangeBtn", "wait 5",
			"type " + Code + "Text/Input GIFT7", "tap " + Code + "Buttons/SendBtn", "waitfor P_UIRewardShowView/Anchors/Board 300000", "wait 20", "show",
			"tap P_UIRewardShowView/Anchors/Cover/Close", "wait 10", "tap " + Set + "ExchangeBtn", "wait 5", "type " + Code + "Text/Input NOPE",
			"tap " + Code + "Buttons/SendBtn", "waitfor P_UINotificationWnd/Anchors 300000", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("State \"Off\"", screens[1]);
		Assert.Contains("State \"High\"", screens[1]);
		Assert.Contains("OnRequestGiftExchange(216) szGiftCode=\"GIFT7\"", printed);
		Assert.Contains("ItemNameLabel \"[ffffff]Herb[-]\"", screens[2]);
		Assert.Contains("ItemCountLabel \"500\"", screens[2]);
		Assert.Contains("Label \"The gift code NOPE is not valid.\"", screens[3]);
		Assert.DoesNotContain("P_UIRewardShowView", screens[3]);
	}

	// The main window's bag and task buttons open their windows; the money bar's ingots "+" opens the first-charge window.
	[Fact]
	public void MainBagTaskAndIngotButtonsOpenTheirWindows()
	{
		string printed = Run("tap " + Main + "AnchorBottomRight/TweenRoot/MainBtnGrid/RenWuBtn", "wait 10", "show",
			"tap P_UIMainBottom/Anchors/AnchorTopRight/AssetContainer/Grid/2/AddBtn", "wait 10", "show", "tap P_UIFirstChargeWnd/Anchors/Btn_Close", "wait 5",
			"tap P_UIMainBottom/Anchors/AnchorTopLeft/BackBtn", "wait 5", "tap " + Main + "AnchorBottomRight/TweenRoot/MainBtnGrid/BeiBaoBtn", "wait 10", "show");
		string[] screens = printed.Split("UI Root");
		Assert.Contains("TitleLabel \"Tasks\"", screens[1]);
		Assert.Contains("P_UIFirstChargeWnd", screens[2]);
		Assert.Contains("Label \"Mental books\"", screens[3]);
	}

	// Account info's binding and customer-service buttons reach the SDK (the Android bridge's activity); its exit asks first.
	[Fact]
	public void AccountSdkButtonsReachTheSdkAndExitAsks()
	{
		const string Buttons = "P_UIAccountInfoWnd/Anchors/AnchorCenter/Content/TaiWan_Buttons/";
		string printed = Run("tap " + Main + "AnchorTopLeft/TweenRoot/RoleInfoContainer", "wait 5", "tap " + Buttons + "TaiWan_UserBindingButton",
			"tap " + Buttons + "TaiWan_CustomerServiceButton", "tap " + Buttons + "TaiWan_ExitGameButton", "wait 5", "show");
		Assert.Contains("Android: com.unity3d.player.UnityPlayer.currentActivity.bindAccount()", printed);
		Assert.Contains("currentActivity.UIReporter(1, Hero01)", printed);
		Assert.Contains("TitleLabel \"Exit game\"", Last(printed));
	}

	// VIP from the main window's VIP badge, with a tab a tier; Next shows the next level's privileges, pack and prices;
	// the own tier's tab, then its pack's Buy: the stand-in takes the pack's price and gives its reward, shown.
	[Fact]
	public void VipNextShowsTheNextLevelAndTheOwnPackIsBought()
	{
		const string Vip = "P_UIVIPWnd/Anchors/AnchorCenter/";
		string printed = Run("tap " + Main + "AnchorTopLeft/TweenRoot/VipContainer", "wait 5", "tap P_UIVIPWnd/Anchors/AnchorTopRight/Btn_Next", "wait 3", "show",
			"tap " + Vip + "Tabs/Panel/Grid/Tab0", "wait 3", "tap " + Vip + "VIP_Special/Btn_Buy", "wait 10", "show");
		Assert.Contains("Label_ShowingVIPLevel \"VIP 1 privileges\"", printed);
		Assert.Contains("Label_PackLabel \"VIP 1 pack\"", printed);
		Assert.Contains("LabelBonusInfo \"Buy stamina 3 times a day", printed);
		Assert.Contains("Label \"VIP2\"", printed);
		Assert.Contains("PlayerRequestBuyVipPackage(253) packageType=0", printed);
		Assert.Contains("ItemNameLabel \"[ffffff]Stamina[-]\"", Last(printed));
		Assert.Contains("Label \"290\"", Last(printed));
	}

	// The new-system guide: a feature whose level is reached is claimed through the stand-in and shows as claimed (the
	// claimed marker only once claimed), its reward row's shards and gold paid; a feature not reached shows its rewards
	// in the reward window.
	[Fact]
	public void NewSystemRewardIsClaimed()
	{
		string printed = Run("tap " + Main + "AnchorTopLeft/TweenRoot/BtnGrid/NewSystemGuideBtn", "wait 15", "show",
			"tap P_UINewSytstemGuidanceWnd/Anchors/dragPanel/gc/Template_0", "waitfor P_UINewSytstemGuidanceWnd/Anchors/dragPanel/gc/Template_0/GetedLb 300000", "wait 5", "show",
			"tap P_UINewSytstemGuidanceWnd/Anchors/dragPanel/gc/Template_1", "wait 5", "show");
		Assert.Contains("PlayerequestFeatureOpenReward(337)", printed);
		Assert.Contains("GetedLb \"Claimed\"", printed);
		string[] screens = printed.Split("UI Root");
		Assert.DoesNotContain("GetedStyleObj", screens[1]);
		Assert.Contains("GetedStyleObj", screens[2]);
		Assert.Contains("ItemTitleLb \"Archer shard: 5/20\"", printed);
		Assert.Contains("Label \"6000\"", printed);
		Assert.Contains("_reqNewSystemOpenLabel \"Arena\"", printed);
		Assert.Contains("ItemCountLabel \"50\"", printed);
	}

	// The money bar's add button on gold opens the item track window with the gold buy row (the day's buys left of
	// VIP 0's two); a buy takes its 10 ingots and the stand-in's 2000 gold arrive (a few strengthens' worth).
	[Fact]
	public void MoneyBarAddShowsTheGoldBuyRow()
	{
		string printed = MoneyBarBuy("1");
		Assert.Contains("NameLabel \"[ffffff]Gold[-]\"", printed);
		Assert.Contains("TipLabel \"(2/2)\"", printed);
		Assert.Contains("BuyGold(100)", printed);
		Assert.Contains("TipLabel \"(1/2)\"", Last(printed));
		Assert.Contains("Label \"290\"", Last(printed));
		Assert.Contains("Label \"7000\"", Last(printed));
	}

	// The money bar's stamina buy at 60/80: the row's 50 ingots leave, its 60 stamina arrive (the bar shows the record's
	// stamina), one buy fewer left.
	[Fact]
	public void MoneyBarStaminaBuyAddsTheRowsStamina()
	{
		string printed = MoneyBarBuy("4");
		Assert.Contains("Label \"60/80\"", printed);
		Assert.Contains("TipLabel \"(2/2)\"", printed);
		Assert.Contains("Label \"[20cdff]120[-]/80\"", Last(printed));
		Assert.Contains("Label \"250\"", Last(printed));
		Assert.Contains("TipLabel \"(1/2)\"", Last(printed));
	}

	// Chat settings from the chat window: the level shown steps up with its plus button and OK keeps it; opened again
	// the window shows the kept level.
	[Fact]
	public void ChatSettingKeepsTheLevelChosen()
	{
		const string Set = "P_ChatSet/Anchors/";
		string printed = Run("tap " + Corner + "ChatBtn", "wait 10", "tap P_ChatWnd/Anchors/AnchorLeft/Bottom/Buttons/SettingBtn", "wait 5", "show",
			"tap " + Set + "Input/IncBtn", "tap " + Set + "Input/IncBtn", "tap " + Set + "OkBtn", "wait 5", "tap P_ChatWnd/Anchors/AnchorLeft/Bottom/Buttons/SettingBtn", "wait 5", "show");
		Assert.Contains("Caption \"Chat settings\"", printed);
		Assert.Contains("Label \"1\"", printed.Substring(printed.IndexOf("P_ChatSet", StringComparison.Ordinal)));
		Assert.Contains("Label \"3\"", Last(printed).Substring(Last(printed).IndexOf("P_ChatSet", StringComparison.Ordinal)));
	}

	// The smithy's rule button (the smithy opened from the bag's robe, as the servants' tests reach it): the rule window
	// shows its title and the rule rows of the text table, a heading and its text each.
	[Fact]
	public void SmithyRuleButtonShowsTheRuleRows()
	{
		string printed = Run("tap " + Main + "AnchorBottomRight/TweenRoot/JiangHuBtn", "wait 10", "tap P_UILevelChapter/Anchors/AnchorBottomRight/Grid/BeiBaoBtn", "wait 10",
			"tap P_UIPackage/Anchors/AnchorLeft/Tabs/Tab1", "tap P_UIPackage/Anchors/AnchorLeft/ItemList/Grid/Item1",
			"tap P_UIPackage/Anchors/AnchorCenter/ItemInfo/BtnContainer/ButtonPrefab(Clone)", "wait 20", "tap P_UITieJiangPuWnd/Anchors/AnchorTopLeft/RuleBtn", "wait 5", "show");
		string screen = Last(printed);
		Assert.Contains("Label \"Smithy rules\"", screen);
		Assert.Contains("Item3051", screen);
		Assert.Contains("Label2 \"Materials combine into equipment of the recipe.\"", screen);
	}

	// Rename from the account window's pop-up: an empty name gets the client's notice and sends nothing; a name goes to
	// the stand-in, which renames the role: the account window and the main window show the new name, and the account window
	// says so.
	[Fact]
	public void RenamePopUpRefusesAnEmptyNameAndRenamesTheRole()
	{
		const string Pop = "P_UIAccountInfoWnd/Anchors/AnchorCenter/PopWndForChangeName/";
		string printed = Run("tap " + Main + "AnchorTopLeft/TweenRoot/RoleInfoContainer", "wait 5", "tap P_UIAccountInfoWnd/Anchors/AnchorCenter/Content/ChangeNameButton",
			"wait 2", "tap " + Pop + "OkBtn", "wait 2", "show", "wait 150", "type " + Pop + "Input Hero02", "tap " + Pop + "OkBtn",
			"waitfor P_TouchNoticeWnd/Anchors/Desc/Content 300000", "show");
		Assert.Contains(Notice + "Please enter a name.", printed);
		Assert.Equal(1, printed.Split("PlayerRequestRename").Length - 1);
		Assert.Contains("PlayerRequestRename(2) RoleProperty={RoleName=\"Hero02\"}", printed);
		string screen = Last(printed);
		Assert.Contains("RoleNameLabel \"Hero02\"", screen);
		Assert.Contains("PlayerNameLabel \"[fee170]Hero02", screen);
		Assert.Contains(Notice + "Name changed", screen);
	}

	// Not enough ingots: the hero store (seven days → draw cards → store) restocked for more ingots than the player has
	// gets, once confirmed, the VIP tip with the shortfall; its buy button goes on to the VIP window.
	[Fact]
	public void RestockPastTheIngotsShowsTheVipTip()
	{
		string printed = Run("tap " + Main + "AnchorTopLeft/TweenRoot/BtnGrid/SevenDaysBtn", "wait 10",
			"tap P_SevenDaysActivityWnd/RightComp/SevenTargetComp/PanelOptimise/gc/Template_0/BtnGet", "wait 10", "tap P_DrawCardNew/Anchors/StoreBtn", "wait 20",
			"tap P_ArenaStore/Anchors/Board/RefreshBtn", "wait 5", "show", "tap P_UIAlertWnd/Anchors/AnchorCenter/Buttons/BtnConfirm", "wait 5", "show",
			"tap P_UIVIPTipWnd/Anchors/AnchorCenter/Center/Btn_Buy", "wait 5", "show");
		Assert.Contains("LabelContent \"Spend 500 ingots to restock?\"", printed);
		Assert.Contains("GoldLabelDes \"Top up 200 ingots\"", printed);
		Assert.Contains("ContentLabelVip \"VIP1\"", printed);
		Assert.Contains("Label_ShowingVIPLevel \"VIP 0 privileges\"", Last(printed));
	}

	// A player's card: a world line said by the guest's role is there for a role of another account entering later
	// (GameData.PlayAsSecondRole: the guest bound to an account, a new guest on the same run folder); a tap on its
	// speaker's name asks for the card, which the stand-in answers from that role, and the card's Talk turns the chat to
	// private chat with it. The friends' suggestions list that role and the search finds it by its name; its invite sends
	// the friend request, which the stand-in puts among that role's requests and tells the sender.
	[Fact]
	public void ChatNameOpensTheSpeakersCardWhoseTalkChatsPrivatelyAndASearchFindsIt()
	{
		const string Chat = "P_ChatWnd/Anchors/AnchorLeft/", Friend = "P_UIFriendWnd/Anchors/introducePageComp/";
		GameData.PlayFromMainCity("tap " + Corner + "ChatBtn", "wait 10", "type " + Chat + "Center/Content/Input Hello city", "tap " + Chat + "Bottom/Buttons/SendBtn", "wait 10");
		string printed = GameData.PlayAsSecondRole("wait 120",
			"tap " + Corner + "ChatBtn", "wait 10", "tap " + Chat + "Center/Panel/Grid/Template_0/NameLabel", "waitfor P_UIFriendDetailWnd/Anchors/NameLabel", "wait 5", "show",
			"tap P_UIFriendDetailWnd/Anchors/TalkBtn", "wait 5", "show", "tap " + Chat + "Bottom/Buttons/CloseBtn", "wait 5", "tap " + Corner + "HaoYouBtn", "wait 15",
			"tap P_UIFriendWnd/Anchors/introducePageBtn", "wait 5", "tap " + Friend + "SeachFriendBtn", "wait 3", "type " + Friend + "SeachPanelComp/m_input Hero01",
			"tap " + Friend + "SeachPanelComp/m_confirmButton", "wait 10", "show", "tap " + Friend + "SeachResultComp/_dragPanel/gc/Template_0/InviteBtn_Seach", "wait 5", "show");
		Assert.Contains("PlayerRequestTargetPlayerSimpleData(209) pPlayerID=1000001", printed);
		string card = printed.Substring(printed.IndexOf("P_UIFriendDetailWnd", StringComparison.Ordinal));
		Assert.Contains("NameLabel \"Hero01\"", card);
		Assert.Contains("LevelLabel \"LV.12\"", card);
		Assert.Contains("TargetLabel \"To Hero01:\"", printed);
		string[] screens = printed.Split("UI Root");
		Assert.Contains("Name \"Hero01\"", screens[3].Substring(screens[3].IndexOf("SeachResultComp", StringComparison.Ordinal)));
		Assert.Contains("Name \"Hero01\"", screens[4]);
		Assert.Contains("Label \"Your friend request went to Hero01.\"", screens[4]);
		Assert.Contains("FriendApplyPropertyList[1000002] SendPlayerID=1000002 PlayerName=\"Second\"", File.ReadAllText(Path.Combine(GameData.LastRun, "server", "role-T1.txt")));
	}
}
