/// <summary>
/// Holds one iOS push notification's payload, title, text and integer time window.
/// </summary>
public class IOSPushStruct : ViSealedData
{
    public string PushData;
    public int PushTimeStart;
    public int PushTimeEnd;
    public string PushTitle;
    public string PushContext;
}
