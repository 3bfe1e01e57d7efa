/// <summary>
/// Passes only while the servant equipment window is open and the equipment in its selected slot
/// has a StarLevel strictly below the parsed value.
/// </summary>
public class ConditionEquipPageCurrentEquipStarLessThan : ConditionCheckerBase
{
    private int equipstarrequired;

    public ConditionEquipPageCurrentEquipStarLessThan(string param)
    {
        equipstarrequired = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        if (AllWndInstance.Instance.UIServantEquipMainInstance.IsOpen() == false)
        {
            return false;
        }
        // EquipSlot counts from 1, so slot 3 reads HeroEquipList[2].
        ReceiveDataServantEquip pro = AllWndInstance.Instance.UIServantEquipMainInstance.Comp.servantInPlayerProperty.HeroEquipList[AllWndInstance.Instance.UIServantEquipMainInstance.Comp.EquipSlot - 1];
        return (int)pro.StarLevel < equipstarrequired;
    }
}
