/*
 * Vector3 list that finds or adds its own component type and animates each item through a
 * UIVectorIndexTemplte component.
 */
using UnityEngine;

public class UIVectorFlowList : UIVectorTemplteList
{
    public static new UIVectorFlowList Get(GameObject go)
    {
        UIVectorFlowList pos = go.transform.GetComponent<UIVectorFlowList>();
        if (pos == null)
        {
            pos = go.AddComponent<UIVectorFlowList>();
        }
        return pos;
    }

    protected override UIValueIndexItemTemplete<Vector3> _GetFlowItem(GameObject go)
    {
        return UIVectorIndexTemplte.Get(go);
    }
}
