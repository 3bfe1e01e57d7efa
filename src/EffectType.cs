/// <summary>
/// Three members numbered 0 to 2 in declaration order.
/// </summary>
public enum EffectType
{
    controller_silent,
    controller_stun,
    controller_slow,
}
