/// <summary>
/// 主界面底部栏打开时选中的页签
/// </summary>
public enum MAIN_BOTTOM_TYPE
{
    NULL = 0,   //不选中任何页签
}
