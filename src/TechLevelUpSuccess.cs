using UnityEngine;

public class TechLevelUpSuccess : MonoBehaviour
{
}
