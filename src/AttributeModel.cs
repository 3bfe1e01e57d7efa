/// <summary>
/// The attributes whose names the servant window shows.
/// </summary>
public enum AttributeModel
{
	Life,
	MagicAttack,
	MagicDef,
	PhyAttack,
	PhyDef,
}
