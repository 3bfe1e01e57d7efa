// Answers of the city group (chat, mail, friends, player cards, title, rename, the new-system guide, the money bar's gold and stamina buys): the messages their client code
// waits for, built from the request and the player's record. Each answered request is logged as one line too.
using System;
using System.Collections.Generic;
using System.IO;

static class CityAnswers
{
	// Chat: the message goes out on its channel to the players on it; here that is the sender. A private line
	// (guid: its receiver) names its receiver as the record's friend entry knows it.
	[Answer("ReqChat")]
	static void Chat(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		PlayerReceiveProperty p = session.Record.Property;
		ReceiveDataFriendRelationProperty to;
		p.FriendRelationPropertyList.TryGetValue(new ViStreamUInt64((ulong)request.Args[0]), out to);
		session.Call("OnChat", new ChatProperty
		{
			Channel = (uint)(sbyte)request.Args[1], Content = (string)request.Args[2], SenderID = session.PlayerId,
			SendName = p.RoleName.Value, Level = p.Level.Value, VIP = p.VIPLevel.Value,
			SenderTemplateID = p.FollowServantId.Value, ChatTime = GameSession.ServerTime() / 100, ReceiveName = to == null ? "" : to.PlayerName.Value
		});
		if ((sbyte)request.Args[1] == 0) // the world channel keeps its lines for those who enter later (the run folder's server/world-chat.txt)
			File.AppendAllText(WorldLines, string.Join("\t", session.PlayerId, p.Level.Value, p.VIPLevel.Value, p.FollowServantId.Value, GameSession.ServerTime() / 100,
				p.RoleName.Value, ((string)request.Args[2]).Replace('\t', ' ').Replace('\n', ' ')) + "\n");
	}

	static string WorldLines { get { return Path.Combine(Accounts.Folder, "world-chat.txt"); } }

	// Entering, the client asks for the lines of a channel said while it was away: the world channel's kept lines.
	[Answer("PlayerRequestOfflineChatMessage")]
	static void OfflineLines(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		var lines = new List<ChatProperty>();
		if ((byte)request.Args[0] == 0 && File.Exists(WorldLines))
			foreach (string line in File.ReadAllLines(WorldLines))
			{
				string[] f = line.Split('\t');
				lines.Add(new ChatProperty { Channel = 0, SenderID = ulong.Parse(f[0]), Level = int.Parse(f[1]), VIP = int.Parse(f[2]), SenderTemplateID = uint.Parse(f[3]),
					ChatTime = long.Parse(f[4]), SendName = f[5], Content = f[6], ReceiveName = "" });
			}
		session.Call("OnResponePlayerOfflineMessage", (byte)request.Args[0], lines);
	}

	// A player's card (a chat name's tap): from that player's role (the player file and its role file in the run
	// folder; a player ID is 1000000 + its account's number) or else the record's friend entry.
	[Answer("PlayerRequestTargetPlayerSimpleData")]
	static void PlayerCard(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong id = (ulong)request.Args[0];
		var card = new SimplePlayerProperty { PlayerID = id, PlayerName = "" };
		string token = "T" + (id - 1000000);
		ReceiveDataFriendRelationProperty f;
		if (id > 1000000 && File.Exists(Accounts.RoleFile(token)))
		{
			PlayerReceiveProperty p = GameSession.RoleRecord(token).Property;
			card.PlayerName = p.RoleName.Value; card.PlayerLevel = p.Level.Value; card.FightPower = (int)p.FightPower.Value; card.HeroID = p.FollowServantId.Value;
		}
		else if (session.Record.Property.FriendRelationPropertyList.TryGetValue(new ViStreamUInt64(id), out f))
		{
			card.PlayerName = f.PlayerName.Value; card.PlayerLevel = (int)f.PlayerLevel.Value; card.FightPower = (int)f.FightPower.Value; card.HeroID = f.ServantTemplateID.Value;
		}
		session.Call("OnResponePlayerSimplePlayerData", card);
	}

