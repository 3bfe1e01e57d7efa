using UnityEngine;

public class BattleShipCamara : MonoBehaviour
{
}
