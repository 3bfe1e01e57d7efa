using System;

/// <summary>
/// One swordsman (hero) a player has in a multiplayer space.
/// </summary>
public class MSpaceSwordsmanProperty
{
    public Int32 Star;
    public Int32 Rank;
    public UInt64 ID;
    public UInt16 Level;
    public ViVector3 Pos;
    public UInt32 TemplateID;
}
