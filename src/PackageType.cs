/// <summary>
/// Declares a single package kind, RELIABLE, which has value 0 as the only member.
/// </summary>
public enum PackageType
{
    RELIABLE,
}
