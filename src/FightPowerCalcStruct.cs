/// <summary>
/// Gives a FightPowerType its level and calc parameters and an IsPercent integer.
/// </summary>
public class FightPowerCalcStruct : ViSealedData
{
	public ViEnum32<FightPowerType> FightCalcType;
	public int LevelParamter;
	public int CalcParamter;
	public int IsPercent;
}
