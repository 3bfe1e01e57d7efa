/*
 * A flow list whose items use UIFlowIndexItemN. That item signals the list once it passes the
 * halfway value of its flow, so the next item starts before the current one arrives.
 */
using UnityEngine;


public class UIFlowListN : UIFlowListBase
{
    public new static UIFlowListBase Get(GameObject go)
    {


        UIFlowListBase sl = go.transform.GetComponent<UIFlowListN>();
        if (sl == null)
        {

            sl = go.AddComponent<UIFlowListN>();
        }
        return sl;
    }

    protected override UIFlowIndexItem _GetFlowItem(GameObject go)
    {
        return UIFlowIndexItemN.Get(go);
    }

}
