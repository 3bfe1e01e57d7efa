/// <summary>
/// Holds one task's configuration: enum-typed main, detail, reset and direction kinds, and two
/// RewardStruct foreign keys that start as default keys. The rest are plain ints and strings, such
/// as PrevTaskID, the level limits, the counts and the parameters.
/// </summary>
public class TaskStruct : ViSealedData
{
    public ViEnum32<TaskMainType> MainType;
    public ViEnum32<TaskDetailType> DetailType;
    public ViEnum32<TaskResetType> TaskTimeType;
    public ViForeignKey32<RewardStruct> TaskReward = default(ViForeignKey32<RewardStruct>);
    public ViForeignKey32<RewardStruct> ExtraTaskReward = default(ViForeignKey32<RewardStruct>);
    public int IsMainTask;
    public string TaskIcon;
    public int LevelLimit;
    public int NeedCount;
    public int NeedDisappear;
    public ViEnum32<TaskDirectType> DirectType;
    public int DirectParamter;
    public int PrevTaskID;
    public string ShowMessage;
    public int TaskParamter1;
    public int TaskParamter2;
    //客户端显示等级限制,类似装备一样
    public int ClientLevelLimit; 
    public int ShowLevel; //显示级别
}
