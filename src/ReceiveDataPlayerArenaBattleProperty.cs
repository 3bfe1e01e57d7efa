/*
 * Holds one received arena battle record, with the opponent's name, level and template, rank
 * change, result and time, and converts it into a plain PlayerArenaBattleProperty by copying every
 * field unchanged.
 */
using System;

public class ReceiveDataPlayerArenaBattleProperty : ViReceiveDataNode
{
    public ViReceiveDataInt32 DeltaRank;
    public ViReceiveDataInt32 FightResult;
    public ViReceiveDataInt32 Level;
    public ViReceiveDataString Name;
    public ViReceiveDataUInt32 TargetTemplateID;
    public ViReceiveDataInt64 Time;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator PlayerArenaBattleProperty(ReceiveDataPlayerArenaBattleProperty node)
    {
        PlayerArenaBattleProperty value = new PlayerArenaBattleProperty();
        // DeltaRank stays signed Int32, so a negative rank change survives the copy.
        value.DeltaRank = node.DeltaRank.Value;
        value.FightResult = node.FightResult.Value;
        value.Level = node.Level.Value;
        value.Name = node.Name.Value;
        value.TargetTemplateID = node.TargetTemplateID.Value;
        value.Time = node.Time.Value;
        return value;
    }
}
