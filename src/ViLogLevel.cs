
/// <summary>
/// Log levels compared with ViDebuger.LogLevel; the numeric value is what ConstValue.VALUE_LogLevel
/// selects.
/// </summary>
public enum ViLogLevel
{
	LL_Log = 0,
	Debug = 1,
	LogVerbose = 2,
	LOG_LEVEL_TRACE = 3,
	DL_Demon = 4,
	SERVANT = 5,
}
