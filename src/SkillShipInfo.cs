public class SkillShipInfo
{
}
