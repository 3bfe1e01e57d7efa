/// <summary>
/// Holds an effect icon name with show-icon and needed suit ranks.
/// </summary>
public class EquipEffectStruct : ViSealedData
{
    public string IconName;
    public int ShowIconRank;
    public int NeedSuitRank;
}
