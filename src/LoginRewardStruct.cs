/// <summary>
/// Login reward record holding one RewardStruct key, created with the record.
/// </summary>
public class LoginRewardStruct : ViSealedData
{
    public ViForeignKey32<RewardStruct> RewardItem = new ViForeignKey32<RewardStruct>();


};
