/// <summary>
/// Holds one sweep limit kind with its required level, VIP and star values.
/// </summary>
public class SweepLimitStruct : ViSealedData
{
    public ViEnum32<SweepLimitType> limitType;
    public int needLevel;
    public int needVip;
    public int needStar;
}
