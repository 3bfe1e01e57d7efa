/*
 * Pairs a ConditionType value with two parameters kept as strings.
 */
using UnityEngine;

public class ConditionStruct : ViSealedData
{
    public ViEnum32<ConditionType> ConditionType;
	public string Paramter1;
	public string Paramter2;
}
