/*
 * Pairs a GameRankType with a TopRankNumber and two reserve integers.
 */
using UnityEngine;

public class GameRankStruct : ViSealedData
{
	public ViEnum32<GameRankType> RankType;
	public int TopRankNumber;
	public int Reserve1; 
	public int Reserve2;
}
