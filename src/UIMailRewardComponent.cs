/*
 * Fills a scrolling panel with reward items from the item list held by the base class. _Bind runs
 * the base binding, then hands _data to the drag panel, which calls _OnRefreshItemCallback for
 * each row it fills.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using UVector3 = UnityEngine.Vector3;
using UObject = UnityEngine.Object;
using UnityEngine;

public class UIMailRewardComponent : UIAttributeListTempleteBase<ItemDataBase>
{
    UIDragPanelOptimise _dragPanel = null;

    public UIMailRewardComponent()
    {

    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    // 获取引用
    public override void AddReference()
    {
        base.AddReference();
        _dragPanel = transform.Find("Panel").GetComponent<UIDragPanelOptimise>();
    }

    //mono 方法
    public override void AddEventListener()
    {
        base.AddEventListener();


    }

    protected override void _Bind()
    {
        base._Bind();
        _SetAttrList();
    }

    //由数据填充界面的显示重写这个方法
    protected virtual void _SetAttrList()
    {
        _InitStrangerList(_data);
    }

    /// <summary>
    /// Each refresh casts the element to ItemDataBase, then calls AddReference before SetData on
    /// the row's UIItemTemplete so its references exist before binding.
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        ItemDataBase data = (ItemDataBase)dataElement;
        UIItemTemplete comp = go.GetComponent<UIItemTemplete>();
        comp.AddReference();
        comp.SetData(data);
    }

    private void _InitStrangerList(System.Collections.Generic.List<ItemDataBase> list)
    {
        // The list passed here is the one supplied by the base class, and every row is bound
        // through _OnRefreshItemCallback.
        _dragPanel.Begin<ItemDataBase>(list,
                                                this._OnRefreshItemCallback,
                                                3);
    }

}
