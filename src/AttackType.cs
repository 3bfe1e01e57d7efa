/// <summary>
/// An enumeration type for attack kinds, declared with no members.
/// </summary>
public enum AttackType
{
}
