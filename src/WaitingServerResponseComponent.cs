/*
 * Timeout flag for waiting on a server reply: SetData starts a count, Update adds frame time, and
 * isCmp turns true once the elapsed time exceeds TimeOutTime.
 */
using UnityEngine;

public class WaitingServerResponseComponent : MonoBehaviour
{
    public float TimeOutTime;
    public bool isCmp;

    float time;
    //=======================================================================
    public void SetData(float TimeOutTime)
    {
        time = 0;
        this.TimeOutTime = TimeOutTime;
        this.isCmp = false;
    }


    //=======================================================================
    void Update()
    {
        if (!isCmp)
        {
            time += Time.deltaTime;
            if (time > TimeOutTime)
            {
                isCmp = true;
            }
        }
    }


    /// <summary>
    /// Enabling marks the wait complete, so SetData must come after activation for the count to
    /// run.
    /// </summary>
    void OnEnable()
    {
        isCmp = true;
    }
}
