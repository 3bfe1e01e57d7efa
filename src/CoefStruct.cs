/// <summary>
/// Pairs a CoefType value with two integer parameters.
/// </summary>
public class CoefStruct : ViSealedData
{
	public ViEnum32<CoefType> CoefValue;
	public int CoefValue1;
	public int CoefValue2;
}
