/// <summary>
/// Buff覆盖规则（对应Buff表的 Cover 列）
/// </summary>
public enum BuffCover
{
    None = 0,       //不覆盖：已有同类Buff时新Buff无效
    Hold = 1,       //保持：保留已有Buff
    Replace = 2,    //替换：新Buff替换已有Buff
    Overlay = 3,    //叠加
    KeyClear = 4,   //按关键字清除已有Buff
}
