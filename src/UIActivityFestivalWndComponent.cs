/*
 * Panel of the festival exchange window. Each Show reads the chosen event from the window
 * instance, sets the background and banner textures, and hands the event's exchange entries to the
 * recycling drag panel, which calls OnRefreshCallBack to fill each visible row. Show also starts a
 * countdown to the event end. While listeners are attached, any change to the player's exchange
 * records re-runs initView on every row already built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UIActivityFestivalWndComponent : BaseWinPanel
{
    #region UI Componets
    [SerializeField]
    UILabel LabelTitle;
    [SerializeField]
    UILabel TimeLabel;
    [SerializeField]
    UITexture BgTexture;
    [SerializeField]
    UITexture BannerTexture;
    [SerializeField]
    UIDragPanelOptimise DragPanel;
    #endregion
    private RechargeFestivalProperty rechargeFestivalProperty;
    /// <summary>
    /// Handle for the attachment to the exchange record list; ending it detaches the callback.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _RechargeFestivalListUpDateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    
    public override void Show()
    {
        base.Show();
        initView();
    }

    public override void Hide()
    {
        base.Hide();
    }
    public override void AddReference()
    {
        base.AddReference();
        LabelTitle.text = ViSealedDB<UITextStruct>.Data(3140).Name;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        addPropertyListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        removePropertyListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    private void addPropertyListener()
    {
        // Detach first, so repeated AddEventListener calls never leave two attachments.
        removePropertyListener();
        Player.LocalPlayer.Property.RechargeExchangePropertyList.CallbackList.Attach(_RechargeFestivalListUpDateCallback, _OnRechargeFestivalListUpDateCallback);
    }

    private void removePropertyListener()
    {
        _RechargeFestivalListUpDateCallback.End();
    }

    private void initView()
    {
        rechargeFestivalProperty = AllWndInstance.Instance.UIActivityFestivalWndInstance.rechargeFestivalProperty;
        BgTexture.textureName = SysInfosVars.GetPNGFileName(rechargeFestivalProperty.Picture);
        BannerTexture.textureName = SysInfosVars.GetPNGFileName(rechargeFestivalProperty.Banner);
        DragPanel.Begin(rechargeFestivalProperty.ExchangeNodeList, OnRefreshCallBack);
        // Stopping by name first keeps a single countdown running when Show is called again.
        StopCoroutine("CdEnumerator");
        StartCoroutine("CdEnumerator");
    }
    private void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // Each row receives its own entry from the panel, and every row gets the same event.
        RechargeFestivalNode node = (RechargeFestivalNode)dataElement;
        UIActivityFestivalItemComponent component = go.GetComponent<UIActivityFestivalItemComponent>();
        component.SetData(rechargeFestivalProperty, node, dragPanel);
    }
    #region Event
    public void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    private void _OnRechargeFestivalListUpDateCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        UpdateView();
    }
    #endregion

    private void UpdateView()
    {
        // Only row components under the panel's content object are refreshed. They keep their
        // stored entries, and only the displayed state is recomputed.
        UIActivityFestivalItemComponent[] components = DragPanel.Gc.GetComponentsInChildren<UIActivityFestivalItemComponent>();
        foreach (UIActivityFestivalItemComponent component in components)
        {
            component.initView();
        }
    }

    IEnumerator CdEnumerator()
    {
        long endTime = rechargeFestivalProperty.StartEnd;
        // Recomputed every second from server time. When at least one whole day is left, only the
        // day count is shown (text 3143); otherwise hours, minutes and seconds are shown (text
        // 3142).
        while (endTime > (long)ViTimerInstance.ServerTime)
        {
            DateTime endDateTime = ViTimerInstance.Date(endTime);
            DateTime serverDateTime = ViTimerInstance.Date((long)ViTimerInstance.ServerTime);
            TimeSpan timeSpan = endDateTime - serverDateTime;
            if (timeSpan.Days > 0)
            {
                TimeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3143).Name, timeSpan.Days);
            }
            else
            {
                TimeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3142).Name, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            }

            yield return new WaitForSeconds(1f);
        }
        // Once the end time has passed, the window goes back on its own; this also happens at once
        // if the event had already ended at Show.
        _BackBtnOnClick(null);
        yield return null;
    }
}
