/*
 * A flow list that, once the one-by-one pass has finished, starts every item again at the same
 * time. Each item is placed at its end position plus the _getDeltaPos offset and moved back by
 * that offset. With the zero offset here, each item is held at its end position.
 */
using System;
using UnityEngine;


public class UIBoundFlowList : UIFlowListBase
{


    public static UIFlowListBase Get(GameObject go)
    {
        UIFlowListBase sl = go.transform.GetComponent<UIBoundFlowList>();
        if (sl == null)
        {

            sl = go.AddComponent<UIBoundFlowList>();
        }
        return sl;
    }

    /// <summary>
    /// A zero offset gives _BoundFlow a flow length of zero.
    /// </summary>
    protected override Vector3 _getDeltaPos(int index)
    {
        Vector3 delta = new Vector3(0f, 0, 0f);
        return Vector3.zero;
    }

    protected override void _StartBoundFlows()
    {
        for (int i = 0; i < _objList.Count; i++)
        {
            _BoundFlow(i);
        }
    }

    /// <summary>
    /// Clears the item's callbacks so its end does not re-enter the list's sequence. The flow runs
    /// for _lastTime times the item count, e.g. 0.2 s with 5 items gives 1 s.
    /// </summary>
    protected override void _BoundFlow(int index)
    {
        if (_objList.Count > index)
        {
            Vector3 startPos = _startPosList[index] ;
            Vector3 endPos = _endPosList[index] ;


            UIFlowIndexItem fl = UIFlowIndexItem.Get(_objList[index]);
            if (OnItemStart != null)
            {
                OnItemStart(fl.gameObject);
            }
            _objList[index].SetActive(true);
            fl.OnFlowEnd = null;
            fl.OnFlowIng = null;
            fl.StartFlow(index, endPos + _getDeltaPos(index), -_getDeltaPos(index), _lastTime * _objList.Count);
        }
        else
        {
            _EndFlowID(index + 1);
        }
    }
}
