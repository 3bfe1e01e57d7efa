/// <summary>
/// Passes only while UIServantEquipMainInstance is open and the equipment in its current slot has
/// an EquipRankValue strictly greater than the parsed threshold.
/// </summary>
public class ConditionEquipPageCurrentEquipQualityMoreThan : ConditionCheckerBase
{
    private int equipqualityrequired;

    public ConditionEquipPageCurrentEquipQualityMoreThan(string param)
    {
        equipqualityrequired = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        if (AllWndInstance.Instance.UIServantEquipMainInstance.IsOpen() == false)
        {
            return false;
        }
        // EquipSlot counts from 1, so slot 1 reads HeroEquipList[0]; that entry's TemplateID
        // selects the EquipStruct row.
        uint typeID = AllWndInstance.Instance.UIServantEquipMainInstance.Comp.servantInPlayerProperty.HeroEquipList[AllWndInstance.Instance.UIServantEquipMainInstance.Comp.EquipSlot - 1].TemplateID.Value;

        EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(typeID);
        return equipStruct.EquipRankValue > equipqualityrequired;
    }
}
