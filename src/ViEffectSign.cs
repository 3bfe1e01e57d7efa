
/// <summary>Whether a spell or buff effect helps or harms.</summary>
public enum ViEffectSign
{
	NONE = 0,
	POSITIVE = 1,
	NEGATIVE = 2,
}
