public class BattleShipSkillMgr
{
}
