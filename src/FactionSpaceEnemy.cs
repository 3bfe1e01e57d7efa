/// <summary>
/// 帮派副本中一个敌人的状态（触发器编号与剩余血量），上报服务器用
/// </summary>
public struct FactionSpaceEnemy
{
    public uint TriggerID;
    public int LeftHP;
}
