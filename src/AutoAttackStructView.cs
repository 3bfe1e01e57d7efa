/// <summary>
/// Data row for automatic attacking: a base spell with its probability, ten special spells of the
/// same shape, and maximum and preferred distances.
/// </summary>
public class AutoAttackStructView : ViSealedData
{
	private static readonly uint MAX_SPELL_COUNT = 10;

	public class SpellUse
	{
		public ViForeignKey32< SpellStruct2 > BaseSpell;
		public int BasePrbability;
	}

	public SpellUse BaseSpell = new SpellUse();
	public int MaxDistance;
	public int BestDistance;
	public ViStaticArray<SpellUse> SpecialSpells = new ViStaticArray<SpellUse>(MAX_SPELL_COUNT);
	public int Reserve1;
	public int Reserve2;
	public int Reserve3;
	public int Reserve4;
	public int Reserve5;
}
