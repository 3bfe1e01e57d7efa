using System;

public class ReceiveDataSpaceServantProperty : ViReceiveDataNode
{
    public ReceiveDataServantList Servants;
}
