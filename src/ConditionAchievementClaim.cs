/// <summary>
/// Passes when the local player's achievement task list holds an entry for the achievement ID
/// parsed at construction and that entry's IsTaskReceived value is nonzero.
/// </summary>
public class ConditionAchievementClaim : ConditionCheckerBase
{
    private uint achievementID;

    public ConditionAchievementClaim(string param)
    {
        achievementID = uint.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        ViStreamUInt32 index = new ViStreamUInt32(achievementID);
        ReceiveDataTaskProperty value;
        bool contains = Player.LocalPlayer.Property.AchieveTaskPropertyList.TryGetValue(index, out value);
        return (contains == true && (value.IsTaskReceived.Value != 0));
    }
}
