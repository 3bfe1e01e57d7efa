/*
 * Wraps one action header struct, which starts at its default value.
 */
using System;

public class AccumulateRewardDataProperty
{
    public ActionHeaderProperty ActionHeader = new ActionHeaderProperty();
}
