using UnityEngine;

public class HayTitleGhostSingle : MonoBehaviour
{
}
