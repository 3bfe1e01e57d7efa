/// <summary>
/// Timer event adding a string parameter, empty by default, and two start-time fields.
/// </summary>
public class SkillTimerEvent_WithStringPar : TimerEventObject
{
	public float	    _mTimerStartTime;
	public float	    _mTimerDeltaStartTime;
	public string		_mStringParamter = string.Empty;
}
