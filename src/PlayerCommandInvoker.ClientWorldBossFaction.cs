/*
 * Decodes server-to-client messages for a Player. Each static handler wraps the incoming string
 * parameters in its own ViStringIStream and reads the fields in a fixed order with the matching
 * serializers. If any read fails, or any data is left over after the last field, the handler
 * returns false without touching the entity. Only a fully decoded message is forwarded, as typed
 * arguments, to the Player method of the same name, and the handler then returns true. Handlers
 * share no state, so the field order in each one must match the order in which the sender wrote
 * them.
 */
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    public static bool Client_158_OnResponeSingleChargeRewardConfig(Player entity, List<string> paramList)
    {
        // A new stream is built for every call, so a half-read message cannot leak position or
        // data into the next one.
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        byte index = 0;
        // Each read both checks for and consumes its field. Returning false at the first failure
        // means nothing later is read and the entity is never called with partly filled values.
        if (!UInt8Serializer.Read(iS, ref index)) return false;

        uint cumulateGold = 0;
        if (!UInt32Serializer.Read(iS, ref cumulateGold)) return false;

        ulong rmb = 0;
        if (!UInt64Serializer.Read(iS, ref rmb)) return false;

        // The property is created up front and passed by ref, so the serializer fills in this
        // instance instead of needing to produce one.
        ActionHeaderProperty actionHeader = new ActionHeaderProperty();
        if (!ActionHeaderPropertySerializer.Read(iS, ref actionHeader)) return false;

        // List fields start as null and are handed back by the serializer through the ref
        // argument. Single-object fields, as on the line above, are allocated first instead.
        List<SingleChargeRewardProperty> data = null;
        if (!SingleChargeRewardPropertySerializer.Read(iS, ref data)) return false;

        // A message with more parameters than this layout expects is rejected rather than silently
        // truncated. For example, one extra trailing value leaves RemainLength above zero and the
        // handler returns false.
        if (iS.RemainLength != 0) return false;

        // The call is reached only after every field has decoded and the stream is exhausted, so
        // the Player method always receives a complete set of values.
        entity.OnResponeSingleChargeRewardConfig(index, cumulateGold, rmb, actionHeader, data);

        return true;
    }

    /// <summary>
    /// Shares the index, cumulateGold and rmb prefix with the handler above but has no action
    /// header. The list therefore follows the 64-bit rmb directly.
    /// </summary>
    public static bool Client_159_OnResponeDayConsumeRewardConfig(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        byte index = 0;
        if (!UInt8Serializer.Read(iS, ref index)) return false;

        uint cumulateGold = 0;
        if (!UInt32Serializer.Read(iS, ref cumulateGold)) return false;

        ulong rmb = 0;
        if (!UInt64Serializer.Read(iS, ref rmb)) return false;

        List<DayConsumeRewardDataProperty> data = null;
        if (!DayConsumeRewardDataPropertySerializer.Read(iS, ref data)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeDayConsumeRewardConfig(index, cumulateGold, rmb, data);

        return true;
    }

    /// <summary>
    /// Same three-field prefix as the config handlers above. An extra 32-bit time value sits
    /// between rmb and the award list, so the list is read one field later than in the previous
    /// handler.
    /// </summary>
    public static bool Client_160_OnResponeAccumulateActionConfig(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        byte index = 0;
        if (!UInt8Serializer.Read(iS, ref index)) return false;

        uint cumulateGold = 0;
        if (!UInt32Serializer.Read(iS, ref cumulateGold)) return false;

        ulong rmb = 0;
        if (!UInt64Serializer.Read(iS, ref rmb)) return false;

        uint time = 0;
        if (!UInt32Serializer.Read(iS, ref time)) return false;

        List<AccumulateRewardDataProperty> awards = null;
        if (!AccumulateRewardDataPropertySerializer.Read(iS, ref awards)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeAccumulateActionConfig(index, cumulateGold, rmb, time, awards);

        return true;
    }

    /// <summary>
    /// Field layout matches the day-consume handler: byte, 32-bit, 64-bit, then one list. Only the
    /// element serializer differs.
    /// </summary>
    public static bool Client_161_OnResponeLevelLimitChargeGiftConfig(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        byte index = 0;
        if (!UInt8Serializer.Read(iS, ref index)) return false;

        uint cumulateGold = 0;
        if (!UInt32Serializer.Read(iS, ref cumulateGold)) return false;

        ulong rmb = 0;
        if (!UInt64Serializer.Read(iS, ref rmb)) return false;

        List<LevelLimitChargeGiftDataProperty> data = null;
        if (!LevelLimitChargeGiftDataPropertySerializer.Read(iS, ref data)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeLevelLimitChargeGiftConfig(index, cumulateGold, rmb, data);

        return true;
    }

    /// <summary>
    /// Single-list messages such as this one succeed only if the list serializer consumes every
    /// parameter. Anything after the list fails the RemainLength check.
    /// </summary>
    public static bool Client_162_OnResponePlayerActivityRankData(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<ActicityRankProperty> Propettys = null;
        if (!ActicityRankPropertySerializer.Read(iS, ref Propettys)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerActivityRankData(Propettys);

        return true;
    }

    public static bool Client_163_OnResponePlayerDoubleRewardData(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<DoubleRewardProperty> DoubleRewardProperty = null;
        if (!DoubleRewardPropertySerializer.Read(iS, ref DoubleRewardProperty)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerDoubleRewardData(DoubleRewardProperty);

        return true;
    }

    public static bool Client_164_OnResponePlayerRechargeShopData(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<RechargeShopProperty> RechargeShopPropertys = null;
        if (!RechargeShopPropertySerializer.Read(iS, ref RechargeShopPropertys)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerRechargeShopData(RechargeShopPropertys);

        return true;
    }

    /// <summary>
    /// Reads one DailyRechargeProperty object followed by a list of DaliyRechargeLevel entries, in
    /// that order.
    /// </summary>
    public static bool Client_165_OnResponePlayerActivityDailyRecharge(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        DailyRechargeProperty DailyRechargeProperty = new DailyRechargeProperty();
        if (!DailyRechargePropertySerializer.Read(iS, ref DailyRechargeProperty)) return false;

        List<DaliyRechargeLevel> Levels = null;
        if (!DaliyRechargeLevelSerializer.Read(iS, ref Levels)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerActivityDailyRecharge(DailyRechargeProperty, Levels);

        return true;
    }

    public static bool Client_166_OnResponePlayerRechargeFestivalData(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<RechargeFestivalProperty> RechargeFestivalPropertys = null;
        if (!RechargeFestivalPropertySerializer.Read(iS, ref RechargeFestivalPropertys)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerRechargeFestivalData(RechargeFestivalPropertys);

        return true;
    }

    /// <summary>
    /// Five scalars are read in this order: a 32-bit id, a string, a 32-bit time, a 64-bit HP and a
    /// 32-bit level. Swapping any two would misalign every field after them.
    /// </summary>
    public static bool Client_167_OnResWorldBossData(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        uint BossResID = 0;
        if (!UInt32Serializer.Read(iS, ref BossResID)) return false;

        string FromPlayerName = null;
        if (!StringSerializer.Read(iS, ref FromPlayerName)) return false;

        uint LastTime = 0;
        if (!UInt32Serializer.Read(iS, ref LastTime)) return false;

        // HP is read as an unsigned 64-bit value here and in the next handler, unlike the 32-bit
        // fields around it.
        ulong HP = 0;
        if (!UInt64Serializer.Read(iS, ref HP)) return false;

        uint Level = 0;
        if (!UInt32Serializer.Read(iS, ref Level)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResWorldBossData(BossResID, FromPlayerName, LastTime, HP, Level);

        return true;
    }

    public static bool Client_168_OnResPkWorldBoss(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        uint BossResID = 0;
        if (!UInt32Serializer.Read(iS, ref BossResID)) return false;

        ulong HP = 0;
        if (!UInt64Serializer.Read(iS, ref HP)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResPkWorldBoss(BossResID, HP);

        return true;
    }

    public static bool Client_169_OnResPkWorldBossResult(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        uint BossID = 0;
        if (!UInt32Serializer.Read(iS, ref BossID)) return false;

        // Harm is decoded as a signed 32-bit value, while Score and Rank are unsigned. A negative
        // Harm therefore passes through unchanged.
        int Harm = 0;
        if (!Int32Serializer.Read(iS, ref Harm)) return false;

        uint Score = 0;
        if (!UInt32Serializer.Read(iS, ref Score)) return false;

        uint Rank = 0;
        if (!UInt32Serializer.Read(iS, ref Rank)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResPkWorldBossResult(BossID, Harm, Score, Rank);

        return true;
    }

    /// <summary>
    /// The whole payload is a single byte, so FightedCount ranges from 0 to 255.
    /// </summary>
    public static bool Client_170_OnResWorldBossBuyCDTime(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        byte FightedCount = 0;
        if (!UInt8Serializer.Read(iS, ref FightedCount)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResWorldBossBuyCDTime(FightedCount);

        return true;
    }

    /// <summary>
    /// ResID is read as unsigned 64-bit here, whereas the boss-data handlers use 32 bits for
    /// BossResID.
    /// </summary>
    public static bool Client_171_NotifyWorldBossHarmMessage(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        uint BossID = 0;
        if (!UInt32Serializer.Read(iS, ref BossID)) return false;

        ulong ResID = 0;
        if (!UInt64Serializer.Read(iS, ref ResID)) return false;

        // Both lists are read independently and forwarded exactly as decoded. No comparison of
        // their lengths is made in this handler.
        List<string> FromPlayerName = null;
        if (!StringSerializer.Read(iS, ref FromPlayerName)) return false;

        List<ulong> Harm = null;
        if (!UInt64Serializer.Read(iS, ref Harm)) return false;

        if (iS.RemainLength != 0) return false;

        entity.NotifyWorldBossHarmMessage(BossID, ResID, FromPlayerName, Harm);

        return true;
    }

    /// <summary>
    /// This handler and the next share a header of a 32-bit BossID and a 64-bit ResID. They differ
    /// only in the element type of the rank list that follows.
    /// </summary>
    public static bool Client_172_NotifyWBossExploitRankMessage(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        uint BossID = 0;
        if (!UInt32Serializer.Read(iS, ref BossID)) return false;

        ulong ResID = 0;
        if (!UInt64Serializer.Read(iS, ref ResID)) return false;

        List<WBossExploitRankProperty> BossProperty = null;
        if (!WBossExploitRankPropertySerializer.Read(iS, ref BossProperty)) return false;

        if (iS.RemainLength != 0) return false;

        entity.NotifyWBossExploitRankMessage(BossID, ResID, BossProperty);

        return true;
    }

    public static bool Client_173_NotifyWBossOnceMaxHarmRankMessage(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        uint BossID = 0;
        if (!UInt32Serializer.Read(iS, ref BossID)) return false;

        ulong ResID = 0;
        if (!UInt64Serializer.Read(iS, ref ResID)) return false;

        List<WBossOnceMaxHarmRankProperty> BossProperty = null;
        if (!WBossOnceMaxHarmRankPropertySerializer.Read(iS, ref BossProperty)) return false;

        if (iS.RemainLength != 0) return false;

        entity.NotifyWBossOnceMaxHarmRankMessage(BossID, ResID, BossProperty);

        return true;
    }

    /// <summary>
    /// BossResID is read as a signed 32-bit value in this handler and the next, while the
    /// world-boss data handlers read a field of the same name as unsigned.
    /// </summary>
    public static bool Client_174_OnResWBossExploitRankList(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        int BossResID = 0;
        if (!Int32Serializer.Read(iS, ref BossResID)) return false;

        List<WBossExploitRankProperty> BossProperty = null;
        if (!WBossExploitRankPropertySerializer.Read(iS, ref BossProperty)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResWBossExploitRankList(BossResID, BossProperty);

        return true;
    }

    public static bool Client_175_OnResWBossOnceMaxHarmRankList(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        int BossResID = 0;
        if (!Int32Serializer.Read(iS, ref BossResID)) return false;

        List<WBossOnceMaxHarmRankProperty> BossProperty = null;
        if (!WBossOnceMaxHarmRankPropertySerializer.Read(iS, ref BossProperty)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResWBossOnceMaxHarmRankList(BossResID, BossProperty);

        return true;
    }

    /// <summary>
    /// A status byte is followed by a signed 64-bit DetailID. Both are passed through without range
    /// checks.
    /// </summary>
    public static bool Client_176_OnResponeWulinDetailID(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        byte Status = 0;
        if (!UInt8Serializer.Read(iS, ref Status)) return false;

        long DetailID = 0;
        if (!Int64Serializer.Read(iS, ref DetailID)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeWulinDetailID(Status, DetailID);

        return true;
    }

    /// <summary>
    /// Two lists are read back to back. The second starts exactly where the first serializer stops,
    /// so both must decode fully for the message to be accepted.
    /// </summary>
    public static bool Client_177_OnResponePlayerFindFaction(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<FactionProperty> Factions = null;
        if (!FactionPropertySerializer.Read(iS, ref Factions)) return false;

        List<FactionApplyProperty> Applies = null;
        if (!FactionApplyPropertySerializer.Read(iS, ref Applies)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFindFaction(Factions, Applies);

        return true;
    }

    /// <summary>
    /// The same FactionApplyPropertySerializer used for applications above decodes the InvitedMe
    /// list here. Only the first list's element type differs from the find-faction handler.
    /// </summary>
    public static bool Client_178_OnResponePlayerFactionList(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<FactionRankProperty> Factions = null;
        if (!FactionRankPropertySerializer.Read(iS, ref Factions)) return false;

        List<FactionApplyProperty> InvitedMe = null;
        if (!FactionApplyPropertySerializer.Read(iS, ref InvitedMe)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionList(Factions, InvitedMe);

        return true;
    }

    /// <summary>
    /// A single FactionProperty is filled in place rather than a list, so this message carries
    /// exactly one faction.
    /// </summary>
    public static bool Client_179_OnResponePlayerFactionOfPlayerID(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        FactionProperty Faction = new FactionProperty();
        if (!FactionPropertySerializer.Read(iS, ref Faction)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionOfPlayerID(Faction);

        return true;
    }

    public static bool Client_180_OnResponePlayerFactionMemberList(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<FactionMemberProperty> Members = null;
        if (!FactionMemberPropertySerializer.Read(iS, ref Members)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionMemberList(Members);

        return true;
    }

    public static bool Client_181_OnResponePlayerFactionApplyList(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<FactionApplyProperty> Applies = null;
        if (!FactionApplyPropertySerializer.Read(iS, ref Applies)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionApplyList(Applies);

        return true;
    }

    public static bool Client_182_OnResponePlayerFactionInviteList(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<PlayerFactionInvite> Invites = null;
        if (!PlayerFactionInviteSerializer.Read(iS, ref Invites)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionInviteList(Invites);

        return true;
    }

    public static bool Client_183_OnResponePlayerFactionTodayDonate(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        int Coin = 0;
        if (!Int32Serializer.Read(iS, ref Coin)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionTodayDonate(Coin);

        return true;
    }

    /// <summary>
    /// Carries no fields. Because the stream is checked for remaining data straight after Init, any
    /// parameter at all makes the handler return false and the entity is not notified.
    /// </summary>
    public static bool Client_184_OnResponePlayerFactionOk(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionOk();

        return true;
    }

    public static bool Client_185_OnResponePlayerFactionAgreeOk(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionAgreeOk();

        return true;
    }

    /// <summary>
    /// MaterialResetTimes comes first as an unsigned 32-bit value, followed by the enemy list.
    /// </summary>
    public static bool Client_186_OnResponePlayerFactionSpaceEnemies(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        uint MaterialResetTimes = 0;
        if (!UInt32Serializer.Read(iS, ref MaterialResetTimes)) return false;

        List<FactionSpaceEnemy> Enemies = null;
        if (!FactionSpaceEnemySerializer.Read(iS, ref Enemies)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionSpaceEnemies(MaterialResetTimes, Enemies);

        return true;
    }

    /// <summary>
    /// A 32-bit missionID precedes the rank entries, so the list is read only after that number has
    /// been consumed.
    /// </summary>
    public static bool Client_187_OnResponePlayerFactionSpaceRankList(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        uint missionID = 0;
        if (!UInt32Serializer.Read(iS, ref missionID)) return false;

        List<FactionSpaceRankProperty> items = null;
        if (!FactionSpaceRankPropertySerializer.Read(iS, ref items)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionSpaceRankList(missionID, items);

        return true;
    }

    /// <summary>
    /// A signed 32-bit donateToday is the only field, so any further parameter fails the length
    /// check.
    /// </summary>
    public static bool Client_188_OnResponePlayerFactionContribution(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        int donateToday = 0;
        if (!Int32Serializer.Read(iS, ref donateToday)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionContribution(donateToday);

        return true;
    }

    /// <summary>
    /// Has no payload, like the other parameterless handlers. It succeeds only when the parameter
    /// list decodes to nothing.
    /// </summary>
    public static bool Client_189_OnResponePlayerFactionFightError(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerFactionFightError();

        return true;
    }

    public static bool Client_190_OnResponeExchangeHeroChipOk(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        int DropResID = 0;
        if (!Int32Serializer.Read(iS, ref DropResID)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeExchangeHeroChipOk(DropResID);

        return true;
    }

    /// <summary>
    /// Three signed 32-bit values are read in the order ID, Hongbaos, Group and forwarded in that
    /// same order.
    /// </summary>
    public static bool Client_191_OnResponeHongbao(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        int ID = 0;
        if (!Int32Serializer.Read(iS, ref ID)) return false;

        int Hongbaos = 0;
        if (!Int32Serializer.Read(iS, ref Hongbaos)) return false;

        int Group = 0;
        if (!Int32Serializer.Read(iS, ref Group)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeHongbao(ID, Hongbaos, Group);

        return true;
    }

    /// <summary>
    /// Two unsigned 32-bit ids are followed by a signed 64-bit Staticexp.
    /// </summary>
    public static bool Client_192_OnResponeSwordFightHeroMessage(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        uint servantID = 0;
        if (!UInt32Serializer.Read(iS, ref servantID)) return false;

        uint servantResID = 0;
        if (!UInt32Serializer.Read(iS, ref servantResID)) return false;

        long Staticexp = 0;
        if (!Int64Serializer.Read(iS, ref Staticexp)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeSwordFightHeroMessage(servantID, servantResID, Staticexp);

        return true;
    }

    /// <summary>
    /// ServantInPlayerProperty is pre-allocated and filled by reference, like the other
    /// single-object fields in this class.
    /// </summary>
    public static bool Client_193_OnResponeEnterSwordFightHero(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        ServantInPlayerProperty servantInPlayerProperty = new ServantInPlayerProperty();
        if (!ServantInPlayerPropertySerializer.Read(iS, ref servantInPlayerProperty)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeEnterSwordFightHero(servantInPlayerProperty);

        return true;
    }

    public static bool Client_194_OnResponeSwordFightResult(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        byte type = 0;
        if (!UInt8Serializer.Read(iS, ref type)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeSwordFightResult(type);

        return true;
    }

    /// <summary>
    /// Has no payload. It succeeds only when the stream holds nothing, as in the other
    /// parameterless handlers.
    /// </summary>
    public static bool Client_195_OnResponePlayerSwordFightHeroCountMax(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerSwordFightHeroCountMax();

        return true;
    }

    public static bool Client_196_OnResponePlayerSwordFightReward(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        // RewardItems is created first and passed by reference so the serializer can fill it.
        RewardItems items = new RewardItems();
        if (!RewardItemsSerializer.Read(iS, ref items)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerSwordFightReward(items);

        return true;
    }

    /// <summary>
    /// A 16-bit errorCode comes first, then the result string. The string is passed on exactly as
    /// decoded.
    /// </summary>
    public static bool Client_197_OnResponeExecLuaScriptResult(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        ushort errorCode = 0;
        if (!UInt16Serializer.Read(iS, ref errorCode)) return false;

        string result = null;
        if (!StringSerializer.Read(iS, ref result)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponeExecLuaScriptResult(errorCode, result);

        return true;
    }

    /// <summary>
    /// Unlike the config handlers near the top, rmb is read here as an unsigned 32-bit value. A
    /// sender writing 64 bits would leave data behind and the message would be rejected.
    /// </summary>
    public static bool Client_198_SendTalingData(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        string eventKey = null;
        if (!StringSerializer.Read(iS, ref eventKey)) return false;

        uint level = 0;
        if (!UInt32Serializer.Read(iS, ref level)) return false;

        uint vipLevel = 0;
        if (!UInt32Serializer.Read(iS, ref vipLevel)) return false;

        uint gold = 0;
        if (!UInt32Serializer.Read(iS, ref gold)) return false;

        uint rmb = 0;
        if (!UInt32Serializer.Read(iS, ref rmb)) return false;

        if (iS.RemainLength != 0) return false;

        entity.SendTalingData(eventKey, level, vipLevel, gold, rmb);

        return true;
    }

	/// <summary>
	/// Reads a single list of CornucopiaDataProperty and requires that nothing follows it.
	/// </summary>
	public static bool Client_199_OnResponePlayerCornucopiaData(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        List<CornucopiaDataProperty> Cornucopias = null;
        if (!CornucopiaDataPropertySerializer.Read(iS, ref Cornucopias)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerCornucopiaData(Cornucopias);

        return true;
    }

    /// <summary>
    /// Money is read as a signed 32-bit value, so negative amounts are forwarded unchanged.
    /// </summary>
    public static bool Client_200_OnResponePlayerCornucopiaMoney(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        int Money = 0;
        if (!Int32Serializer.Read(iS, ref Money)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerCornucopiaMoney(Money);

        return true;
    }

    /// <summary>
    /// The signed group id is read before the rank list. Both reach the Player method only if the
    /// stream ends exactly after the list.
    /// </summary>
    public static bool Client_201_OnResponePlayerCornucopiaRankList(Player entity, List<string> paramList)
    {
        ViStringIStream iS = new ViStringIStream();
        iS.Init(paramList);

        int CornucopiaGroupId = 0;
        if (!Int32Serializer.Read(iS, ref CornucopiaGroupId)) return false;

        List<CornucopiaRankProperty> Rank = null;
        if (!CornucopiaRankPropertySerializer.Read(iS, ref Rank)) return false;

        if (iS.RemainLength != 0) return false;

        entity.OnResponePlayerCornucopiaRankList(CornucopiaGroupId, Rank);

        return true;
    }
}
