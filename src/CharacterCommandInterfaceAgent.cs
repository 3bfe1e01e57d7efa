using UnityEngine;

public class CharacterCommandInterfaceAgent : iAgentBaseInterface
{
}
