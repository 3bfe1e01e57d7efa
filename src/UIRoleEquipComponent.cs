/// <summary>
/// Equipment strengthening panel of the role board; it follows the servant the board shows
/// (UIRoleBoardLeftBase) and draws nothing of its own beyond its prefab.
/// </summary>
public class UIRoleEquipComponent : UIRoleBoardLeftBase
{
}
