/// <summary>
/// 全局场景标志
/// </summary>
public class file_global
{
    /// <summary>
    /// 当前是否在分享图片场景中
    /// </summary>
    public static bool _IsFacebookSharePictureScene = false;
}
