/// <summary>
/// Holds one dialogue line: NameID and TalkID are foreign keys into TalkLocalStruct that start as
/// default keys, while NextID and TriggerID are plain ints.
/// </summary>
public class TalkBasicStruct : ViSealedData
{
    public int TalkType;
    public ViForeignKey32<TalkLocalStruct> NameID = default(ViForeignKey32<TalkLocalStruct>);
    public ViForeignKey32<TalkLocalStruct> TalkID = default(ViForeignKey32<TalkLocalStruct>);
    public int NextID;
    public int ShowType;
    public int NextDelayTime;
    public int DelayTime;
    public int TriggerID;
}
