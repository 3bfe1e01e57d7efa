/// <summary>
/// 窗口相关的常量
/// </summary>
public class cWnd
{
    /// <summary>
    /// 窗口层级（也用作界面音效的优先级）
    /// </summary>
    public static class Layer
    {
        /// <summary>
        /// 消息框层
        /// </summary>
        public const int MsgBoxLayer = 150;
    }
}
