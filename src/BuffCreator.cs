/// <summary>
/// Buff实例的创建：每种效果类型都使用同一个Buff实例类，效果由Buff表数据决定
/// </summary>
public class BuffCreator
{
    /// <summary>
    /// A new buff instance for the effect type; an unknown effect type (0) has none.
    /// </summary>
    public static Buff3 Create(int _effectType)
    {
        if (_effectType == (int)BuffStruct3.BuffEffectEnum.BUFF_EFFECT_NULL)
        {
            return null;
        }
        return new Buff3();
    }
}
