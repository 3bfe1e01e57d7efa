/// <summary>
/// The conditions a tower battle task is judged by.
/// </summary>
public static class ReceiveCondition
{
	// ConditionStruct.ConditionType values.
	public enum ConditionTypeEnum
	{
		Passive_Combo_Count = 1,
		Battle_Time = 2,
		Servant_Dead_Count = 3,
		Servant_HP_Percent = 4,
	}
}