	// Mail: mode 1 reads a mail, mode 2 takes its attachment (the detail panel waits for ReceiveState).
	[Answer("PlayerRequestReceiveItems")]
	static void ReceiveMail(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		int index = MailIndex(session, (ulong)request.Args[1]);
		if (index >= 0)
			session.Set("PlayerEmaiPropertyList[" + index + "] ReadState=1" + ((byte)request.Args[0] == 2 ? " ReceiveState=1" : ""));
	}

	// Take all: every untaken attachment is marked taken and listed in the answer the mail window shows.
	[Answer("PlayerRequestReceiveAllItems")]
	static void ReceiveAllMail(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		var mails = session.Record.Property.PlayerEmaiPropertyList;
		var rewards = new List<RewardItems>();
		for (int i = 0; i < mails.Count; ++i)
		{
			ReceiveDataEmaiProperty mail = mails[i].Property;
			if (mail.ReceiveState.Value != 0 || mail.AttachItemList.Element0.ItemCount.Value == 0) continue;
			for (int k = 0; k < mail.AttachItemList.Count; ++k)
				if (mail.AttachItemList[k].ItemCount.Value != 0) rewards.Add(mail.AttachItemList[k]);
			session.Set("PlayerEmaiPropertyList[" + i + "] ReadState=1 ReceiveState=1");
		}
		session.Call("OnResponePlayerAllEmailItems", rewards);
	}

	static int MailIndex(GameSession session, ulong id)
	{
		var mails = session.Record.Property.PlayerEmaiPropertyList;
		for (int i = 0; i < mails.Count; ++i)
			if (mails[i].Property.EmailID.Value == id) return i;
		return -1;
	}

	// Friends: the refresh (sent on every redraw of the friend list) is left unanswered: a server sends the
	// friend entries only when they change, and the record's entries have not; an update would redraw the list
	// and ask again.

	// The players this server knows besides the player are its friends and the other roles of the run folder (a player
	// ID is 1000000 + its account's number): a search finds them by ID or name.
	[Answer("PlayerRequestFindFriend")]
	static void FindFriend(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong id = (ulong)request.Args[0];
		string name = (string)request.Args[1];
		var found = new List<FindFriendProperty>();
		foreach (var entry in session.Record.Property.FriendRelationPropertyList.Array.Values)
		{
			ReceiveDataFriendRelationProperty f = entry.Property;
			if (f.PlayerID.Value == id || (!string.IsNullOrEmpty(name) && f.PlayerName.Value == name))
				found.Add(new FindFriendProperty { PlayerID = f.PlayerID.Value, PlayerName = f.PlayerName.Value, PlayerLevel = (uint)f.PlayerLevel.Value, FightPower = (uint)f.FightPower.Value, ShowHeroID = f.ServantTemplateID.Value });
		}
		foreach (KeyValuePair<ulong, PlayerReceiveProperty> role in Roles())
		{
			ulong playerId = role.Key;
			PlayerReceiveProperty p = role.Value;
			if (playerId != session.PlayerId && (playerId == id || (!string.IsNullOrEmpty(name) && p.RoleName.Value == name)))
				found.Add(new FindFriendProperty { PlayerID = playerId, PlayerName = p.RoleName.Value, PlayerLevel = (uint)p.Level.Value, FightPower = p.FightPower.Value, ShowHeroID = p.FollowServantId.Value });
		}
		session.Call("OnResponePlayerFindFriend", found);
	}

	/// <summary>The roles of the run folder, by player ID (1000000 + the account's number).</summary>
	static IEnumerable<KeyValuePair<ulong, PlayerReceiveProperty>> Roles()
	{
		foreach (string file in Directory.GetFiles(Accounts.Folder, "role-*.txt"))
		{
			string token = Path.GetFileNameWithoutExtension(file).Substring("role-".Length);
			yield return new KeyValuePair<ulong, PlayerReceiveProperty>(1000000 + ulong.Parse(token.Substring(1)), GameSession.RoleRecord(token).Property);
		}
	}

