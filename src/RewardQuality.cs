/// <summary>
/// Qualities of a reward item.
/// </summary>
public enum RewardQuality
{
	Common,
}
