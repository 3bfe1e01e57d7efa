/*
 * Shows the local player's JinBi and YuanBao amounts in two labels. AddReference finds the labels
 * by child path, and Show writes the current values. The callbacks attached in AddEventListener
 * rewrite a label whenever its property changes, until RemoveEventListener ends them. AddReference
 * must run before Show or any callback, because neither setter checks for a missing label.
 */
using UnityEngine;
using System;

public class BottomBanerComponent : BaseSubPanelComp
{
    private UILabel _coinLabel;
    private UILabel _moneyLabel;

    /// <summary>
    /// These handles are passed to Attach in AddEventListener and ended in RemoveEventListener, one
    /// for each watched property.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public BottomBanerComponent()
    {

    }

    public override void AddReference()
    {
        base.AddReference();
        _coinLabel          = transform.Find("AssetContainer/SilverWidget/Label").GetComponent<UILabel>();
        _moneyLabel         = transform.Find("AssetContainer/GoldWidget/Label").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_coinUpdateCallBack, _OnCoinUpdateCallBack);
        Player.LocalPlayer.Property.YuanBao.CallbackList.Attach(_yuanBaoUpdateCallBack, _OnYuanBaoUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _yuanBaoUpdateCallBack.End();
        _coinUpdateCallBack.End();
    }

    /// <summary>
    /// Show sets both labels to the current amounts. Later changes arrive through the property
    /// change callbacks.
    /// </summary>
    public override void Show()
    {
        base.Show();
        _BindData();
    }

    private void _BindData()
    {
        _SetCoin(Player.LocalPlayer.Property.JinBi.Value);
        _SetDiamond(Player.LocalPlayer.Property.YuanBao.Value);
    }

    public void _SetCoin(long coin)
    {
        _coinLabel.text = coin.ToString();
    }

    private void _SetDiamond(long data)
    {
        _moneyLabel.text = data.ToString();
    }

    /// <summary>
    /// Ignores the event arguments and rereads the property, so the label shows the current value
    /// rather than anything carried by the event.
    /// </summary>
    private void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {        
        _SetCoin(Player.LocalPlayer.Property.JinBi.Value);
    }

   
    private void _OnYuanBaoUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        _SetDiamond(Player.LocalPlayer.Property.YuanBao.Value);
    }
}