	// Suggestions: the other roles of the run folder that are not the player's friends, as the search finds them.
	[Answer("PlayerRequestRecommandFriend")]
	static void RecommendFriends(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		var suggested = new List<FriendRelationProperty>();
		foreach (KeyValuePair<ulong, PlayerReceiveProperty> role in Roles())
		{
			ulong playerId = role.Key;
			PlayerReceiveProperty p = role.Value;
			if (playerId != session.PlayerId && !session.Record.Property.FriendRelationPropertyList.Contain(new ViStreamUInt64(playerId)))
				suggested.Add(new FriendRelationProperty { PlayerID = playerId, PlayerName = p.RoleName.Value, PlayerLevel = (uint)p.Level.Value, VipLevel = (uint)p.VIPLevel.Value,
					FightPower = p.FightPower.Value, ServantTemplateID = p.FollowServantId.Value });
		}
		session.Call("OnResponePlayerSuggestFriend", suggested);
	}

	// A friend request goes to the player asked: a role of the run folder finds it among its requests at its next entry
	// (a row of its file); the sender gets the personal notice of a sent request (NoticeStruct row FriendRequestSent,
	// the name its parameter). The client has no method of its own for the reply.
	const uint FriendRequestSent = 215;

	[Answer("PlayerRequestAddFriend")]
	static void AddFriend(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong id = (ulong)request.Args[0];
		PlayerReceiveProperty p = session.Record.Property;
		string token = "T" + (id - 1000000), name = "";
		if (id > 1000000 && File.Exists(Accounts.RoleFile(token)))
		{
			name = GameSession.RoleRecord(token).Property.RoleName.Value;
			File.AppendAllText(Accounts.RoleFile(token), "FriendApplyPropertyList[" + session.PlayerId + "] SendPlayerID=" + session.PlayerId + " PlayerName=\"" + p.RoleName.Value
				+ "\" PlayerLevel=" + p.Level.Value + " VipLevel=" + p.VIPLevel.Value + " FightPower=" + p.FightPower.Value + " ServantTemplateID=" + p.FollowServantId.Value + "\n");
		}
		session.Call("NotifyPersonalMessage", new NoticeMessage { NoticeID = FriendRequestSent, Parameter1 = name, Parameter2 = "", Parameter3 = "", Parameter4 = "" });
	}

	// A friend's request agreed: it leaves the requests and its sender becomes a friend, as the request knows it.
	[Answer("PlayerAgreeAddFriend")]
	static void AgreeFriend(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong id = (ulong)request.Args[0];
		ReceiveDataFriendApplyProperty a;
		if (!session.Record.Property.FriendApplyPropertyList.TryGetValue(new ViStreamUInt64(id), out a)) return;
		session.Set("FriendRelationPropertyList[" + id + "] PlayerID=" + id + " PlayerName=\"" + a.PlayerName.Value + "\" PlayerLevel=" + a.PlayerLevel.Value + " VipLevel=" + a.VipLevel.Value
			+ " FightPower=" + a.FightPower.Value + " ServantTemplateID=" + a.ServantTemplateID.Value + " RenQi=" + a.RenQi.Value);
		session.Set("-FriendApplyPropertyList[" + id + "]");
	}

	// A friend's request declined: it leaves the requests.
	[Answer("PlayerRefuseAddFriend")]
	static void RefuseFriend(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Set("-FriendApplyPropertyList[" + (ulong)request.Args[0] + "]");
	}

	// Stamina to friends: to the one asked (type 0) or to every friend (type 1, ID 0); each is marked given
	// (TiliSendState 1, the row's grey button).
	[Answer("PlayerRequestSendFriendTili")]
	static void SendFriendTili(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		foreach (var entry in new List<ReceiveDataFriendRelationProperty>(Friends(session)))
			if ((byte)request.Args[1] == 1 || entry.PlayerID.Value == (ulong)request.Args[0])
				session.Set("FriendRelationPropertyList[" + entry.PlayerID.Value + "] TiliSendState=1");
	}

	// Stamina from friends: from the one asked (type 0) or every friend whose gift waits (type 1, ID 0): the gift is taken
	// (TiliReceiveState 0), counted in the day's TodayTiliReceiveCount, and its stamina given (the client names no
	// amount: FriendTiliGift).
	const int FriendTiliGift = 2;

