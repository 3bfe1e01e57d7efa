/// <summary>
/// 角色受击表现类型
/// </summary>
public enum EnCharacterHit
{
    /// <summary>
    /// Members run from 0 to 4; only the first has an explicit value.
    /// </summary>
    En_NormalHit = 0,   //普通受击
    En_HeavyHit,        //重击
    En_DownHit,         //倒地受击
    En_KonckBack,       //击退
    En_KnockDown,       //击倒
}
