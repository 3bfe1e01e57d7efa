/*
 * Logs a notification, then destroys the GameObject this component is attached to.
 */
using UnityEngine;

public class BossContentComponent : MonoBehaviour
{
    public void NotifySlution()
    {
        print("NotifySlution");
        Destroy(transform.gameObject);
    }
}
