/// <summary>
/// Phone push row with an integer push time, a string title and an integer content field.
/// </summary>
public class PhonePushStruct : ViSealedData
{
    public int PushTime;
    public string PushTitle;
    public int PushContext;
}
