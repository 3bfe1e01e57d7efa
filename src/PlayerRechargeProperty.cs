using System;

/// <summary>
/// One recharge the player made, kept in step by the server.
/// </summary>
public class PlayerRechargeProperty : ViReceiveDataNode
{
    public ViReceiveDataUInt8 IsFristTime;
    public ViReceiveDataUInt32 RechargeID;
}
