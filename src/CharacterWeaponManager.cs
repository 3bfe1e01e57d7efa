public class CharacterWeaponManager
{
}
