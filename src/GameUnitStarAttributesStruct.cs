/*
 * Holds six reserve integers and one GameUnitAttributes block, the same type GameUnitRankStruct
 * embeds.
 */
using UnityEngine;

public class GameUnitStarAttributesStruct : ViSealedData
{
	public int Reserve1;
	public int Reserve2;
	public int Reserve3;
	public int Reserve4;
	public int Reserve5;
	public int Reserve6;
	public GameUnitAttributes Attributes = new GameUnitAttributes();
}
