/// <summary>
/// The attributes the servant window names, as attribute types (their PropertyIndex numbers).
/// </summary>
public static class AttributeModel
{
	public const int Life = (int)PropertyIndex.HPMax;
	public const int PhyAttack = (int)PropertyIndex.PhyAttack;
	public const int MagicAttack = (int)PropertyIndex.MagicAttack;
	public const int PhyDef = (int)PropertyIndex.PhyDefence;
	public const int MagicDef = (int)PropertyIndex.MagicDefence;
}
