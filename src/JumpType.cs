public enum JumpType
{
    FIRST_CHARGE_ACTIVITY,
}
