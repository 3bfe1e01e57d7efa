using UnityEngine;

public class CharacterPositionSyncAgent : iAgentBaseInterface
{
}
