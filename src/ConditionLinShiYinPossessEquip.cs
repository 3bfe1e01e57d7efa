/// <summary>
/// Looks up the servant with template ID 1011 and passes if the equip entry at the slot given in
/// the constructor is present and has a nonzero EquipID.
/// </summary>
public class ConditionLinShiYinPossessEquip : ConditionCheckerBase
{
    private int checkslotindex;

    public ConditionLinShiYinPossessEquip(string param)
    {
        checkslotindex = int.Parse(param);
    }

    override public bool evaluateCondition(string param)
    {
        ReceiveDataServantInPlayerProperty servantproperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(1011);
        // Slots count from 1, so slot 1 reads HeroEquipList[0].
        ReceiveDataServantEquip equip = servantproperty.HeroEquipList[checkslotindex - 1];
        if (equip == null)
        {
            return false;
        }
        return (equip.EquipID != 0);
    }
}
