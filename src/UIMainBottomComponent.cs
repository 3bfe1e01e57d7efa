/*
 * Runs a window's top bar: a back button, a title and a grid of asset widgets. AddReference finds
 * the child objects and must run before SetData and AddEventListener, which use them unchecked.
 * AddEventListener makes each grid child an AssetComponent whose type is the child's name parsed
 * as an integer, and it subscribes to item-list changes so item widgets recount. The back button
 * can play the owning window's exit tweens before calling the close callback. SetAssetView chooses
 * which asset widgets are visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIMainBottomComponent : BaseWinPanel
{
    /// <summary>
    /// Called by _Close. When it is null, SetData hides the back button and its background.
    /// </summary>
    private UIDelegate.Dele _OnCloseCallBack;
    /// <summary>
    /// A value of 0 or below hides the title.
    /// </summary>
    private int _titleTextId;
    private List<AssetComponent> assetComps = new List<AssetComponent>();
    private GameObject _backBtn;
    private UILabel TitleLabel;
    private GameObject bg;
    private UIGrid AssetGrid;
    private GameObject AssetTipContainer;
    /// <summary>
    /// Holds the ids last passed to SetAssetView; _Close clears it.
    /// </summary>
    public List<VirtualItemID> mAssetIds;
    ViAsynCallback<ReceiveDataItemProperty> _ItemListUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();
    /// <summary>
    /// Blocks repeat back clicks while an exit tween plays. It is reset by _Close, SetData,
    /// AddReference and both listener methods.
    /// </summary>
    private bool isBackClick;

    public void SetTitle(string text)
    {
        if (TitleLabel != null)
        {
            TitleLabel.gameObject.SetActive(true);
            TitleLabel.text = text;
        }
    }

    /// <summary>
    /// 设置组件对应的数据
    /// </summary>
    public void SetData(UIDelegate.Dele  callBack = null, int titleTextId = 0)
    {
        // _backBtn and bg are used without null checks, so AddReference must have run first.
        isBackClick = false;
        _OnCloseCallBack = callBack;
        _titleTextId = titleTextId;
        if (TitleLabel != null)
        {
            if (_titleTextId > 0)
            {
                SetTitle(_GetTextName(_titleTextId));
            }
            else
            {
                TitleLabel.gameObject.SetActive(false);
            }
        }
        if (_OnCloseCallBack == null)
        {
            _backBtn.SetActive(false);
            bg.SetActive(false);
        }
        else
        {
            _backBtn.SetActive(true);
            bg.SetActive(true);
        }
    }

    public void SetCallBack(UIDelegate.Dele  callback)
    {
        _OnCloseCallBack = callback;
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Each Find path must exist, or the .gameObject or GetComponent call throws. The tip
        // container is looked up only once.
        bg = this.transform.Find("AnchorTopLeft/bg").gameObject;
        _backBtn = this.transform.Find("AnchorTopLeft/BackBtn").gameObject;
        TitleLabel = this.transform.Find("AnchorTopLeft/TitleLabel").GetComponent<UILabel>();
        AssetGrid = this.transform.Find("AnchorTopRight/AssetContainer/Grid").GetComponent<UIGrid>();
        if (AssetTipContainer == null)
        {
            AssetTipContainer = this.transform.Find("AnchorTopRight/AssetContainer/AssetTipContainer").gameObject;
        }
        isBackClick = false;
         
    }

    /// <summary>
    /// 返回按钮是为了强制引导，不用了
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowBackBtn(bool isShow)
    {
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        // Each child's name must parse as an integer, or Convert.ToInt32 throws. Only newly added
        // components get init, so existing ones keep their first references.
        for (int i = 0; i < AssetGrid.transform.childCount; i++)
        {
            GameObject go = AssetGrid.transform.GetChild(i).gameObject;
            AssetComponent com = go.GetComponent<AssetComponent>();
            if (com == null)
            {
                com = go.AddComponent<AssetComponent>();
                com.init(AssetTipContainer);
            }
            // Existing components are tracked again after RemoveEventListener cleared the list, so
            // they keep their item-count refreshes, SetAssetView and RemoveEventListener.
            if (!assetComps.Contains(com))
            {
                assetComps.Add(com);
            }
            // Every widget gets the main bottom window's parent controller, which their buy
            // buttons use.
            com.SetData(Convert.ToInt32(go.name), AllWndInstance.Instance.MainBottomWndInstance.PartentControler);
        }
        // A single item-list subscription drives UpdateItemCount on all tracked widgets.
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_ItemListUpdateCallBack, _OnItemListUpdateCallBack);
        isBackClick = false;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ends each widget's callbacks, then empties the list. AddEventListener rebuilds the list
        // from the grid children.
        foreach (var comp in assetComps)
        {
            comp.RemoveEventListener();
        }
        assetComps.Clear();
        _ItemListUpdateCallBack.End();
        isBackClick = false;
    }

    void _OnItemListUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        // Widgets that are not item widgets return early from UpdateItemCount.
        for (int i = 0; i < assetComps.Count; i++)
        {
            assetComps[i].UpdateItemCount();
        }
    }

    void _BackBtnOnClick(GameObject go)
    {
        if (isBackClick)
            return;
        isBackClick = true;
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);//关闭
        float Lasttime = 0;

        // With no exit tween the callback runs at once. Otherwise it runs once the recorded
        // reverse time has passed.
        if (!_CheckExitUITween())
        {
            _Close();
        }
        else
        {
            ActiveTweens sActiveTweens = null;
            sActiveTweens = _GetController().WndRootGameobject.transform.Find("Anchors").GetComponent<ActiveTweens>();
            if (sActiveTweens != null)
            {
                sActiveTweens.PlayTween(false);
                // Lasttime starts at 0, so it takes this window's reverse time when that time is
                // positive.
                if (sActiveTweens.reverseTime > Lasttime)
                    Lasttime = sActiveTweens.reverseTime;
            }
            if (AllWndInstance.Instance.MainBottomWndInstance.PartentControler.mWndModule == WndModuleDefine.WNDMODULE.WND_DrawCard) //洞府
            {
                AllWndInstance.Instance.DrawCardWndInstance.HudComp._viewComp.ExitTweenPlay();
            }
            else if (AllWndInstance.Instance.MainBottomWndInstance.PartentControler != null && AllWndInstance.Instance.MainBottomWndInstance.PartentControler.IsActive())
            {
                sActiveTweens = AllWndInstance.Instance.MainBottomWndInstance.PartentControler.WndRootGameobject.transform.Find("Anchors").GetComponent<ActiveTweens>();
                if (sActiveTweens != null)
                {
                    sActiveTweens.PlayTween(false);
                    // This assignment replaces Lasttime outright, so when the parent window has
                    // tweens, the wait follows the parent's reverse time.
                    Lasttime = sActiveTweens.reverseTime;
                }
            }
            if (Lasttime > 0)
            {
                // Invoke finds _Close by its name string, so renaming that method breaks the
                // delayed close. The extra 0.01 seconds lets the tween finish first.
                this.Invoke("_Close", Lasttime + 0.01f);
            }
            else
            {
                _Close();
            }
        }
    }

    //是否需要回退动画
    bool _CheckExitUITween()
    {
        // Returns true only when the parent controller exists and its module is one of the listed
        // windows.
        if (AllWndInstance.Instance.MainBottomWndInstance.PartentControler == null)
        {
            return false;
        }
        else
        {
            WndModuleDefine.WNDMODULE tWndModuleDefine = AllWndInstance.Instance.MainBottomWndInstance.PartentControler.mWndModule;
            if (tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_LevelChapter || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_LevelInfo        //关卡章节 具体关卡
                || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_DrawCard || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_ActivityWelfare     //洞府   活动
                || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_Package ||tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_Friend             //背包   好友
                || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_SEVENDAYS_ACTIVITY || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_TASKS_VIEW    //7天乐   每日任务
                || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_MailWnd || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_7DaySIGNIN               //邮箱    7日
                || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_MONTHSIGNIN || tWndModuleDefine == WndModuleDefine.WNDMODULE.WND_ACTIVITY_DISCOUNT_STORE)//月卡   特惠
            {
                return true;
            }
        }
        return false;
    }

    private void _Close()
    {
        // The state is reset before the callback runs, so the callback may reopen or reconfigure
        // this bar.
        isBackClick = false;
        mAssetIds = null;
        if (_OnCloseCallBack != null)
            _OnCloseCallBack();
    }

    /// <summary>
    /// 设置有哪几种资产显示，其余的隐藏
    /// </summary>
    /// <param name="assetIds"></param>
    public void SetAssetView(List<VirtualItemID> assetIds)
    {
        // Visibility is decided by parsing each widget's name again. A null list throws on
        // Contains. Repositioning right away closes the gaps left by hidden widgets.
        mAssetIds = assetIds;
        foreach (AssetComponent comp in assetComps)
        {
            if (assetIds.Contains((VirtualItemID)Convert.ToInt32(comp.gameObject.name)))
            {
                comp.gameObject.SetActive(true);
            }
            else
            {
                comp.gameObject.SetActive(false);
            }
        }
        AssetGrid.repositionNow = true;
        AssetGrid.Reposition();
    }
}
