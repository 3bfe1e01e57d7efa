/*
 * Wraps one UInt32 Value, which UInt32PropertySerializer writes and reads.
 */
using System;

public class UInt32Property
{
    public UInt32 Value;
}
