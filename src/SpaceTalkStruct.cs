/// <summary>
/// Holds one text message tied to a chapter and space, with rotation, offset, show time and
/// interval.
/// </summary>
public class SpaceTalkStruct : ViSealedData
{
    public int ChapterID;
    public int SpaceID;
    public string TalkMessage;
    public int Rotate;
    public int OffsetX;
    public int OffsetY;
    public int ShowTime;
    public int Interval;
   
}
