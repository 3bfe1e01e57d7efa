/*
 * Trigger for NPCs: it narrows the arrival distance to 1 unit and flags its clicks as stopping the
 * main player.
 */
using UnityEngine;

public class NPCTrigger : CharacterTrggerBase
{
    protected override float triggerDetia
    {
        get
        {
            return 1f;
        }
    }
    public override bool isClickStopMainPlayerMove
    {
        get
        {
            return true;
        }
    }
}
