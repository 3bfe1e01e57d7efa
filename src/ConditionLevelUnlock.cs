/// <summary>
/// Passes when the local player's Level is at least the iNeedLevel of the LevelLimitStruct row
/// whose ID was parsed from the constructor string.
/// </summary>
public class ConditionLevelUnlock : ConditionCheckerBase
{
    private int levelID;

    public ConditionLevelUnlock(string param)
    {
        levelID = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        LevelLimitStruct LvInfo = ViSealedDB<LevelLimitStruct>.GetData(levelID);
        return ((Player.LocalPlayer.Property.Level.Value >= LvInfo.iNeedLevel));
    }
}
