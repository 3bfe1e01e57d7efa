/*
 * Timer event that carries only a reference to an effect instance controller.
 */
using UnityEngine;

public class EffectResumeEvent : TimerEventObject
{
	public EffectInstanceController mEffectInstanceControllerRef;
	
	public EffectResumeEvent()
	{
	}
}
