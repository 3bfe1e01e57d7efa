/// <summary>
/// Timer event adding an int parameter and two float start-time fields.
/// </summary>
public class SkillTimerEvent_WithIntPar : TimerEventObject
{
	public int	_mIntParamter;
	public float	_mTimerStartTime;
	public float	_mTimerDeltaStartTime;
}
