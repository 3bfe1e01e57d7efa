/// <summary>
/// Conditions that light a red point.
/// </summary>
public enum TipCondition
{
	ChallengeHero,
	QiYu,
	WuDaoReward,
}
