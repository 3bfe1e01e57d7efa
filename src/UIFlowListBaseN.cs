/*
 * A UIFlowListBase subclass with its own Get, so a GameObject can carry this list type; it changes
 * no flow behaviour.
 */
using UnityEngine;

public class UIFlowListBaseN : UIFlowListBase
{
    public new static UIFlowListBase Get(GameObject go)
    {


        UIFlowListBase sl = go.transform.GetComponent<UIFlowListBaseN>();
        if (sl == null)
        {

            sl = go.AddComponent<UIFlowListBaseN>();
        }
        return sl;
    }
}