	[Answer("PlayerReceiveFriendTili")]
	static void ReceiveFriendTili(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		foreach (var entry in new List<ReceiveDataFriendRelationProperty>(Friends(session)))
			if (entry.TiliReceiveState.Value == 1 && ((byte)request.Args[1] == 1 || entry.PlayerID.Value == (ulong)request.Args[0]))
			{
				session.Set("FriendRelationPropertyList[" + entry.PlayerID.Value + "] TiliReceiveState=0");
				session.Set("TodayTiliReceiveCount " + (session.Record.Property.TodayTiliReceiveCount.Value + 1));
				session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_TILI, FriendTiliGift);
			}
	}

	static IEnumerable<ReceiveDataFriendRelationProperty> Friends(GameSession session)
	{
		foreach (var entry in session.Record.Property.FriendRelationPropertyList.Array.Values) yield return entry.Property;
	}

	// Delete: the friend's entry leaves the record (the friend list redraws without it).
	[Answer("PlayerRequestDelFriend")]
	static void DeleteFriend(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Set("-FriendRelationPropertyList[" + (ulong)request.Args[0] + "]");
	}

	// The blacklist: the player joins the record's banned list, with what the record or the player file knows of it
	// (a friend's entry).
	[Answer("PlayerRequestAddChatBanned")]
	static void Ban(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		ulong id = (ulong)request.Args[0];
		string row = "ChatBannedPropertyList[" + id + "] PlayerID=" + id;
		ReceiveDataFriendRelationProperty f;
		PlayerRecord known = new PlayerRecord(); // a friend's blacklisting deletes it first: the player file still knows it
		known.ApplyFile(GameSession.PlayerFile);
		if (session.Record.Property.FriendRelationPropertyList.TryGetValue(new ViStreamUInt64(id), out f) || known.Property.FriendRelationPropertyList.TryGetValue(new ViStreamUInt64(id), out f))
			row += " PlayerName=\"" + f.PlayerName.Value + "\" PlayerLevel=" + f.PlayerLevel.Value + " FightPower=" + f.FightPower.Value + " ShowHeroID=" + f.ServantTemplateID.Value;
		session.Set(row);
	}

	// Off the blacklist: the player's entry leaves the record's banned list.
	[Answer("PlayerRequestRemoveChatBanned")]
	static void Unban(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Set("-ChatBannedPropertyList[" + (ulong)request.Args[0] + "]");
	}

	// The gift code (settings' exchange window): a code of the server's list (www/giftcodes.txt) gives its RewardStruct
	// row's items, which the client's gift reply shows in the reward window; another code gets the personal notice of a
	// refused code (NoticeStruct row GiftCodeRefused, the code its parameter).
	const uint GiftCodeRefused = 216;

	[Answer("OnRequestGiftExchange")]
	static void GiftExchange(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		string code = (string)request.Args[0];
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "www", "giftcodes.txt")))
		{
			string[] words = line.Split(' ');
			if (line.StartsWith("#") || words.Length < 2 || words[0] != code) continue;
			List<RewardItems> items = GameSession.RewardItemsOf(ViSealedDB<RewardStruct>.GetData(int.Parse(words[1])));
			session.Give(items);
			var gift = new List<BattleDropProperty>();
			foreach (RewardItems item in items)
				gift.Add(GameSession.Drop(item.ItemType, item.ItemID, (int)item.ItemCount));
			session.Call("OnResponeGiftBag", gift);
			return;
		}
		session.Call("NotifyPersonalMessage", new NoticeMessage { NoticeID = GiftCodeRefused, Parameter1 = code, Parameter2 = "", Parameter3 = "", Parameter4 = "" });
	}

	// Title: the chosen title becomes the current one (the title window waits for CurrentTitleID).
	[Answer("PlayerRequestSetTitleID")]
	static void SetTitle(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Set("CurrentTitleID " + (uint)request.Args[0]);
	}

	// New-system guide: the feature's reward row (FeatureOpenReward.RewardID) is given (GameSession.Give), then the reward
	// is marked taken (the window waits for its FeatureRewardList entry).
	[Answer("PlayerequestFeatureOpenReward")]
	static void FeatureReward(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		FeatureOpenReward row = ViSealedDB<FeatureOpenReward>.GetData((int)(uint)request.Args[0]);
		RewardStruct reward = row == null ? null : ViSealedDB<RewardStruct>.GetData(row.RewardID.Value);
		if (reward != null) session.Give(GameSession.RewardItemsOf(reward));
		session.Set("FeatureRewardList[" + (uint)request.Args[0] + "] Value=1");
	}

	// Account info counts down to the record's next stamina and energy point (TiliNextRecoverTime, JingLiNextRecoverTime,
	// the server's clock): a next point not ahead of the clock at entry (the player file has none) comes one interval
	// after it, the 300 s a point the window counts for stamina and ConstValue.JinliRecoverInterval for energy.
	[Answer(GameSession.EnterName)]
	static void NextRecovery(GameSession session, Request request)
	{
		long now = GameSession.ServerTime();
		if (long.Parse(session.Record.Get("TiliNextRecoverTime")) <= now) session.Set("TiliNextRecoverTime " + (now + 300 * 100));
		if (long.Parse(session.Record.Get("JingLiNextRecoverTime")) <= now) session.Set("JingLiNextRecoverTime " + (now + ConstValue.JinliRecoverInterval));
	}

	// Rename (the account window's pop-up): the role takes the name asked for (the panels redraw on RoleName).
	[Answer("PlayerRequestRename")]
	static void Rename(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		session.Set("RoleName \"" + ((CreateRoleProperty)request.Args[0]).RoleName + "\"");
	}

	// The money bar's gold and stamina buys: the day's next buy (GoldBuyCount, TiliBuyCount) costs and gives what the
	// client's buy row reads (ConstValue's buy values); the ingots leave, the gold or stamina arrives and the day's count
	// goes up.
	[Answer("BuyGold")]
	static void BuyGold(GameSession session, Request request)
	{
		Buy(session, request, "GoldBuyCount", ConstValue.GoldBuyCostValue, ConstValue.GoldBuyCostMax, VirtualItemID.GAME_ITEM_ID_GOLD, ConstValue.GoldBuyGetValue, ConstValue.GoldBuyAddMax);
	}

	[Answer("BuyTili")]
	static void BuyTili(GameSession session, Request request)
	{
		Buy(session, request, "TiliBuyCount", ConstValue.TiliBuyCostValue, ConstValue.TiliBuyCostMax, VirtualItemID.GAME_ITEM_ID_TILI, ConstValue.TiliBuyGetValue, ConstValue.TiliBuyAddMax);
	}

	static void Buy(GameSession session, Request request, string count, ConstValue.Item<List<int>> costs, ConstValue.Item<int> costMax, VirtualItemID item,
		ConstValue.Item<List<int>> gets, ConstValue.Item<int> getMax)
	{
		GameSession.Log(request.ToString());
		int index = int.Parse(session.Record.Get(count));
		bool past = index >= gets.Value.Count;
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -(past ? costMax.Value : costs.Value[index]));
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)item, past ? getMax.Value : gets.Value[index]);
		session.Set(count + " " + (index + 1));
	}

	// VIP: a tier's pack (VipRewardStruct row of the tier) costs its RealMoney ingots, the price the window shows, and
	// gives its ChargeReward row; the tier is marked bought (VipBuyList 2), on which the window shows the reward.
	[Answer("PlayerRequestBuyVipPackage")]
	static void BuyVipPackage(GameSession session, Request request)
	{
		GameSession.Log(request.ToString());
		byte level = (byte)request.Args[0];
		VipRewardStruct row = ViSealedDB<VipRewardStruct>.GetData(level);
		session.Give(GameItemType.GAME_ITEM_TYPE_ITEM, (int)VirtualItemID.GAME_ITEM_ID_MONEY, -row.RealMoney);
		session.Give(GameSession.RewardItemsOf(ViSealedDB<RewardStruct>.GetData(row.ChargeReward)));
		session.Set("VipBuyList[" + level + "] Value=2");
	}
}
