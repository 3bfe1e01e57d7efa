public enum JumpType
{
    FIRST_CHARGE_ACTIVITY = 1000, // a jump of its own (the money bar's ingots): past the TaskDirectType numbers JumpToSystem also takes
}
