/*
 * Runs the chip-combining screen. A tab list picks a type, and that type's entries fill a drag
 * panel. Clicking an entry stores it in _data, shows it as the target item and rebuilds the list
 * so the selection mark moves to it. Both combine buttons check _isCanHeCheng and
 * FightForDAL.IsEnableCombine for the selected template before they request a combine or open the
 * one-key view. The detail, one-key, success and avoid views are overlays, and the method that
 * shows one of them hides the other three first. Before leaving, the selected tab, the item and
 * the grab state are written to StatusVarsDAL so that Recover can restore them in that order.
 */
using UnityEngine;
using ProtoBuf.Meta;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 战魂界面
/// </summary>
public class UIFightForCompoent : BaseWinPanel
{
    /// <summary>
    /// Set through SetDele and may be null; it is invoked after the parent controller has gone
    /// back.
    /// </summary>
    private UIDelegate.Dele _backDele;
     /// <summary>
     /// The selected entry, held as object. It is null until an entry is clicked, and the combine,
     /// back, grab and target-click paths read it.
     /// </summary>
     private object _data;
    private UIFightChipDetailComponent _fightForDetail;
    private UITitleComponent _titleComponent;
    private UIOneKeyCombineViewComponent _oneKeyCombineViewComponent;
    private CombineSuccessViewComponent _combineSuccessViewComponent;

    private GameObject _backObj;

    private object _requestData;

    private GameObject _anchorTopLeft;
    private UIFightForTabList _tabList;    

    private UIFightForRequiredItemsComponent _itemList;

    private UIItemTempleteWithName _targetItem;

    private GameObject _combinBtn;
    private GameObject _oneKeyCombineBtn;
    private GameObject _savingLineUpBtn;
    protected UIDragPanelOptimise _dragPanel;

    private UILabel _cdLabel;

    private GameObject _effectObj;

    private GameObject _avoidBtn;
    private UIAvoidGrabBattleComponent _avoidComponent;

    /// <summary>
    /// Set to true when the success effect starts and to false when the scale tween ends in
    /// _DelayStartEffect.
    /// </summary>
    private bool _isEffectIng;

    /// <summary>
    /// Re-armed every second by _RefleshCDTimes. It is detached in RemoveEventListener, which ends
    /// the repeating tick.
    /// </summary>
    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();
    /// <summary>
    /// Passed to the drag panel's Begin as its column-size argument.
    /// </summary>
    protected int _colSize = 5; //修改为5 per 16.4.22

    /// <summary>
    /// Gates both combine buttons. _StartSuccessEffect clears it and _ShowFateFinish sets it again
    /// two seconds later, so clicks made while the effect plays are ignored.
    /// </summary>
    private bool _isCanHeCheng = true;

    #region API

    #region 重写基础函数

    /// <summary>
    /// Looks up every child by path once. Each path must exist in the prefab, or the chained
    /// .gameObject or GetComponent call fails.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        _anchorTopLeft = transform.Find("AnchorTopLeft").gameObject;
        _SetAnchorBase(_anchorTopLeft, UIAnchor.Side.TopLeft);

        _backObj = _anchorTopLeft.transform.Find("BackBtn").gameObject;

        _savingLineUpBtn = transform.Find("AnchorTopRight/SavingBtn").gameObject;

        // 调用 SetAnchorbase方法之前，不能遍历右边锚点下的子节点
        _SetAnchorBase(transform.Find("AnchorTopRight").gameObject, UIAnchor.Side.TopRight);
        _tabList = transform.Find("AnchorTopRight/Tabs").GetComponent<UIFightForTabList>();
        _tabList.AddReference();

        _itemList = transform.Find("AnchorCenter/Items").GetComponent<UIFightForRequiredItemsComponent>();
        // Six slots, matching the six fixed positions built in
        // UIFightForRequiredItemsComponent._InitPosList.
        _itemList.InitSize(6);
        _itemList.AddReference();

