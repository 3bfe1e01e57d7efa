namespace NetProto
{
	/// <summary>
	/// The ranking activities, by the activity type number the server sends with a rank list.
	/// </summary>
	public enum ActivityType
	{
		ACTIVITY_TYPE_TOTAL_CONSUME_RANK = 1,
		ACTIVITY_TYPE_TOTAL_CHARGE_RANK = 2,
		ACTIVITY_TYPE_ARENA_SCORE_RANK = 3,
		ACTIVITY_TYPE_VIP_EXP = 4,
		ACTIVITY_TYPE_SERVANT_RANK = 5,
		ACTIVITY_TYPE_GUILD_RANK = 6,
	}
}
