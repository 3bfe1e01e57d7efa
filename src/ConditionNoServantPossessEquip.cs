/// <summary>
/// Checks the servant with template ID 1001 and passes when the equip entry at the given slot is
/// null or its EquipID is not positive.
/// </summary>
public class ConditionNoServantPossessEquip : ConditionCheckerBase
{
    private int checkslotindex;

    public ConditionNoServantPossessEquip(string param)
    {
        checkslotindex = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        ReceiveDataServantInPlayerProperty servantproperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(1001);
        // Slots count from 1, so slot 2 reads HeroEquipList[1].
        ReceiveDataServantEquip equip = servantproperty.HeroEquipList[checkslotindex - 1];
        if (equip == null)
        {
            return true;
        }
        return !(equip.EquipID > 0);
    }
}