        _dragPanel = transform.Find("AnchorTopRight/Panel").GetComponent<UIDragPanelOptimise>();

        _targetItem = transform.Find("AnchorCenter/TargetItem").GetComponent<UIItemTempleteWithName>();
        _targetItem.AddReference();

        _fightForDetail = transform.Find("DetailView").GetComponent<UIFightChipDetailComponent>();
        _fightForDetail.AddReference();
        _cdLabel = transform.Find("AnchorCenter/AvoidBtn/Caption").GetComponent<UILabel>();
        _oneKeyCombineBtn = transform.Find("AnchorCenter/Bottom/Buttons/OneKeyCombinBtn").gameObject;
        _combinBtn = transform.Find("AnchorCenter/Bottom/Buttons/CombinBtn").gameObject;
        _combinBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(266); //合成
        _oneKeyCombineBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(265);  //一键合成


        _effectObj = transform.Find("AnchorCenter/HeCheng").gameObject;

        _avoidComponent = transform.Find("AvoidView").GetComponent<UIAvoidGrabBattleComponent>();
        _avoidComponent.AddReference();

        _oneKeyCombineViewComponent = transform.Find("OneKeyCombineView").GetComponent<UIOneKeyCombineViewComponent>();

        _oneKeyCombineViewComponent.AddReference();
        _combineSuccessViewComponent = transform.Find("CombineSuccessView").GetComponent<CombineSuccessViewComponent>();
        _combineSuccessViewComponent.AddReference();

        _avoidBtn = transform.Find("AnchorCenter/AvoidBtn").gameObject;

