/*
 * Mental-book records. MentalBookStruct is a book template with a slot position, level cap, rank,
 * attribute key with base and growth values, suit and talent ids, and five LootNode slots.
 * MentalBookLevelUpStruct lists up to seven rank steps, each with a gold cost and three item
 * costs. The remaining classes cover resonance attribute bonuses, suit bonuses, rob chances, score
 * rewards and change costs.
 */
using System;

//心法属性
public class MentalBookStruct : ViSealedData
{
    private static UInt32 LOOT_MAX = 5;
    public String IconName;	//	界面显示资源信息	25s
    public ViEnum32<MentalPostionType> PostionType;
    public Int32 MentalMaxLevel;
    public Int32 MentalRankValue;//	心法品阶	25s
    public Int32 MentalComposeChance;
    /// <summary>
    /// Created with the record, like the attribute keys in the resonance and suit nodes below.
    /// </summary>
    public ViForeignKey32<AttributeNameStruct> PropertyID = new ViForeignKey32<AttributeNameStruct>();	//	属性类型	25s
    public Int32 PropertyBaseValue;	//	初始属性	25s
    public Int32 PropertyGrowthValue;	//	属性成长值	1s
    public Int32 MentalSuitID;//心法套件
    public Int32 MentalTalentID;	//	心法天赋	25s
    public Int32 MentaChangeRate;	//	更换成功几率	25s
    public ViStaticArray<LootNode> LootNodeList = new ViStaticArray<LootNode>(LOOT_MAX);
    
}


public class MentalBookLevelUpStruct : ViSealedData
{
    private static UInt32 RANK_MAX = 7;
    private static UInt32 NEED_TEIM_MAX = 3;
    public class CostItemNode
    {
        public Int32 ItemID;
        public Int32 ItemCount;
    };
    public class MentalBookRankNode
    {
        public Int32 RankValue;
        public Int32 NeedGold;
        /// <summary>
        /// NEED_TEIM_MAX is a private static of the outer class. The nested class can still use it,
        /// which gives each rank step three cost slots.
        /// </summary>
        public ViStaticArray<CostItemNode> CostItemNodeList = new ViStaticArray<CostItemNode>(NEED_TEIM_MAX);

    };
    public Int32 NeedTeamlevel;
    public ViStaticArray<MentalBookRankNode> MentalBookRankNodeList = new ViStaticArray<MentalBookRankNode>(RANK_MAX);
};
//心法共鸣
public class MentalResonanceStruct : ViSealedData
{
    private static UInt32 PROPERTY_MAX = 5;
    public ViEnum32<MentalMasterType> MasterType;
    public Int32 MinNeedLevel;
    public class ResonancePropertyNode
    {

        public ViForeignKey32<AttributeNameStruct> PropertyID = new ViForeignKey32<AttributeNameStruct>();
        public Int32 PropertyValue;	//	百分比值	25s
    };

    /// <summary>
    /// Holds five ResonancePropertyNode slots, although it has the same name as the rank list in
    /// MentalBookLevelUpStruct.
    /// </summary>
    public ViStaticArray<ResonancePropertyNode> MentalBookRankNodeList = new ViStaticArray<ResonancePropertyNode>(PROPERTY_MAX);
}

//心法套装
public class MentalSuitStruct : ViSealedData
{
    public Int32 MentalSuitID;
    private static UInt32 MENTAI_SUIT_MAX = 5;
    public class SuitStructNode
    {
        public ViForeignKey32<AttributeNameStruct> PropertyID = new ViForeignKey32<AttributeNameStruct>();
        public Int32 PropertyValue;

    };

    public ViStaticArray<SuitStructNode> SuitStructNodeList = new ViStaticArray<SuitStructNode>(MENTAI_SUIT_MAX);
}

//心法抢夺
public class MentalRobChanceStruct:ViSealedData
{

    public Int32 InitChance;

    public Int32 MaxAppareCount;
    public ViValueRange EnemyRange;
    public Int32 AddMentalScore;

}
//心法奖励
public class MentalScoreRewardStruct:ViSealedData
{
    public ViForeignKey32<RewardStruct> ScoreReward = new ViForeignKey32<RewardStruct>();
}

public class MentalChangeCostStruct : ViSealedData
{
    public Int32 MentalRank;
    public Int32 MentalChangeCount;
    public Int32 ChangeCost;
}
