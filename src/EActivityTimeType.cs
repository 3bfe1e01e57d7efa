/// <summary>
/// Nine members numbered 0 to 8 by order; reordering renumbers them.
/// </summary>
public enum EActivityTimeType
{
    EATT_DATE,
    EATT_NONE,
    EATT_DATE_TIME,
    EATT_ROLE_CREAT_TIME,
    ActivityTimeType_SpecificDays,
    ActivityTimeType_SpecificTime,
    ACTIVITY_TIME_TPYE_NONE,
    EATT_RUN_TIME,
    EATT_0_CLICK,
}
