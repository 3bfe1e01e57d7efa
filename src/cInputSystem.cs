using UnityEngine;

/// <summary>
/// 输入系统：手动输入的总开关，以及判断双击用的上次点击时间和位置
/// </summary>
public class cInputSystem
{
    /// <summary>
    /// 禁止手动输入（剧情、镜头动画时）
    /// </summary>
    public static bool DisableManualInput = false;

    /// <summary>
    /// 上次点击的时间（0 表示没有）
    /// </summary>
    public static float m_s_fCurTime = 0f;
    /// <summary>
    /// 上次点击的屏幕位置
    /// </summary>
    public static Vector3 m_s_VecPrePos = Vector3.zero;
    /// <summary>
    /// 双击的最长间隔（秒）
    /// </summary>
    public static float m_s_fDoubleTime = 0.3f;
    /// <summary>
    /// 双击两次点击的最大距离（像素）
    /// </summary>
    public static float m_s_fdoubleDis = 30f;

    public static void Init()
    {
        DisableManualInput = false;
        m_s_fCurTime = 0f;
        m_s_VecPrePos = Vector3.zero;
    }
}
