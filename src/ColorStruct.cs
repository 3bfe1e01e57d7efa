/*
 * Holds one color tier: format string, icons, rank, sub-rank and item cost;
 * GameUnitRankStruct.RankColor points here.
 */
using UnityEngine;

public class ColorStruct : ViSealedData
{
	public string ColorFormatStr;
	public string Icon;
	public int SubRank;
	public int CostForItem;
	public int Rank;
    public string ClientShowIcon;
}
