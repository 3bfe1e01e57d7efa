/*
 * Orders FeatureOpenReward records ascending by indexForRank for the guidance list.
 */
using System.Collections.Generic;

public class NewSystemGuideItemListComparer : IComparer<FeatureOpenReward>
{
    public int Compare(FeatureOpenReward left, FeatureOpenReward right)
    {
        
        return left.indexForRank.CompareTo(right.indexForRank);
    }
}
