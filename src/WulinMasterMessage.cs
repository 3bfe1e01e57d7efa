/*
 * Holds a name and a ServantID, which its serializer writes in that order.
 */
using System;

public class WulinMasterMessage
{
    public string PlayerName;
    public UInt32 ServantID;
}
