/*
 * A flow list that pairs each item with an object supplied by the caller and passes that object to
 * OnParamItemEnd when the item finishes. It starts the first item with no delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UIFlowListWithCallback : UIFlowListBase
{

    public UIDelegate.Dele<GameObject, System.Object> OnParamItemEnd;
    List<System.Object> _paramList = new List<System.Object>();
    public static new UIFlowListBase Get(GameObject go)
    {


        UIFlowListBase sl = go.transform.GetComponent<UIFlowListWithCallback>();
        if (sl == null)
        {

            sl = go.AddComponent<UIFlowListWithCallback>();
        }
        return sl;
    }

    public virtual void StartFlow(List<GameObject> list,
        List<Vector3> startPosList,
        List<Vector3> endPosList,
        List<System.Object> paramList,
        float lastTime,
        float delayTime)
    {

        // The base call starts item 0 before _paramList is assigned; the list is read only in
        // _EndItem, after an item's flow has ended.
        base.StartFlow(list, startPosList, endPosList, lastTime, delayTime);
        _paramList = paramList;
    }

    /// <summary>
    /// Every item except the first waits _delayTime before it moves.
    /// </summary>
    protected override float _getDelayTime(int index)
    {

        if (index == 0)
        {

            return 0;
        }
        return _delayTime;
    }

    protected override void _EndItem(int index)
    {
        base._EndItem(index);
        if (OnParamItemEnd != null)
        {
            // paramList is indexed like the item list, so it needs an entry for every item that
            // ends.
            OnParamItemEnd(_objList[index].gameObject, _paramList[index]);
        }
    }
}
