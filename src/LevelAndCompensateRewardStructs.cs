/*
 * Level and compensation rewards each hold one RewardStruct key, created with the record.
 * LoginCompensateStruct holds three integer settings and an icon name.
 */
using System;
public class LevelRewardStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> RewardItem = new ViForeignKey32<RewardStruct>();
};

public class CompensateRewardStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> RewardID = new ViForeignKey32<RewardStruct>();
};

public class LoginCompensateStruct : ViSealedData
{
    public Int32 InitAddValue;	//	    初始充值转金币比例	2s
public Int32 DoubleRate;	//	    双倍金币百分比	2s
public Int32 DoubleInitValue;	//	    双倍金币初始充值数额	2s
public string IconName;
};