        transform.localPosition = new Vector3(0, 0, -1000);
    }

    public void SetDele(UIDelegate.Dele backDele)
    {
        _backDele = backDele;
    }



    /// <summary>
    /// The tab list calls back into _SetItemAttrList and the required-item list calls back into
    /// _ShowChipInfo. Both delegates are cleared again in RemoveEventListener.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_backObj).onClick = _BackOnClick;

        UIEventListener.Get(_savingLineUpBtn).onClick = _SavingLineUpBtnOnClick;

        
        _tabList.AddEventListener();
        _itemList.AddEventListener();

        // A tab change reloads the list for the new type and selects that type's first entry.
        _tabList.SetDele(_SetItemAttrList);

        _fightForDetail.AddEventListener();

        _itemList.SetDele(_ShowChipInfo);

        UIEventListener.Get(_oneKeyCombineBtn).onClick = _oneKeyBinBtnOnClick;
        UIEventListener.Get(_combinBtn).onClick = _combinBtnOnClick;

        _avoidComponent.AddEventListener();

        _oneKeyCombineViewComponent.AddEventListener();

        _combineSuccessViewComponent.AddEventListener();
        UIEventListener.Get(_avoidBtn).onClick = _GrabBtnOnClick;

        // The same handler is assigned again in _OnClickItem each time an entry is selected.
        UIEventListener.Get(_targetItem.gameObject).onClick = _TargetItemOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        // Stops the one-second refresh loop started by Show.
        _tipTimerNode.Detach();

        _tabList.RemoveEventListener();
        _itemList.RemoveEventListener();

        _fightForDetail.RemoveEventListener();
        // Clearing the delegates stops the item and tab lists from calling back into this panel
        // after the listeners are removed.
        _itemList.SetDele(null);

        _tabList.SetDele(null);

        _avoidComponent.RemoveEventListener();

        _oneKeyCombineViewComponent.RemoveEventListener();

       _combineSuccessViewComponent.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();

        // The type comes from the tab list's stored value, which may have been set by Recover or
        // by an earlier click.
        int selectedType = _tabList.GetSelectedType();
        
        _SetItemAttrList(selectedType);

        // Starts a loop: _RefleshCDTimes schedules OnStartTime, which calls _RefleshCDTimes again.
        _RefleshCDTimes();
    }


    public override void Hide()
    {
        base.Hide();
    }

    #endregion

    /// <summary>
    /// Restores, in order, the saved tab, then the saved item, then the grab flow. Order matters
    /// because selecting a new tab runs _SetItemAttrList, which selects the type's first entry.
    /// Applying the saved item afterwards makes it override that first-entry selection.
    /// </summary>
    public void Recover()
    {
        object oTabType = new object();
        if (StatusVarsDAL.Instance.TryGetData(StatusType.FIGHTFORCOMPOENT_STATUS_TABINDEX, ref oTabType))
        {
            

            // SelectTab raises the change callback only when this type differs from the current
            // one; otherwise it just re-highlights the tabs.
            _tabList.SelectTab((int)oTabType);
        }

        object oSelectId = new object();
        if (StatusVarsDAL.Instance.TryGetData(StatusType.FIGHTFORCOMPOENT_STATUS_SELECTETID, ref oSelectId))
        {
            UIFightForData chipData = FightForDAL.Instance.GetFightForData((int)oSelectId);
            // The saved value is a template id, and it is looked up again in FightForDAL before
            // being selected.
            _OnClickItem(chipData);
        }

        object oDetailView = new object();
        if (StatusVarsDAL.Instance.TryGetData(StatusType.FIGHTFORCOMPOENT_STATUS_DETAILLVIEW, ref oDetailView))
        {
            bool isDetailShow = (bool)oDetailView;
            // The grab flow is reopened only when the saved detail flag is false and a rival id
            // was also saved.
            if (!isDetailShow)
            {
                object oRivalInfo = new object();
                if (StatusVarsDAL.Instance.TryGetData(StatusType.FIGHTFORCOMPOENT_STATUS_RIVAL, ref oRivalInfo))
                {
                    uint selectRivalId = (uint)oRivalInfo;
                    // _GrabCallBack saves the tab and item again and pushes the rival selection
                    // window. The rival list is then requested with the saved id.
                    _GrabCallBack();
                    _RequestRivalList(selectRivalId);
                }
            }
        }
    }


    private void _ShowView()
    {

    }

    private void _ShowBuy()
    {
        
    }
    /// <summary>
    /// Timer callback. Calling _RefleshCDTimes re-arms the timer, so this runs about once a second
    /// until the node is detached.
    /// </summary>
    private void OnStartTime(ViTimeNodeInterface node)
    {
        _RefleshCDTimes();
    }

    private void _RefleshCDTimes()
    {
        _RefleshData();
        ViTimerInstance.SetTime(_tipTimerNode,1.0f , OnStartTime);
    }

    private void _RefleshData()
    {
    }

    private void _RequestBuyOne()
    {
    }

    private void _OnOKDele()
    {
      
    }


    /// <summary>
    /// 显示成功合成的特效
    /// </summary>
    private void _StartSuccessEffect()
    {
        // Runs on two clocks: a two-second coroutine re-enables combining, and a 2.5-second scale
        // tween ends in _DelayStartEffect, which restores the item list. Combining can therefore
        // be clicked again about half a second before the list is reset.
        _isEffectIng = true;
        // 隐藏物品
        _itemList.ShowEffect();
        _isCanHeCheng = false;

        StartCoroutine(_ShowFateFinish());
        _effectObj.SetActive(true);
        UIScaleItemN2 scale2 = UIScaleItemN2.Get(gameObject);
        scale2.OnScaleEnd = _DelayStartEffect;
        // Scaling from one to one leaves the size unchanged. The tween serves only as a 2.5-second
        // timer whose end callback is _DelayStartEffect.
        scale2.StartScale(Vector3.one, Vector3.one, 2.5f, 0f);
    
    }

    private IEnumerator _ShowFateFinish()
    {
        // WaitForSeconds counts scaled game time, so pausing the time scale also delays
        // re-enabling combining.
        yield return new WaitForSeconds(2f);
        _isCanHeCheng = true;
    }

    private void _DelayStartEffect()
    {
        _isEffectIng = false;

        // 显示物品
        _RefleshData(); //160422 开始合成就产生变化
        _itemList.gameObject.SetActive(true);
        // Reset turns the particles and animator off, zeroes the ring's rotation and rebinds the
        // required items.
        _itemList.Reset();

        _effectObj.SetActive(false);


    }

    private void _ShowSuccessEffect()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(263), null);
    }

    private void _ShowChipNotEnoughMsg()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(284), null);
    }

    /// <summary>
    /// Combine button. It does nothing while _isCanHeCheng is false. With no selection, or when
    /// FightForDAL rejects the template, it shows the not-enough message instead.
    /// </summary>
    private void _combinBtnOnClick(GameObject goo)
    {
        if (_isCanHeCheng)
        {
            if (!_IsEnableCombine())
            {
                _ShowChipNotEnoughMsg();
                return;
            }

            // This button requests type 1; the one-key view requests type 2.
            _RequestCombine(1);

            // The effect starts right after the request call without waiting for a reply, so the
            // 2-second lock begins at the click.
            _StartSuccessEffect();
        }
    }


    /// <summary>
    /// Returns false when nothing is selected or when FightForDAL.IsEnableCombine rejects the
    /// selected template, and true otherwise.
    /// </summary>
    private bool _IsEnableCombine()
    {
        if (_data != null)
        {
            uint artifactID = (uint)(_data as UIFightForData).ItemTemplate;
            if (!FightForDAL.Instance.IsEnableCombine((int)artifactID))
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// A direct cast that expects a selection. The callers reach it only after checking _data or
    /// after _IsEnableCombine has passed.
    /// </summary>
    private UIFightForData _GetSelectedArtifactData()
    {
        return (UIFightForData)_data;
    }

    private void _SetButtonActive()
    {
    }


    /// <summary>
    /// Uses the same gating as the combine button, but opens the one-key view instead of requesting
    /// a combine.
    /// </summary>
    private void _oneKeyBinBtnOnClick(GameObject go)
    {
        if (_isCanHeCheng)
        {
            if (!_IsEnableCombine())
            {
                _ShowChipNotEnoughMsg();
                return;
            }

            _ShowOneKeyCombineView();
        }
    }

    private void _RequestCombine(byte composeType)
    {
    }


    private void _GrabBtnOnClick(GameObject go)
    {
        _ShowAvoidPanel();
    }

    /// <summary>
    /// 随便看看阵型
    /// </summary>
    /// <param name="go"></param>
    private void _SavingLineUpBtnOnClick(GameObject go)
    {
        // Configures the formation window for grab defence with the PVE battle type, then switches
        // to it as a child window.
        AllWndInstance.Instance.FormationWndInstance.SetGrabDeffendData(FormationType.FORMATION_GRAB_DEFFEND, (int)BATTLETYPE.BT_PVEFIGHTING);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }

    private void _BackOnClick(GameObject go)
    {
        // When an item is selected, the selection is saved so Recover can restore it.
        if (_data != null)
        {
            StatusVarsDAL.Instance.SetData(StatusType.FIGHTFORCOMPOENT_STATUS_SELECTETID, ((ItemDataBase)_data).ItemTemplate);
        }
        // Goes back through the parent controller first, then runs the external back callback if
        // one is set.
        _GetController().GetParent().Back();

        if (_backDele != null)
        {
            _backDele();
        }
    }

   
    // 初始化战魂资源列表
    private void _UpdateStrangerList(List<UIFightForData> list)
    {
        // _OnRefreshItemCallback binds each cell the drag panel shows to its list entry.
        _dragPanel.Begin<UIFightForData>(list, _OnRefreshItemCallback, _colSize,0,0, null, null, null);
    }

    /// <summary>
    /// With an empty list the previous _data is kept, so the target item and the buttons still
    /// refer to the old entry.
    /// </summary>
    protected virtual void _SetItemAttrList(int type)
    {
        List<UIFightForData> list = FightForDAL.Instance.GetFightForList(type);
        _UpdateStrangerList(list);
        
        if (list.Count > 0)
        {
            _OnClickItem(list[0]);
        }
    }

    /// <summary>
    /// Replaces the shown list without changing _data. UIFightForWnd and _ClearList use this.
    /// </summary>
    public void UpdateTargetsList(List<UIFightForData> list)
    {
        _UpdateStrangerList(list);
    }

    private void _RefleshItems()
    {
        int selectedType = _tabList.GetSelectedType();
        List<UIFightForData> list = FightForDAL.Instance.GetFightForList(selectedType);
        _UpdateStrangerList(list);
    }

    //刷新列表
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        // Called per cell by the drag panel. The cell's UIItemTemplete is also expected to be a
        // UIGrabTargetItem, because both casts below use it.
        UIFightForData chipData = (UIFightForData)dataElement;
        UIItemTemplete itemTemplete = go.GetComponent<UIItemTemplete>();
        itemTemplete.OnIconClick = _OnClickItem;
        itemTemplete.Show();
        itemTemplete.SetData(chipData);

        // Marks the cell whose template matches the selection, so each list rebuild moves the
        // highlight.
        if (_data != null)
        {
            (itemTemplete as UIGrabTargetItem).SetSelectd((uint)_GetSelectedArtifactData().ItemTemplate);
        }
        (itemTemplete as UIGrabTargetItem)._showItemDele = _OnClickItem;

        // The TipPoint marker shows only for entries that FightForDAL reports as combinable right
        // now.
        if (FightForDAL.Instance.IsEnableCombine(chipData.ItemTemplate))
        {
            itemTemplete.transform.Find("TipPoint").gameObject.SetActive(true);
        }
        else
        {
            itemTemplete.transform.Find("TipPoint").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Selecting an entry rebuilds the whole list for the current tab. Cells are wired back to this
    /// method, so every click refreshes all highlights and tip points.
    /// </summary>
    private void _OnClickItem(object data)
    {
        _data = data;
        _targetItem.SetData(data);

        
        UIEventListener.Get(_targetItem.gameObject).onClick = _TargetItemOnClick;

        _RefleshChipItems();
        _RefleshItems();
        _SetButtonActive();
    }

    private void _RefleshChipItems()
    {
    }

    private void _ClearList()
    {
        List<UIFightForData> list = new List<UIFightForData>();
       
        UpdateTargetsList(list);
    }

    /// <summary>
    /// Reached from a required-chip click. It opens the detail overlay and binds it to that chip.
    /// </summary>
    private void _ShowChipInfo(object data)
    {
        _ShowDetail();
        _fightForDetail.SetData(data);
    }

    private void _ShowDetail()
    {
        _avoidComponent.Hide();
        _oneKeyCombineViewComponent.Hide();
        _combineSuccessViewComponent.Hide();
        _fightForDetail.Show();
        // The detail view's grab action leads to _GrabCallBack and its close action to
        // _HideDetail.
        _fightForDetail.SetDelegate(_GrabCallBack,_HideDetail);
    }

    private void _HideDetail()
    {
        _fightForDetail.Hide();
    }

    /// <summary>
    /// 显示批量合成界面
    /// </summary>
    private void _ShowOneKeyCombineView()
    {
        _avoidComponent.Hide();
        _fightForDetail.Hide();
        _combineSuccessViewComponent.Hide();
        _oneKeyCombineViewComponent.Show();
        _oneKeyCombineViewComponent.SetDelegate(_OneKeyConbineOnClick, _HideOneKeyCombineView);
        // Only _oneKeyBinBtnOnClick opens this view, after _IsEnableCombine passed, so _data is
        // set here.
        _oneKeyCombineViewComponent.SetData((uint)_GetSelectedArtifactData().ItemTemplate);
    }

    /// <summary>
    /// Called by UIFightForWnd for the battle-soul compose type. After the delay it opens the info
    /// window for the current selection.
    /// </summary>
    public void _ShowCombineSuccessView()
    {
        StartCoroutine(_ShowCombineSuccessView1());
    }

    /// <summary>
    /// Called for the other compose types. It shows the success overlay for the given template and
    /// count.
    /// </summary>
    public void _ShowCombineSuccessView(uint templateId, int  num)
    {
        StartCoroutine(_ShowCombineSuccessView1(templateId, num));
    }

    public IEnumerator _ShowCombineSuccessView1()
    {
        //等待合成特效
        yield return new WaitForSeconds(2);

        _ShowArtifactInfo(_data);
    }

    public IEnumerator _ShowCombineSuccessView1(uint templateId, int num)
    {
        //等待合成特效
        yield return new WaitForSeconds(2);

        // The other overlays are hidden so that the success view is the only one shown.
        _avoidComponent.Hide();
        _fightForDetail.Hide();
        _oneKeyCombineViewComponent.Hide();

        _combineSuccessViewComponent.Show();
        _combineSuccessViewComponent.SetDelegate(_CombineSuccessOkBtnOnClick);
        _combineSuccessViewComponent.SetData(templateId, num);
    }

    private void _CombineSuccessOkBtnOnClick()
    {
        _combineSuccessViewComponent.Hide();
    }

    private void _HideOneKeyCombineView()
    {
        _oneKeyCombineViewComponent.Hide();
    }

    private void _OneKeyConbineOnClick()
    {
        // Unlike _combinBtnOnClick, this does not recheck _isCanHeCheng. That gate was tested when
        // the view was opened.
        _RequestCombine(2);
        _StartSuccessEffect();
        _oneKeyCombineViewComponent.Hide();

         
    }

    // 显示抢夺面板
    private void _ShowAvoidPanel()
    {
        _fightForDetail.Hide();
        _oneKeyCombineViewComponent.Hide();
        _combineSuccessViewComponent.Hide();

        _avoidComponent.Show();
        _avoidComponent.SetDelegate(_HideAvoidPanel);

    }

    private void _HideAvoidPanel()
    {
        _avoidComponent.Hide();
    }


    /// <summary>
    /// Saves the tab type and the selected template for Recover, then pushes the rival selection
    /// window. It casts _data, so a selection must exist.
    /// </summary>
    private void _GrabCallBack()
    {
        StatusVarsDAL.Instance.SetData(StatusType.FIGHTFORCOMPOENT_STATUS_TABINDEX, _tabList.GetSelectedType());
        StatusVarsDAL.Instance.SetData(StatusType.FIGHTFORCOMPOENT_STATUS_SELECTETID, ((ItemDataBase)_data).ItemTemplate);
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_SelectRivalWND);
        _fightForDetail.Hide();
    }

    // 站魂信息界面
    private void _ShowArtifactInfo(object data)
    {
        // Activates the resident info window. Its close callback, _HideArtifactInfo, releases it
        // with the matching destroy call.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ArtifactInfo);
        AllWndInstance.Instance.ArtifactInfoWndInstance.SetDele(_HideArtifactInfo);
        AllWndInstance.Instance.ArtifactInfoWndInstance.SetData(data);
    }

    private void _TargetItemOnClick(GameObject go)
    {
        // Without a selection, a click on the target item does nothing.
        if (_data != null)
        {
            _ShowArtifactInfo(_data);
        }
    }



    private void _RequestRivalList(uint chipID)
    {
    }
    // 隐藏战魂信息界面
    private void _HideArtifactInfo()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ArtifactInfo);
    }

    #endregion

}
