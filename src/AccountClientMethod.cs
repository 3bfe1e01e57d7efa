/// <summary>
/// The Account entity's client methods, numbered as the server calls them.
/// </summary>
public enum AccountClientMethod
{
	METHOD_0_OnCreateStart = 0,
	METHOD_1_OnRandomName = 1,
	METHOD_2_OnCreateResult = 2,
	METHOD_3_OnSpaceUpdateStart = 3,
	METHOD_4_OnCreateNameSuccess = 4,
	METHOD_5_OnRobotDBDataLoadSuccess = 5,
	METHOD_6_OnPing = 6,
	METHOD_7_OnReconnectSuccess = 7,
}
