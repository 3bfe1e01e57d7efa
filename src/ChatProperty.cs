/*
 * Plain data record for one chat message; ChatPropertySerializer writes and reads its fields in a
 * fixed order.
 */
using System;

public class ChatProperty
{
    public UInt32 Channel;
    public Int64 ChatTime;
    public string Content;
    public Int32 Level;
    public UInt32 ParameterID;
    public string ReceiveName;
    public string SendName;
    public UInt64 SenderID;
    public UInt32 SenderTemplateID;
    public Int32 VIP;
}
