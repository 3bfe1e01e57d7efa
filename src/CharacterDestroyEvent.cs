/*
 * Timer event that adds only a character ID to the inherited timer settings.
 */
using UnityEngine;

public class CharacterDestroyEvent : TimerEventObject
{
    public ulong mCharacterID;

    public CharacterDestroyEvent()
    {
        
    }
}
