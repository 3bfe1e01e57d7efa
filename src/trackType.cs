/// <summary>
/// 获取途径的跳转类型
/// </summary>
public enum trackType
{
    TRACK_JUMP_2_SPACE = 1,
    TRACK_JUMP_2_MODULE = 2,
}
