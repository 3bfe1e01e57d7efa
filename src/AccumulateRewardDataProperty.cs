using System;

public class AccumulateRewardDataProperty
{
    public UInt64 ActionHeader;
}
