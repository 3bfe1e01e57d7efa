/// <summary>
/// One equipment slot of a servant: the equipment's ID (0 for an empty slot), its template and how
/// far it has been starred and strengthened.
/// </summary>
public class ServantEquip
{
	public ulong EquipID;
	public uint TemplateID;
	public int StarLevel;
	public int StrengthLevel;
}
