/// <summary>
/// Names of the monster kinds (MonsterBasic.MonsterType) the level logic tells apart.
/// </summary>
public class Star
{
	public enum cNpcTypeName
	{
		DEF_Monster = 0,
		FF_Boss = 1,
		Witch = 2,
	}
}
