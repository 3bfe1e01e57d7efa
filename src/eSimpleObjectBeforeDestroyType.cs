/// <summary>
/// 简单对象池对象销毁前的处理方式
/// </summary>
public enum eSimpleObjectBeforeDestroyType
{
    MOBDT_NoOperation = 0,
}
