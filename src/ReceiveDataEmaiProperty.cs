using System;

public class ReceiveDataEmaiProperty : ViReceiveDataNode
{
    public ReceiveDataRewardItemsList AttachItemList;
    public ViReceiveDataString DeliverName;
    public ViReceiveDataString EmailContext;
    public ViReceiveDataUInt64 EmailID;
    public ViReceiveDataString EmailParameter;
    public ViReceiveDataUInt32 ForwardType;
    public ViReceiveDataString ForwardValue;
    public ViReceiveDataUInt32 ReadState;
    public ViReceiveDataUInt32 ReceiveState;
    public ViReceiveDataInt64 SendTime;
    public ViReceiveDataString Title;
}
