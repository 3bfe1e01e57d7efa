/// <summary>
/// Data row storing a single NPC position as a ViVector3Struct.
/// </summary>
public class NPCPosition : ViSealedData
{
    public ViVector3Struct Pos;
}
