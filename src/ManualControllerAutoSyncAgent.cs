using UnityEngine;

public class ManualControllerAutoSyncAgent : MonoBehaviour
{
}
