/*
 * Intimate and talent values plus two UInt32 lists, created empty so they are non-null after
 * construction.
 */
using System;
using System.Collections.Generic;

public class FriendshipProperty
{
    public UInt32 IntimateExp;
    public UInt32 IntimateID;
    public UInt32 IntimateLevel;
    public List<UInt32> RestainLevelList = new List<UInt32>();
    public List<UInt32> StoreSpaceStarList = new List<UInt32>();
    public Int32 TalentLevel;
}
