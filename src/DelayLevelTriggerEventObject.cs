/*
 * Timer event carrying a trigger ID and a trigger object; Reset returns both to their initial
 * values before the base reset runs.
 */
using UnityEngine;

public class DelayLevelTriggerEventObject : TimerEventObject
{
    public int triggerID = int.MinValue;
    public TriggerObjectStruct tos = null;

    public override void Reset()
    {
        triggerID = int.MinValue;
        tos = null;
        base.Reset();
    }
}
