/// <summary>
/// Holds a speaker's prefab, a side flag kept as an int, a position and a scale.
/// </summary>
public class TalkLocalStruct : ViSealedData
{
    public string HeroPrefab;
    //对话方是否在左侧(false为在右)
    public int ShowLeft;
    public ViVector3Struct Pos;

    public int Scale;
}
