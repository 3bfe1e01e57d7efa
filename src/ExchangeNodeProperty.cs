/*
 * Plain data holder: three RewardItems, a UInt32 ID and an Int32 Times count.
 */
using System;

public class ExchangeNodeProperty
{
    public RewardItems GetItem;
    public UInt32 ID;
    public RewardItems NeedItem1;
    public RewardItems NeedItem2;
    public Int32 Times;
}
