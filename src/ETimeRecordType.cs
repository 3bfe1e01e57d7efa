/// <summary>
/// Single member, implicitly 0, so default yields that member.
/// </summary>
public enum ETimeRecordType
{
    ETIME_RECORD_DESPERPETUITY,
}
