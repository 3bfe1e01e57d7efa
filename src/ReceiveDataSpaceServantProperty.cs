using System;

public class ReceiveDataSpaceServantProperty : ViReceiveDataNode
{
    public ViReceiveDataArray<ReceiveDataUInt32Property, UInt32Property> Servants;
}
