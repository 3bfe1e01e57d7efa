/*
 * Orders tech items for the recommendation: higher level first, then higher exp, then lower type
 * value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnionTechRecommendComparer : IComparer<UnionTechItem> {
 
	/// <summary>
	/// Example: two level 2 items with exp 10 and 40 put the 40 first. With equal exp, type 1 comes
	/// before type 4.
	/// </summary>
	public int Compare(UnionTechItem left, UnionTechItem right) {

        if (left.mData.TechLevel == right.mData.TechLevel)
        {
            if (left.mData.TechExp != right.mData.TechExp)
            {
                //descending order
                return right.mData.TechExp.CompareTo(left.mData.TechExp);
            }
            else if (left.mData.TechExp == right.mData.TechExp)
            {
                //asscending order
                return ((int)left.mType).CompareTo((int)right.mType);
            }
        }
        else
        {
            //descending order
            return right.mData.TechLevel.CompareTo(left.mData.TechLevel);
        }

        return 0;
	}
}
