/*
 * Wraps one UInt64 Value, which UInt64PropertySerializer writes and reads.
 */
using System;

public class UInt64Property
{
    public UInt64 Value;
}
