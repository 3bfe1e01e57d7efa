/*
 * Deactivates this object and its children at Start and schedules DelayFunc to reactivate them
 * after delayTime seconds.
 */
using UnityEngine;

public class Delay : MonoBehaviour
{
    public float delayTime = 1;
	// Use this for initialization
	void Start () {
	    gameObject.SetActiveRecursively(false);
        Invoke("DelayFunc", delayTime);
	}

    void DelayFunc()
    {
         gameObject.SetActiveRecursively(true);
    }

}
