using System;

/// <summary>
/// One recharge the player made, kept in step by the server.
/// </summary>
public class PlayerRechargeProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 IsFristTime;
    public ViReceiveDataInt32 RechargeID;
}
