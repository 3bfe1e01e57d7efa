using UnityEngine;

public class SceneMovieCameraController : MonoBehaviour
{
}
