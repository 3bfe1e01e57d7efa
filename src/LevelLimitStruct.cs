/*
 * Records for unlock and letter data. LetterStruct holds letter texts, icons, a direction type and
 * show and hide level ids. LevelLimitStruct gates a LevelLimitType by level, space and VIP values.
 * FeatureOpenReward adds a reward key and up to five typed conditions, and the pair record maps a
 * TaskDirectType to a LevelLimitType.
 */
using System;


public class LetterStruct : ViSealedData
{
    public string NpcIconName;
    public string TitleIconName;
    public string LetterBody;
    public string LetterSign;
    public string ButtonName;
    public ViEnum32<TaskDirectType> DirectType;
    public Int32 ShowLevelID;
    public Int32 HideLevelID;
    public Int32 AutoShow;
};
public class LevelLimitStruct : ViSealedData
{
    public ViEnum32<LevelLimitType> kLimitType;
    public string strIconName;
    public Int32 iNeedLevel;
    public string strDescribe;
    public string strDirection;
    public Int32 LimitSpaceID;
    public Int32 IsShowLimit;
    public Int32 VIPLimit;
};

public class FeatureOpenReward : ViSealedData
{
    public string strIconName;
    public string strDescribe;
    public string strDirection;
    public Int32 IsFeature;
    public ViForeignKey32<RewardStruct> RewardID = new ViForeignKey32<RewardStruct>();
    public Int32 indexForRank;
    public Int32 ShowItemID;
    /// <summary>
    /// Static, so it is already set when ConditionNodeList below is built with five slots.
    /// </summary>
    private static UInt32 FEATURE_CONDITION_MAX = 5;
    public class ConditionNode
    {
        public ViEnum32<FeatureConditionType> ConditionType;
        public Int32 ConditionValue;//参数,根据ConditionType的不同而改变
    };
    public ViStaticArray<ConditionNode> ConditionNodeList = new ViStaticArray<ConditionNode>(FEATURE_CONDITION_MAX);

};

public class TaskDirectType_LevelLimitType_Pair : ViSealedData
{
    public ViEnum32<TaskDirectType> TaskDirectType;
    public ViEnum32<LevelLimitType> LevelLimitType;
};
