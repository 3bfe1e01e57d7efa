using System.Collections.Generic;

/// <summary>
/// The game's constants. Where the code gives no value, each holds a plain distinct number
/// (strings hold their own name, lists are empty).
/// </summary>
public static class ConstValue
{
    public class Item<T>
    {
        public T Value;

        public Item(T value)
        {
            Value = value;
        }

        public static implicit operator T(Item<T> item)
        {
            return item.Value;
        }
    }

    /// <summary>
    /// A constant that the callers cast to the type they need.
    /// </summary>
    public class Misc
    {
        private readonly int _value;

        public Misc(int value)
        {
            _value = value;
        }

        public static implicit operator int(Misc value) { return value._value; }
        public static explicit operator uint(Misc value) { return (uint)value._value; }
        public static explicit operator float(Misc value) { return value._value; }
        public static explicit operator bool(Misc value) { return value._value != 0; }
        public static explicit operator string(Misc value) { return value._value.ToString(); }
    }

    public class Text
    {
        public string Name;

        public Text(string name)
        {
            Name = name;
        }
    }

    public static readonly Item<List<int>> ExpShopItemIDList = new Item<List<int>>(new List<int> { 10004, 10005 }); // the exp pills of the servant level-up window
    public static readonly Item<int> VALUE_SkillPublicCD = new Item<int>(2);
    public static readonly Item<List<int>> OpenSkillStarList = new Item<List<int>>(new List<int> { 0, 0, 0, 0 }); // the rank each of the four active skill slots opens at
    public static readonly Item<List<int>> SpellLevelLimitList = new Item<List<int>>(new List<int> { 0, 0, 0, 0 }); // the level headroom of each skill slot
    public static readonly Item<int> DualSpaceID = new Item<int>(5);
    public static readonly Item<int> StoreChallengeMax = new Item<int>(6);
    public static readonly Item<string> BigSkillEffectName = new Item<string>("BigSkillEffectName");
    public static readonly Item<string> BigSkillBlackScreenLenth = new Item<string>("BigSkillBlackScreenLenth");
    public static readonly Misc SelfDirectionOfAneraSpace = new Misc(9);
    public static readonly Misc SelfDirectionOfGrabSpace = new Misc(10);
    public static readonly Item<int> HeroDataBackendLoadSizeLimit = new Item<int>(11);
    public static readonly Item<int> EQUIP_DECOMPOSE_MAX_COUNT = new Item<int>(12);
    public static readonly Item<List<int>> DefinitionTypeEquipSuit = new Item<List<int>>(new List<int> { 1, 2, 3, 4 });
    public static readonly Item<int> JiangHuSpaceID = new Item<int>(14);
    public static readonly Item<int> LevelRankMaxCount = new Item<int>(15);
    public static readonly Item<int> TotalFightRankMaxCount = new Item<int>(16);
    public static readonly Item<int> CraftRankMaxCount = new Item<int>(17);
    public static readonly Item<int> WudaoRankMaxCount = new Item<int>(18);
    public static readonly Item<int> RoundFightMaxCount = new Item<int>(19);
    public static readonly Item<List<int>> ServantGroupUpAtrrList = new Item<List<int>>(new List<int> { 100, 101, 102, 103, 104 }); // the growths of the base attributes (PropertyAddIndex)
    public static readonly Item<List<int>> ServantBaseAtrrList = new Item<List<int>>(new List<int> { 1, 3, 5, 7, 9 }); // the attributes AttributeNameStruct names: HP, attack, magic attack, defence, magic defence
    public static readonly Item<List<int>> ServantHurtAtrrList = new Item<List<int>>(new List<int>());
    public static readonly Item<int> ChatMaxRecord = new Item<int>(23);
    public static readonly Item<int> ChatWordCDTime = new Item<int>(24);
    public static readonly Item<List<int>> TiliBuyGetValue = new Item<List<int>>(new List<int> { 60, 60, 60, 60 }); // the stamina of the day's buys 1-4 (VIP 2's BuyTiliMax), a few levels' worth each
    public static readonly Item<int> TiliBuyAddMax = new Item<int>(60); // past the list: as its last buy
    public static readonly Item<int> TiliBuyCostMax = new Item<int>(200);
    public static readonly Item<List<int>> TiliBuyCostValue = new Item<List<int>>(new List<int> { 50, 100, 100, 200 }); // their ingots, dearer as the day goes on
    public static readonly Item<List<int>> JingliBuyGetValue = new Item<List<int>>(new List<int>());
    public static readonly Item<int> JingliBuyAddMax = new Item<int>(30);
    public static readonly Item<int> JingliBuyCostMax = new Item<int>(31);
    public static readonly Item<List<int>> JingliBuyCostValue = new Item<List<int>>(new List<int>());
    public static readonly Item<List<int>> GoldBuyGetValue = new Item<List<int>>(new List<int> { 2000, 4000, 4000, 8000 }); // the gold of the day's buys 1-4 (VIP 2's BuyGoldMax): a few strengthens (100-700 gold) each
    public static readonly Item<int> GoldBuyAddMax = new Item<int>(8000); // past the list: as its last buy
    public static readonly Item<int> GoldBuyCostMax = new Item<int>(40);
    public static readonly Item<List<int>> GoldBuyCostValue = new Item<List<int>>(new List<int> { 10, 20, 20, 40 }); // their ingots: 200 gold an ingot
    public static readonly Item<List<int>> ZhenqiBuyGetValue = new Item<List<int>>(new List<int> { 100, 100, 100, 100 }); // the Zhenqi of each day's buy, up to VIP 2's four
    public static readonly Item<int> ZhenqiBuyAddMax = new Item<int>(100); // past the list: its last entry
    public static readonly Item<int> ZhenqiBuyCostMax = new Item<int>(80); // past the list: its last entry
    public static readonly Item<List<int>> ZhenqiBuyCostValue = new Item<List<int>>(new List<int> { 20, 40, 60, 80 }); // their prices in ingots
    public static readonly Item<int> TiliTotalMax = new Item<int>(999); // the most stamina held: the buy and the login gift's stamina row stop there (above any level's StrengthMax)
    public static readonly Item<int> TiliBuyMax = new Item<int>(500); // stamina from which no more is bought (above any level's StrengthMax, below TiliTotalMax)
    public static readonly Item<int> JingliTotalMax = new Item<int>(999); // the most energy held, as TiliTotalMax (above any level's JinliMax)
    public static readonly Item<int> JingliBuyMax = new Item<int>(500); // energy from which no more is bought, as TiliBuyMax
    public static readonly Item<int> TeamLevelMax = new Item<int>(20); // the last LevelStruct row
    public static readonly Misc JinliRecoverInterval = new Misc(36000);
    public static readonly Misc ArenaCoefficlient = new Misc(2);
    public static readonly Misc VALUE_TransferNPCID = new Misc(48);
    public static readonly Item<int> HeroInheritCost = new Item<int>(49);
    public static readonly Misc CDMoney = new Misc(50);
    // The world boss's daily opening, in hundredths of a second of the server's day (its readers compare them, over
    // 100, with ServerTime % 8640000 / 100): open the whole day.
    public static readonly Item<int> WorldBossBeginTime = new Item<int>(0);
    public static readonly Item<int> WorldBossEndTime = new Item<int>(8640000);
    public const float FightPowerTipsTheRatio = 0.3f;
    public static readonly Item<int> WuDaoWinRewardMin = new Item<int>(3); // a bracket's three matches: the daily box fills at 3 wins, and Fight hides at round 3
    public static readonly Item<int> FactionCreateCost = new Item<int>(55);
    public static readonly Item<List<int>> CraftPosUnLockList = new Item<List<int>>(new List<int> { 1, 1, 15, 20, 25, 30 });
    public static readonly Misc VALUE_TimeScale = new Misc(1);
    public static readonly Misc VALUE_LogLevel = new Misc(0);
    public static readonly Misc VALUE_TimeZone = new Misc(0);
    public static readonly Misc VALUE_TimerSpan = new Misc(60);
    public static readonly Misc VALUE_TimerRollSize = new Misc(61);
    public static readonly Text FOMAT_ErrorVersion = new Text("FOMAT_ErrorVersion");
    public static readonly Text FOMAT_Disconnected = new Text("FOMAT_Disconnected");
    public static readonly Text FOMAT_NewLogin = new Text("FOMAT_NewLogin");
    public static readonly Text FOMAT_EmptyPassWd = new Text("FOMAT_EmptyPassWd");
    public static readonly Text FOMAT_ErrorAccount = new Text("FOMAT_ErrorAccount");
    public static readonly Misc VALUE_ClientTryCatch = new Misc(67);
    public const float ReleaseVersion = 68;
    public static readonly Item<int> FactionApplyCountMax = new Item<int>(69);
    public static readonly Item<int> FactionQuitInterval = new Item<int>(70);
    public static readonly Item<int> FactionKickMax = new Item<int>(71);
    public static readonly Item<int> MultipleTeam = new Item<int>(72);
    public static readonly Item<List<int>> BuyActivityCountCostList = new Item<List<int>>(new List<int> { 50, 100, 150, 200 }); // the ingots of an activity try, by today's buy count (VIP 2 allows 3 buys; the alert reads entry 3 before the refusal)
    public static readonly Item<List<int>> MarketShopResetTimeList = new Item<List<int>>(new List<int> { 2160000, 4320000, 6480000, 7560000 }); // the market's four restock times of the day (6, 12, 18, 21 h, in 1/100 s)
    public static readonly Item<int> RefreshTimeSixOclock = new Item<int>(2160000); // 6 o'clock in 1/100 s of the day (its readers divide by 360000)
    public static readonly Item<int> ArenaShopSwitch = new Item<int>(76);
    public static readonly Item<int> NormalShopSwitch = new Item<int>(77);
    public static readonly Item<int> SwordShopSwitch = new Item<int>(78);
    public static readonly Item<int> WudaoShopSwitch = new Item<int>(79);
    public static readonly Item<int> CrafShopSwitch = new Item<int>(80);
    public static readonly Item<int> HeroShopSwitch = new Item<int>(81);
    public static readonly Item<int> BossShopSwitch = new Item<int>(82);
    public static readonly Item<int> FactionShopSwitch = new Item<int>(83);
    public static readonly Item<int> RoundShopSwitch = new Item<int>(84);
    public static readonly Item<List<int>> MarketShopListNormal = new Item<List<int>>(new List<int> { 0, 1, 2, 3, 4, 5, 6, 9 }); // the ShopType tabs this store shows: the general stores (the union's casino and store, 7 and 8, are its own)
    public static readonly Item<List<int>> MarketShopListArena = new Item<List<int>>(new List<int> { 0, 1, 2, 3, 4, 5, 6, 9 });
    public static readonly Item<List<int>> MarketShopListCraft = new Item<List<int>>(new List<int> { 0, 1, 2, 3, 4, 5, 6, 9 });
    public static readonly Item<List<int>> MarketShopListSword = new Item<List<int>>(new List<int> { 0, 1, 2, 3, 4, 5, 6, 9 });
    public static readonly Item<List<int>> MarketShopListWuDao = new Item<List<int>>(new List<int> { 0, 1, 2, 3, 4, 5, 6, 9 });
    public static readonly Item<List<int>> MarketShopListHero = new Item<List<int>>(new List<int> { 0, 1, 2, 3, 4, 5, 6, 9 });
    public static readonly Item<List<int>> MarketShopListBoss = new Item<List<int>>(new List<int> { 0, 1, 2, 3, 4, 5, 6, 9 });
    public static readonly Item<List<int>> MarketShopListCasino = new Item<List<int>>(new List<int>());
    public static readonly Item<List<int>> MarketShopListFaction = new Item<List<int>>(new List<int>());
    public static readonly Item<List<int>> MarketShopListRound = new Item<List<int>>(new List<int> { 0, 1, 2, 3, 4, 5, 6, 9 });
    public static readonly Misc GuideFirstChargeSpaceID = new Misc(102); // the level the battle result's Next reaches (Bandit Fort, after Forest Road), entered with no stars
    public static readonly Item<int> WholePlantNeedItem = new Item<int>(10); // the develop items of a develop without ingots
    public static readonly Item<int> HalfPlantNeedItem = new Item<int>(5); // the VIP develop: half the items
    public static readonly Item<int> HalfPlantNeedMoney = new Item<int>(10); // and these ingots
    public static readonly Item<int> DevelopItemId = new Item<int>(99);
    public static readonly Item<int> CraftFaeryId = new Item<int>(1002);   // the tower keeper shown by the tower buff and NPC windows: a hero row
    public static readonly Item<bool> RecordMainStatData = new Item<bool>(false);
    public static readonly Item<bool> RecordLoadingDetailTime = new Item<bool>(false);
    public static readonly Item<bool> RecordLoadingError = new Item<bool>(false);
    public static readonly Item<bool> RecordWndOpenOrClose = new Item<bool>(false);
    public static readonly Item<int> DoesStatMaxLevel = new Item<int>(105);
    public static readonly Item<int> DoesStatMinLevel = new Item<int>(106);
    public static readonly Misc LifeTimeCardRewardID = new Misc(107);
    public static readonly Misc MonthCardRewardID = new Misc(108);
    public static readonly Item<int> ServerStartNeedVip = new Item<int>(109);
    public static readonly Item<int> ServerStartBuyCost = new Item<int>(110);
    public static readonly Item<int> HeroDataPoolMaxSizeMemoryLow = new Item<int>(111);
    public static readonly Item<int> HeroDataPoolMaxSizeMemoryMiddle = new Item<int>(112);
    public static readonly Item<int> HeroDataPoolMaxSizeMemoryHigh = new Item<int>(113);
    public static readonly Item<List<int>> HeroDataDefaultBackendLoadHeros = new Item<List<int>>(new List<int>());
    public static readonly Misc MentalGuideRobotID = new Misc(115);
    public static readonly Item<int> ArtiFactBlueJinbiNeedPercent = new Item<int>(116);
    public static readonly Item<int> ArtiFactPurpleJinbiNeedPercent = new Item<int>(117);
    public static readonly Item<int> ArtiFactYellowJinbiNeedPercent = new Item<int>(118);
    public static readonly Item<int> ArtiFactBlueCompose = new Item<int>(119);
    public static readonly Item<int> ArtiFactPurpleCompose = new Item<int>(120);
    public static readonly Item<int> ArtiFactYellowCompose = new Item<int>(121);
    public static readonly Item<int> ArenaBattleMaxCount = new Item<int>(5); // a day's free arena fights (the code gives no number)
    public static readonly Item<List<int>> ArenaPointRewardItemList = new Item<List<int>>(new List<int>());
    public static readonly Item<List<int>> ArenaPointRewardReqLiist = new Item<List<int>>(new List<int>());
    public static readonly Item<bool> EnableEnemyFate = new Item<bool>(false);
    public const float EnemyDirectionOfGrabSpace = 126;
    public const float EnemyDirectionOfAneraSpace = 127;
    public static readonly Item<int> EquipRankRankLimit = new Item<int>(2); // the lowest equipment rank that ranks up: the shipped pieces' EquipRankValue
    public static readonly Item<int> EquipStarRankLimit = new Item<int>(2); // the lowest equipment rank that stars up: the shipped pieces' EquipRankValue
    public static readonly Item<int> QiYuPointMaxNum = new Item<int>(130);
    public static readonly Item<int> QiYuRefreshCost = new Item<int>(131);
    public static readonly Item<int> FinishQiyuTaskCost = new Item<int>(132);
    public static readonly Item<int> ServantStarShowMax = new Item<int>(5);
    public static readonly Misc FactionCopyChallengeMaxTimes = new Misc(3); // a day's maze challenges (the code gives no number)
    public static readonly Misc FactionStrategyNeed = new Misc(135);
    public static readonly Item<List<int>> ActivityReadPointList = new Item<List<int>>(new List<int>());
    public static readonly Item<string> BaiDuiWaiMaiUrl = new Item<string>("BaiDuiWaiMaiUrl");
    public static readonly Item<int> AutoQiangHuaTipMinCost = new Item<int>(138);
    public static readonly Item<int> AutoQiangHuaTipMaxCost = new Item<int>(139);
    public static readonly Item<int> SingleFightRankMaxCount = new Item<int>(140);
    public static readonly Item<int> PopularRankMaxCount = new Item<int>(141);
    public static readonly Item<int> WBossExploitRankMaxCount = new Item<int>(142);
    public static readonly Item<int> WBossOnceMaxHarmRankMaxCount = new Item<int>(143);
    public static readonly Item<int> AddStrongholdRateReward = new Item<int>(144);
    public static readonly Item<int> AddStrongholdRateCost = new Item<int>(145);
    public static readonly Item<int> AddStrongholdRateLastTime = new Item<int>(146);
    public static readonly Item<int> AddStrongholdRateValue = new Item<int>(147);
    public static readonly Item<List<int>> PhyServantFilterAtrrList = new Item<List<int>>(new List<int>());
    public static readonly Item<List<int>> MagicServantFilterAtrrList = new Item<List<int>>(new List<int>());
    public static readonly Item<List<int>> RecommendEquipRank = new Item<List<int>>(new List<int> { 30 }); // the team level that opens rank-3 recommendations; below it the rank-2 pieces
    public static readonly Item<int> CornuCopia1Cost = new Item<int>(20); // ingots of one cornucopia draw (the code gives no number)
    public static readonly Item<int> CornuCopia10Cost = new Item<int>(180); // ingots of ten draws (the code gives no number)
    public static readonly Item<int> CornuCopiaRankTime = new Item<int>(8640000); // the ranking phase after the end, in 1/100 s (one day; the code gives no number)
    public static readonly Item<int> CornuCopiaEliteRankScore = new Item<int>(154);
    public static readonly Item<int> TipLevelUpValue = new Item<int>(2); // the levels a servant is behind the team before its level bar's plus lights (a few)
    public static readonly Misc ArenaSpaceDefenceNumMax = new Misc(156);
    public static readonly Misc VALUE_CaveSpaceID = new Misc(157);
    public static readonly Misc FirstRechargeRewardID = new Misc(158);
    public static readonly Item<List<int>> MentalBookLevelLimit = new Item<List<int>>(new List<int> { 1, 1, 1, 1, 5, 10, 15, 20 }); // the team level each of the eight mental book slots opens at (chosen)
    public static readonly Item<int> ArenaSpaceID = new Item<int>(160);
    public static readonly Misc PlayerNameColor = new Misc(161);
    public static readonly Misc PlayerTextColor = new Misc(162);
    public static readonly Misc PrivateNameColor = new Misc(163);
    public static readonly Misc PrivateTextColor = new Misc(164);
    public static readonly Misc WordNameColor = new Misc(165);
    public static readonly Misc WordTextColor = new Misc(166);
    public static readonly Misc GuildNameColor = new Misc(167);
    public static readonly Misc GuildTextColor = new Misc(168);
    public static readonly Item<int> TabletOfTruceID = new Item<int>(169);
    public static readonly Item<int> HonorStarUpMax = new Item<int>(170);
    public static readonly Misc WenQuXingRecahValue = new Misc(171);
    public const float FirstTimeOut = 172;
    public const float DeltaTime = 173;
    public static readonly Item<int> PercentDenominator = new Item<int>(100);
    public static readonly Item<int> ServantStarUpMax = new Item<int>(175);
    public static readonly Item<List<int>> ServantRankLevelLimit = new Item<List<int>>(new List<int> { 1, 10, 20, 30, 40 });
    public static readonly Item<List<int>> MentalBookVipLimit = new Item<List<int>>(new List<int>());
    public static readonly Item<List<int>> ServantPropertyChangeTipAtrrList = new Item<List<int>>(new List<int> { 1, 3, 5, 7, 9 }); // the servant attributes AttributeNameStruct names
    public static readonly Item<int> RefreshNeedMoney = new Item<int>(20); // ingots for a paid refresh of the tower buff offer (the code gives no number)
    public static readonly Item<int> EquipRankUpMax = new Item<int>(2); // the last EquipUpgradeStruct rank (rows TemplateID*100+0..2)
    public static readonly Item<int> EquipStarUpZiMaxLimit = new Item<int>(181);
    public static readonly Item<int> EquipStarUpChengMaxLimit = new Item<int>(182);
    public static readonly Item<int> EquipStarUpJinMaxLimit = new Item<int>(183);
    public static readonly Item<int> FriendTiliReceiveMax = new Item<int>(20); // the day's stamina gifts received: the friend row's own check is 20
    public static readonly Item<int> AutoPlaySwitchTime = new Item<int>(185);
    public static readonly Item<int> TowerSpaceId = new Item<int>(186);
    public static readonly Misc CriticalBase = new Misc(187);
    public static readonly Misc CriticalLevelAdj = new Misc(188);
    public static readonly Misc CriticalRangeAdj = new Misc(189);
    public static readonly Misc CriticalDefenseBase = new Misc(190);
    public static readonly Misc CriticalDefenseLevelAdj = new Misc(191);
    public static readonly Misc CriticalDefenseRangeAdj = new Misc(192);
    public static readonly Item<int> DefaultBreak = new Item<int>(193);
    public static readonly Misc DamageAdj = new Misc(194);
    public static readonly Item<int> WulinMasterDialogLoadTime = new Item<int>(195);
    public static readonly Item<int> WulinMasterDialogIntervalTime = new Item<int>(196);
    public static readonly Item<int> WulinMasterDialogShowTime = new Item<int>(197);
    public static readonly Misc WulinMasterDialogNextTime = new Misc(198);
    public static readonly Item<int> WelfareProtectTime = new Item<int>(199);
    public const float FingerWidth = 1; // a finger's width in centimetres (cInputCommandDist turns it into pixels by dpi; the code gives no number)
    public static readonly Item<List<int>> AchieveTaskNumber = new Item<List<int>>(new List<int> { 10, 20, 40 });
    public const float MentalSweepVipLimit = 202;
    public static readonly Item<List<int>> ExpShopItemPrice = new Item<List<int>>(new List<int> { 50, 100 }); // their prices in ingots
    public static readonly Item<List<int>> MaidenExpCostList = new Item<List<int>>(new List<int>());
    public static readonly Item<int> ArenaWinRewardHonour = new Item<int>(205);
    public static readonly Item<int> SingleSaveTime = new Item<int>(206);
    public const float JiangHuFPS = 207;
    public static readonly Item<int> JiangHuMiddleNum = new Item<int>(208);
    public static readonly Item<int> JiangHuHighNum = new Item<int>(209);
    public static readonly Item<int> JiangHuLowNum = new Item<int>(210);
    public static readonly Item<int> FactionDonateMax = new Item<int>(10); // a day's donations (the tech window's "left/max"); the code gives no number
    public static readonly Item<int> MonthCardBuyLimitDay = new Item<int>(212);
    public static readonly Item<int> ArenaSpaceDefenceConfigID = new Item<int>(213);
    public static readonly Item<int> ArenaGuidRewardHonour = new Item<int>(214);
    public static readonly Item<int> RedPacketTime = new Item<int>(10); // seconds a pass of the red-packet banner takes: its 500 board and a label as wide, at the world notice's 100 a second
    public static readonly Item<int> RedPacketCount = new Item<int>(1); // passes of a red packet before it goes: once, as the world notice
    public static readonly Item<int> ReceiveHongbaoCount = new Item<int>(217);
    public static readonly Item<int> ArenaEnmeyTopCount = new Item<int>(218);
    public const float ArenaEnmeyAfterCount = 219;
    public static readonly Item<int> ClearCDFee = new Item<int>(220);
    public static readonly Item<int> ChatTextMaxCount = new Item<int>(221);
    public static readonly Item<int> ChatEnableTimes = new Item<int>(222);
    public static readonly Item<int> ChatResetTime = new Item<int>(223);
    public static readonly Item<int> BattleJoystick = new Item<int>(224);
    public static readonly Item<bool> RoundFightBattleSkip = new Item<bool>(false);
    public static readonly Item<int> ServantSkipHoldDownValue = new Item<int>(226);
    public static readonly Item<int> EnemySkipHoldDownValue = new Item<int>(227);
    public static readonly Item<int> SkipFailValue = new Item<int>(228);
    public static readonly Item<int> SkipWinValue = new Item<int>(229);
    public static readonly Item<int> ServantMagicActiveNeedStar = new Item<int>(2); // the hero star a magic activates at (stars run 1-5)
    public static readonly Item<int> ServantMagicStarUpMax = new Item<int>(5); // the last MagicStarStruct row
    public static readonly Item<int> ServantMagicRankUpMax = new Item<int>(5); // the last MagicUpgradeStruct row
    public static readonly Item<int> MentalRewardFightCount = new Item<int>(233);
    public static readonly Misc FeeForTruce = new Misc(234);
    public static readonly Misc GrabTimeLimit = new Misc(235);
    public static readonly Item<int> JianghuJoystick = new Item<int>(236);
    public static readonly Item<List<int>> AchieveTaskReward = new Item<List<int>>(new List<int> { 50, 100, 200 });
    public static readonly Item<int> GAME_ITEM_ID_HERO_DROP_CARD = new Item<int>(238);
    public static readonly Item<int> GAME_ITEM_ID_EQUIP_DROP_CARD = new Item<int>(239);
    public static readonly Item<int> GAME_ITEM_ID_MENTAL_DROP_CARD = new Item<int>(240);
    public static readonly Item<int> NewSystemOpenLimitLevelOpen = new Item<int>(10);
    public static readonly Item<int> MinHangReveiveInterval = new Item<int>(242);
    public static readonly Item<int> ArenaCanChallengeTopRank = new Item<int>(243);
    public static readonly Item<int> WorshipAddGold = new Item<int>(244);
    public static readonly Misc ArtiFactJinbiNeed = new Misc(245);
    public static readonly Item<int> RefreshAlertRedCount = new Item<int>(246);
    public static readonly Item<int> BuyLatticesCost = new Item<int>(247);
    public static readonly Item<int> RoundHeroMaxCount = new Item<int>(5); // a round fight's bouts: five picks a side (UICheLunZhanComponent.SetCelie), three won a victory
    public static readonly Item<int> MaxHangReveiveInterval = new Item<int>(249);
    public static readonly Item<int> NoticeTimeDelay = new Item<int>(1500); // ms: TouchNoticeComponent reads 1500 as 1.5 s
    public static readonly Item<int> WulinMasterStartDayInterval = new Item<int>(251);
    public static readonly Item<int> WulinDetailValidDays = new Item<int>(252);
    public static readonly Item<int> WulinDetailIntervalDay = new Item<int>(253);
    public static readonly Item<List<int>> MentalBookComposeCost = new Item<List<int>>(new List<int> { 1000, 2000, 3000, 4000, 5000, 6000 }); // the gold of a combine of six books, by their rank 1-6 (chosen)
    public static readonly Item<List<string>> Value_FightPowerTipsGoToConfig = new Item<List<string>>(new List<string> { "Mental", "Learn mental books", "icon_mental", ((int)WndModuleDefine.WNDMODULE.WND_MENTAL).ToString(),
        "Honor", "Rise in designation", "icon_honor", ((int)WndModuleDefine.WNDMODULE.WND_HONOR).ToString() });
    public static readonly Misc VALUE_SWITCHPET_CD = new Misc(256);
    public static readonly Misc VALUE_PlayBodyRadius = new Misc(257);
    public static readonly Item<int> GuideArenaGroupId = new Item<int>(258);
    public static readonly Item<bool> UseBugly = new Item<bool>(false);
    public static readonly Item<int> ActivityCardSecondVipLimit = new Item<int>(0); // the VIP level a result's second card needs (chosen: any)
    public static readonly Item<int> ActivityCardThirdVipLimit = new Item<int>(1); // and its third card (chosen)
    public static readonly Item<int> GameTipsStart = new Item<int>(262);
    public static readonly Item<int> GameTipsEnd = new Item<int>(263);
    public static readonly Item<int> TrankEquipRankUpItemId = new Item<int>(264);
    public static readonly Item<int> HoldDownValue = new Item<int>(1); // the power ratio past which the weaker side's hits are held down by it (1: always)
    public static readonly Item<int> HoldDownPercent = new Item<int>(1); // the hold-down factor on that ratio
    public static readonly Item<List<int>> BattleCheckAtrrList = new Item<List<int>>(new List<int>());
}
