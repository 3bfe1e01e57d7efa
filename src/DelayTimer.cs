/*
 * Runs a one-shot delayed callback as a component on a GameObject: Add or AddOnce stores the
 * callbacks, payload table and start time, and Update polls each frame until the delay has passed,
 * then Fire runs the callbacks and usually removes the component. The delay is measured in scaled
 * game time, in unscaled real time, or, in pause mode, by a fixed step per frame. AddOnce with an
 * id reuses a timer already carrying that id on the object, restarting it instead of adding a
 * second one.
 */
using UnityEngine;
using System.Collections;

public class DelayTimer  : MonoBehaviour {

    public delegate void OnOver(System.Collections.Hashtable table);
    public delegate void OnOver2(DelayTimer dt, System.Collections.Hashtable table);
    
    public OnOver onOver;
    public OnOver2 onOver2;

    System.Collections.Hashtable mTable;
    float mBeginTime;
    float mDelayTime;
    float mDelayTimeCount;
    bool mIsGamePause;
    bool mIsBegin = false;
    /// <summary>
    /// Defaults to true, and only AddOnce writes it; it decides whether Fire removes the component
    /// outside pause mode and whether Stop does.
    /// </summary>
    bool mIsDestory = true;
    bool mIsIgnoreTimeScale = false;
    string mID;

    /// <summary>
    /// Always adds a new component, and the timer is destroyed once it fires, unless a callback set it again.
    /// </summary>
    public static void Add(GameObject go, float delayTime, OnOver overCallBack = null, System.Collections.Hashtable table = null, bool isGamePause = false, OnOver2 over2 = null, string id = "",bool mIsIgnoreTimeScale=false) {
        DelayTimer dt = go.AddComponent<DelayTimer>();
        dt.onOver = overCallBack;
        dt.mTable = table;
        dt.mDelayTime = delayTime;
        // The start time must come from the same clock that Update will compare against, which
        // mIsIgnoreTimeScale selects.
        dt.mBeginTime = mIsIgnoreTimeScale ? Time.realtimeSinceStartup : Time.time;
        dt.mDelayTimeCount = 0;
        dt.mIsGamePause = isGamePause;
        dt.onOver2 = over2;
        dt.mID = id;
        dt.mIsIgnoreTimeScale = mIsIgnoreTimeScale;
        dt.mIsBegin = true;
    }
    public static void AddOnce(GameObject go, float delayTime, OnOver overCallBack = null, System.Collections.Hashtable table = null, bool isGamePause = false, bool isDestory=true, OnOver2 over2 = null, string id = "", bool mIsIgnoreTimeScale = false)
    {
        DelayTimer dt = null;
        if (string.IsNullOrEmpty(id))
        {
            dt = Util_Component.AddComponent<DelayTimer>(go);
        }
        else 
        {
            DelayTimer[] dts = go.GetComponents<DelayTimer>();

            // The first timer whose mID equals id is reused, so its earlier callbacks, table and
            // delay are overwritten and its timing restarts.
            foreach (DelayTimer d1 in dts) {
                if (d1 == null)
                    continue;
                if (d1.mID == id)
                {
                    dt = d1;
                    break;
                }
            }
            if (dt == null) {
                dt = go.AddComponent<DelayTimer>();
            }
        }
        if (dt == null)
        {
            Debug.LogError("you try to use a null");
            return;
        }
        dt.mID = id;
        dt.onOver = overCallBack;
        dt.mTable = table;
        dt.mDelayTime = delayTime;
        dt.mBeginTime = mIsIgnoreTimeScale ? Time.realtimeSinceStartup : Time.time;
        dt.mDelayTimeCount = 0;
        dt.mIsGamePause = isGamePause;
        dt.mIsDestory = isDestory;
        dt.mIsIgnoreTimeScale = mIsIgnoreTimeScale;
        dt.mIsBegin = true;
        dt.onOver2 = over2;
    }

    void Update()
    {
        if (!mIsBegin) { return; }
        if (!mIsIgnoreTimeScale)
        {
            if (mIsGamePause)
            {
                // Pause mode ignores both clocks and adds 0.01 per Update, so a delay of 1 fires
                // after about 100 frames however long they take.
                mDelayTimeCount += 0.01f;

                if (mDelayTimeCount >= mDelayTime)
                {
                    // Pause mode always destroys the timer, even when mIsDestory is false,
                    // unless a callback started it again.
                    Fire(true);
                }
            }
            else
            {
                if (Time.time - mBeginTime >= mDelayTime)
                {
                    Fire(mIsDestory);
                }
            }
        }
        else {
            // Unscaled real time keeps running while Time.timeScale is 0.
            if (Time.realtimeSinceStartup - mBeginTime >= mDelayTime)
            {
                Fire(mIsDestory);
            }
        }
    }

    /// <summary>
    /// Callbacks are cleared and the timer stopped before they run, so it cannot fire again if it
    /// is not destroyed, and a callback may start it again; it is destroyed when destroy is set
    /// and no callback did.
    /// </summary>
    void Fire(bool destroy)
    {
        OnOver over = onOver;
        OnOver2 over2 = onOver2;
        System.Collections.Hashtable table = mTable;
        onOver = null;
        onOver2 = null;
        mIsBegin = false;

        if (over != null)
        {
            over(table);
        }

        if (over2 != null)
        {
            over2(this, table);
        }
        if (destroy && !mIsBegin)
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// With mIsDestory false the component stays and only stops ticking, keeping its callbacks, so
    /// a later AddOnce with the same id can restart it.
    /// </summary>
    public void Stop() {
        if (mIsDestory)
        {
            Destroy(this);
        }
        mIsBegin = false;
    }
}
