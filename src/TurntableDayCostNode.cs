using System;

/// <summary>
/// A daily spend tier of the turntable: spending YuanBao in a day gives TurnTimes turns.
/// </summary>
public class TurntableDayCostNode
{
    public UInt32 YuanBao;
    public UInt32 TurnTimes;
}
