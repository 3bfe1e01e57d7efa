
/// <summary>Relations a spell may select (flags of ViMask32).</summary>
public enum ViSpellSelectRalationMask
{
	SELF = 1,
	FRIEND = 2,
	ENEMY = 4,
}
