/*
 * Holds a received rob-fight opponent, with id, name, level, display template, fight power, rob
 * type and mental template, and converts it into a plain RobFightPlayer by copying each value
 * without casts.
 */
using System;

public class ReceiveDataRobFightPlayer : ViReceiveDataNode
{
    public ViReceiveDataUInt64 PlayerID;
    public ViReceiveDataString PlayerName;
    public ViReceiveDataInt32 PlayerLevel;
    public ViReceiveDataUInt32 ShowTemplateID;
    public ViReceiveDataUInt32 FightPower;
    public ViReceiveDataInt32 RobType;
    public ViReceiveDataUInt32 MentalTemplateID;

    /// <summary>
    /// A plain copy of the node's current values.
    /// </summary>
    public static implicit operator RobFightPlayer(ReceiveDataRobFightPlayer node)
    {
        RobFightPlayer value = new RobFightPlayer();
        value.PlayerID = node.PlayerID.Value;
        value.PlayerName = node.PlayerName.Value;
        value.PlayerLevel = node.PlayerLevel.Value;
        value.ShowTemplateID = node.ShowTemplateID.Value;
        // FightPower is UInt32 on both sides here, unlike the Int32 fight power of other nodes, so
        // nothing is cast.
        value.FightPower = node.FightPower.Value;
        value.RobType = node.RobType.Value;
        value.MentalTemplateID = node.MentalTemplateID.Value;
        return value;
    }
}
