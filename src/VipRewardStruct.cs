/// <summary>
/// Holds one VIP level's settings. They include a money threshold, the daily and charge reward ids,
/// the shown and real prices, the sweep type and value, the label strings, and whether and with
/// which icon the level shows in the VIP tab. Then comes a long run of int caps on buy counts, shop
/// refreshes and fight resets. Every field is a plain int or string, with no foreign keys, so the
/// reward ids are bare numbers.
/// </summary>
public class VipRewardStruct : ViSealedData
{
    //首充赠送的道具
    public int MinNeedMoney;
    public int DailyReward;
    public int ChargeReward;
    public int ShowMoney;//杀秼价
    public int RealMoney;//实际价
    public int CraftSweepType;
    public int CraftSweepValue;

    //检测VIP等级随机提示。
    public string VIPNextLevelLabel;

    //VIP每日礼包-可以亲门则。
    public string VIPOncePackLabel;

    //show in VIP Tab;
    public int ShowInVIPTab;
    public string VipTabIcon;

    //以下数据是商店的购买次数
    public int BuyTiliMax;
    public int BuyGoldMax;
    public int BuyJingliMax;
    public int BuyZhenqiMax;
    public int BuyArenaFightMax;
     //活动商店刷新次数
    public int BuyActivityBossMax;
    public int BuyActivityThiefMax;
    public int BuyActivityMoneyMax;
    public int BuyActivityPosionMax;
    public int BuyActivityTongRenMax;
    public int BuyActivityWanHuaMax;

    public int BuyCraftMax;
    public int AddFriendMax;
    public int BuyRoundFightMax;
    public int MentalCollectMax;
    public int BuyActivityGouYuMax;
    public int MaidenBuySingleMax;
    public int MentalRefreshMax;
    public int WuDaoReceiveMax;
    public int BuyEliteSpaceMax;

    /// <summary>
    /// 商店刷新次数
    /// </summary>
    public int NormalShopRefreshMax;
    public int ArenaShopRefreshMax;
    public int CrafShopRefreshMax;
    public int SwordShopRefreshMax;
    public int WudaoShopRefreshMax;
    public int HeroShopRefreshMax;

    public int AdventureBuyMax;
    public int BossShopRefreshMax;
    public int FactionCasinoRefreshMax;
    public int RoundFightShopRefreshMax;

    public int WudaoFightResetMax;
    public int FactionFightResetMax;
}
