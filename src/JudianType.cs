/// <summary>
/// Stronghold kinds the stronghold windows test for, as StrongholdType values.
/// </summary>
public static class JudianType
{
    public const StrongholdType JudianType_Invalid = StrongholdType.STRONG_TYPE_NULL;
}
