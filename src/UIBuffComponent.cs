/*
 * Lists buff entries in a UIDragPanelOptimise. SetData stores the list and hands it to the panel's
 * Begin, passing _OnRefreshItemCallback as the callback that binds a UIBuffItemTemple on a given
 * object to its data element. AddReference must run first, because it finds the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBuffComponent : BaseSubPanelComp
{
    GameObject _buffRoot;
    protected UIDragPanelOptimise _dragPanel;
    List<object> _data = new List<object>();

    public UIBuffComponent()
    {
    }

    public override void AddReference()
    {
        base.AddReference();
        _dragPanel = transform.Find("Panel").GetComponent<UIDragPanelOptimise>();
    }
    public virtual void SetData(List<object> dataList)
    {
        _data = dataList;
        _SetAttributeList();
    }
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIBuffItemTemple temple = go.GetComponent<UIBuffItemTemple>();
        // The item's references are set up on every refresh, before binding, because its label and
        // icon are found in AddReference.
        temple.AddReference();
        temple.SetData(dataElement);

    }

    void _InitStrangerList(List<object> list)
    {
        _dragPanel.Begin(list, _OnRefreshItemCallback,
          2, 0);
    }

    void _SetAttributeList()
    {
        _InitStrangerList(_data);
    }
}
