/*
 * Base type for activity list entries: each carries a tabKey and by default never needs a tip, and
 * one static callback shared by all entries takes a key.
 */
using UnityEngine;

public class ActivityItemDataBase : ITipCheck
{
    public delegate void OnTipStateChangeDelegate(string key);

    public static OnTipStateChangeDelegate OnTipStateChange;

    public string tabKey
    {
        get;
        set;
    }

    public virtual bool needTip()
    {
        return false;
    }
}
