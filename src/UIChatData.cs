/// <summary>
/// One chat message as the chat windows keep it.
/// </summary>
public class UIChatData
{
    /// <summary>
    /// Plain data for one chat message. Init copies every argument into its field unchanged, with
    /// no checks, and can be called again to refill the same object; any field may also be set
    /// directly.
    /// </summary>
    public ulong ID;
    public uint HeroTempleteID;
    public string Speaker;
    public string Content;
    public int ChanelID;
    public int Level;
    public int VIP;
    public ulong SendTime;
    public ulong TargetID;
    public string TargetName;

    public void Init(ulong id, uint heroTempleteID, string speaker, string content, int chanelID, int level, int vip, ulong sendTime, ulong targetID, string targetName)
    {
        ID = id;
        HeroTempleteID = heroTempleteID;
        Speaker = speaker;
        Content = content;
        ChanelID = chanelID;
        Level = level;
        VIP = vip;
        SendTime = sendTime;
        TargetID = targetID;
        TargetName = targetName;
    }
}
