/*
 * Received mail node: sender, title, content and parameter strings, send time, read and receive
 * states, a forward type and value, and a nested list of attached reward items.
 */
using System;

public class ReceiveDataEmaiProperty : ViReceiveDataNode
{
    public ReceiveDataRewardItemsList AttachItemList;
    public ViReceiveDataString DeliverName;
    public ViReceiveDataString EmailContext;
    public ViReceiveDataUInt64 EmailID;
    public ViReceiveDataString EmailParameter;
    public ViReceiveDataInt32 ForwardType;
    public ViReceiveDataString ForwardValue;
    public ViReceiveDataInt32 ReadState;
    public ViReceiveDataInt32 ReceiveState;
    public ViReceiveDataInt64 SendTime;
    public ViReceiveDataString Title;
}
