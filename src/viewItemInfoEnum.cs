/// <summary>
/// 物品详情窗口的查看方式
/// </summary>
public enum viewItemInfoEnum
{
    ViewOnly = 0,
    ViewToPutOn = 1,
    ViewToCombine = 2,
    ViewToGather = 3,
}
