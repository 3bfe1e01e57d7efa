using UnityEngine;

public class CharacterBindCameraController : MonoBehaviour
{
}
