/*
 * Lists WeChat share rewards from the WeChatShareStruct table in a drag panel. Unlocked unclaimed
 * entries come first, then locked ones, then claimed ones, each group in ID order. Show activates
 * the panel and subscribes to the local player's WeChatSharePropertyList. Each update redraws
 * every active row, closes the share window if it is open, and refreshes the welfare window's
 * share tip. DeleteEventListener ends the subscription.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ActivityWXShareViewComponent : ActivityScriptManager
{

    [SerializeField]
    UIDragPanelOptimise DragPanel;



    ViAsynCallback<ViStreamUInt32, ReceiveDataWeChatShareProperty> _WeChatSharePropertyListUpdateCallBack = new ViAsynCallback<ViStreamUInt32, ReceiveDataWeChatShareProperty>();

    public override void Show()
    {
        NGUITools.SetActive(gameObject, true);
        addPropertyListener();
        Init();
    }

    public override void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        removePropertyListener();
    }
    private void addPropertyListener()
    {
        // End is called on the callback before attaching, so each Show starts from a fresh
        // attachment.
        removePropertyListener();

        Player.LocalPlayer.Property.WeChatSharePropertyList.UpdateArrayCallbackList.Attach(_WeChatSharePropertyListUpdateCallBack, _OnWeChatSharePropertyListUpdateCallBack);
    }
    private void removePropertyListener()
    {
        _WeChatSharePropertyListUpdateCallBack.End();
    }
    void _OnWeChatSharePropertyListUpdateCallBack(UInt32 eventID, ViStreamUInt32 key, ReceiveDataWeChatShareProperty node)
    {
        // Only the rows under DragPanel.Gc are redrawn, and without the true argument inactive
        // rows are skipped.
        ActivityWXShareViewItemComponent[] viewItems = DragPanel.Gc.GetComponentsInChildren<ActivityWXShareViewItemComponent>();
        foreach (ActivityWXShareViewItemComponent viewItem in viewItems)
        {
            viewItem.UpdateView();
        }

        if (AllWndInstance.Instance.UIWXShareWndInstance.IsOpen() && AllWndInstance.Instance.UIWXShareWndInstance.Comp != null)
            AllWndInstance.Instance.UIWXShareWndInstance.Comp._BackBtnOnClick(null);

        AllWndInstance.Instance.ActivityWelfareInstance.Comp.RefreshWXShareTipState();
    }






    public override void Init(ActivityTabData d)
    {
        _tabData = d;
        initView();
    }

    void initView()
    {
        _uiConfig = ActivityManager.Instance.GetUIConfig(_tabData.type);
        if (_uiConfig == null)
        {
            // Without a UI config for the tab type, nothing is built and the panel keeps its
            // previous content.
            return;
        }

        if (textureBannerBG != null)
        {
            var bannerTexture_BG = SysInfosVars.GetPNGFileName(_uiConfig.BannerBG);
            textureBannerBG.textureName = bannerTexture_BG;
        }

        List<WeChatShareStruct> list = new List<WeChatShareStruct>();

		// The loop starts at 1, so entry 0 of Datas is left out of the list.
		for(int i = 1; i < ViSealedDB<WeChatShareStruct>.Datas.Count; i++) 
		{
			list.Add(ViSealedDB<WeChatShareStruct>.Datas[i]);
		}
		
		list.Sort(SortFun);

        DragPanel.Begin<WeChatShareStruct>(list, OnRefreshCallBack, 3);
    }

    void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        WeChatShareStruct element = (WeChatShareStruct)dataElement;

        //创建UI Item
        ActivityWXShareViewItemComponent activityWXShareViewItemComponent = go.GetComponent<ActivityWXShareViewItemComponent>();
        activityWXShareViewItemComponent.SetData(element, dragPanel);
    }


    /// <summary>
    /// Claimed entries get their ID plus 1000000, unlocked unclaimed entries their ID minus
    /// 1000000, and locked entries their plain ID. Example: a claimed ID 3 weighs 1000003 and an
    /// unlocked ID 5 weighs -999995, so ID 5 sorts first.
    /// </summary>
    int SortFun(WeChatShareStruct a, WeChatShareStruct b)
    {
        int va = a.ID;
        ViStreamUInt32 keyA = new ViStreamUInt32((UInt32)a.ID);
        ReceiveDataWeChatShareProperty reward_stateA = null;
        Player.LocalPlayer.Property.WeChatSharePropertyList.TryGetValue(keyA, out reward_stateA);
        if (reward_stateA != null && reward_stateA.AlreadyReceived.Value > 0)
        {
            va += 1000000;
        }
        else if (ActivityManager.Instance.isUnlock(a))
        {
            va -= 1000000;
        }

        int vb = b.ID;
        ViStreamUInt32 keyB = new ViStreamUInt32((UInt32)b.ID);
        ReceiveDataWeChatShareProperty reward_stateB = null;
        Player.LocalPlayer.Property.WeChatSharePropertyList.TryGetValue(keyB, out reward_stateB);
        if (reward_stateB != null && reward_stateB.AlreadyReceived.Value > 0)
        {
            vb += 1000000;
        }
        else if (ActivityManager.Instance.isUnlock(b))
        {
            vb -= 1000000;
        }

        if (va > vb)
        {
            return 1;
        }
        else if (va < vb)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

}
