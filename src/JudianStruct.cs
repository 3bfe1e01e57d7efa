/// <summary>
/// A row of the stronghold groups: its stronghold of each level, from primary up to high.
/// </summary>
public class JudianStruct : ViSealedData
{
    public StrongholdStruct Primary;
    public StrongholdStruct Low;
    public StrongholdStruct Middle;
    public StrongholdStruct High;
}
