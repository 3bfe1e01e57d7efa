public class HayCharacterShipSkillAnger
{
}
