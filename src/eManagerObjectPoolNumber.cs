/// <summary>
/// 管理器对象池的默认容量
/// </summary>
public enum eManagerObjectPoolNumber
{
    MOP_SkillManagerHandler = 16,
}
