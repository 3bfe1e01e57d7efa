using UnityEngine;

public class HayBattleCompMgr : MonoBehaviour
{
}
