using UnityEngine;

public class PlayBattleEndVoice : MonoBehaviour
{
}
