/*
 * Drives the equipment screen: a grid of eight slot cells, two tabs, back and suit buttons, coin
 * and diamond labels, and the strengthen panel for whichever slot is picked. Awake builds the slot
 * cells from a template, AddReference sets up tabs and the top banner, and AddEventListener wires
 * them, so AddReference has to run before AddEventListener. Show fills the currency labels and
 * then picks a slot through _ShowEquipRefesh. _ShowStrengInfo passes that slot's item to the
 * strengthen panel and moves the selection mark. _tag holds the open tab and decides whether a
 * slot click reopens the strengthen panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UIEquipComponent : BaseSubPanelComp
{
    UILabel _coinLabel;
    UILabel _diamondLabel;

    GameObject _tab0, _tab1, _exitBtn, _suitBtn, _selectedTag;
    GameObject _canStrengTip, _canWashTip;

    UIGrid _grid;
    UIEquipItem _equipItem;
    UIEquipStreng _equipStrengWnd;
    UIEquipSuit _equipSuit;
    UIEquipMatRoad _equipMatRoad;
    TopBannerCommonent _topBannerComp;

    /// <summary>
    /// Slot cells keyed by slot type; Awake fills keys 1 through 8, and every later lookup casts an
    /// int index to this key type.
    /// </summary>
    Dictionary<EquipSlotType, UIEquipItem> _equipList = new Dictionary<EquipSlotType, UIEquipItem>();
    /// <summary>
    /// Each callback handle pairs with a handler in AddEventListener and is ended in
    /// RemoveEventListener, which detaches it.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _levelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _EquipSlotPropertyCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Index of the open tab group: 0 is strengthen, set from the tab's data value in _ShowGroup.
    /// </summary>
    int _tag;

    /// <summary>
    /// Set from the isFirst flag in _ShowEquipRefesh and passed on to the strengthen panel with
    /// each item.
    /// </summary>
    bool _needDelay;

    public override void Show()
    {
        base.Show();
        _Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    void Awake()
    {
        _grid = transform.Find("Board/EquipRoot").GetComponent<UIGrid>();
        _exitBtn = transform.Find("TopInfo/BackBtn").gameObject;
        _suitBtn = transform.Find("Board/SuitBtn").gameObject;
        _canStrengTip = transform.Find("Tabs/Tab0/TipPoint").gameObject;
        _canWashTip = transform.Find("Tabs/Tab1/TipPoint").gameObject;

        _equipItem = transform.Find("ItemTemplate").GetComponent<UIEquipItem>();
        _equipStrengWnd = transform.Find("EquipStreng").GetComponent<UIEquipStreng>();
        _equipSuit = transform.Find("SuitCompareUI").GetComponent<UIEquipSuit>();
        _equipMatRoad = transform.Find("MaterialRoad").GetComponent<UIEquipMatRoad>();

        _diamondLabel = transform.Find("TopInfo/Diamond/Label").GetComponent<UILabel>();
        _coinLabel = transform.Find("TopInfo/Coin/Label").GetComponent<UILabel>();

        // Slot keys are i + 1, so i = 0 gives slot type 1 and i = 7 gives slot type 8; no cell
        // gets key 0.
        for (var i = 0; i < 8; i++)
        {
            var equipItem = NGUITools.AddChild(_grid.gameObject, _equipItem.gameObject).GetComponent<UIEquipItem>();

            // Init must come before SetSlotIndex, because SetSlotIndex writes to the background
            // sprite that Init looks up.
            equipItem.Init();

            equipItem.gameObject.SetActive(true);

            equipItem.transform.localScale = Vector3.one;

            equipItem.SetSlotIndex((EquipSlotType)(i + 1));

            equipItem.OnIconClick = _ShowStrengInfo;
            // Dictionary.Add throws on a duplicate key, so a key already present keeps its first
            // cell.
            if (!_equipList.ContainsKey((EquipSlotType)(i + 1)))
            {
                _equipList.Add((EquipSlotType)(i + 1), equipItem);
            }
        }

        // Makes the grid lay out the new cells on its next update.
        _grid.repositionNow = true;

        // The template is hidden only after cloning; each clone was made active on its own above.
        _equipItem.gameObject.SetActive(false);
        _equipSuit.gameObject.SetActive(false);
        _equipMatRoad.gameObject.SetActive(false);
        _canWashTip.SetActive(false);
    }

    public override void AddReference()
    {
        base.AddReference();

        _tab0 = transform.Find("Tabs/Tab0").gameObject;
        
        _tab0.GetComponent<ActiveTab>().Init();
        _tab0.GetComponent<ActiveTab>().SetSelected(true);
        _tab0.GetComponent<ActiveTab>().SetData(0);

        _tab1 = transform.Find("Tabs/Tab1").gameObject;

        _tab1.GetComponent<ActiveTab>().Init();
        _tab1.GetComponent<ActiveTab>().SetSelected(false);
        _tab1.GetComponent<ActiveTab>().SetData(1);

        _selectedTag = _tab0;

        _topBannerComp = transform.Find("TopInfo").GetComponent<TopBannerCommonent>();
        _topBannerComp.Init();
    }

    public override void AddEventListener()
    {

        base.AddEventListener();

        // Only the first tab switches groups; the second tab shows a notice instead of opening.
        UIEventListener.Get(_tab0).onSelect = _TabOnSelected;
        UIEventListener.Get(_tab1).onClick = _NoOpen;
        UIEventListener.Get(_exitBtn).onClick = _OnBtnCloseWnd;
        UIEventListener.Get(_suitBtn).onClick = _OnBtnOpenSuitWnd;

        // Currency labels update whenever the player's coin or diamond property changes on the
        // server side.
        Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_coinUpdateCallBack, _OnCoinUpdateCallBack);
        Player.LocalPlayer.Property.YuanBao.CallbackList.Attach(_yuanBaoUpdateCallBack, _OnYuanBaoUpdateCallBack);
        Player.LocalPlayer.Property.Level.CallbackList.Attach(_levelUpdateCallBack, _OnLevelUpdateCallBack);
        
        _topBannerComp.RegDelegate();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _coinUpdateCallBack.End();
        _yuanBaoUpdateCallBack.End();
        _levelUpdateCallBack.End();
        _EquipSlotPropertyCallback.End();
        _topBannerComp.RemoveDelegate();
    }

    void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _coinLabel.text = string.Format("{0}", Player.LocalPlayer.Property.JinBi.Value);
    }

    void _OnYuanBaoUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _diamondLabel.text = string.Format("{0}", Player.LocalPlayer.Property.YuanBao.Value);
    }

    void _OnLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        
    }

    void _Show()
    {
        // The labels are filled here as well, because the callbacks fire only on later changes.
        _coinLabel.text = string.Format("{0}", Player.LocalPlayer.Property.JinBi.Value);
        _diamondLabel.text = string.Format("{0}", Player.LocalPlayer.Property.YuanBao.Value);

        // true means the first slot holding data gets selected and the strengthen panel shows no
        // delay.
        _ShowEquipRefesh(true);
        _topBannerComp.Show();
        _RefreshTapTip();
    }

    void _ShowEquipRefesh(bool isFirst)
    {
        // A first show passes false to the panel; a refresh after strengthening passes true.
        _needDelay = !isFirst;
        _BindEquipBoxs();
        // On a first show the first slot with data (in the dictionary's enumeration order) wins.
        // On a refresh the slot already marked selected wins. If no slot has data, nothing is
        // selected.
        foreach (var equip in _equipList)
        {
            if (equip.Value.Data != null)
            {
                if (isFirst)
                {
                    _ShowStrengInfo(equip.Value.Data);
                    break;
                }
                else if (equip.Value.IsSelected)
                {
                    _ShowStrengInfo(equip.Value.Data);
                    break;
                }
            }
        }

        // Refreshes the tip dot through the globally held equipment component, not through this
        // instance directly.
        AllWndInstance.Instance.EquipInstance.Comp._RefreshTapTip();
    }

    void _ShowStrengInfo(ReceiveDataItemProperty info)
    {
        // A slot click reopens a hidden strengthen panel only on tab 0. On another tab the data is
        // still passed, but the panel stays hidden.
        if (_tag == 0 && !_equipStrengWnd.IsActive)
        {
            _equipStrengWnd.IsActive = true;
        }
        _equipStrengWnd.SetData(info, _needDelay);
        var icon = ViSealedDB<ItemStruct>.Data((int)info.TemplateID.Value).m_ItemIcon;

        // Exactly the cell whose item ID matches is marked; cells without data keep whatever
        // selection state they had.
        foreach (var equip in _equipList.Values)
        {
            if (equip.Data != null)
            {
                equip.IsSelected = (equip.Data.ID == info.ID);
            }
        }
    }

    void _OnBtnOpenSuitWnd(GameObject go)
    {
        var isActived = true;

        // Starts at 100 and falls to the lowest equipment level across all slots. For example,
        // levels 20, 35 and 50 give 20. If every slot is 100 or higher, it stays 100.
        var suitLevel = 100;
        // Any empty slot, or any item below level 20, stops the loop and shows notice 102150
        // instead of the suit panel.
        foreach (var equip in _equipList.Values)
        {
            if (equip.Data == null)
            {
                isActived = false;
                break;
            }
            if (equip.EquipLev < 20)    //套装至少20级开始有属性
            {
                isActived = false;
                break;
            }
            if (equip.EquipLev < suitLevel)
            {
                suitLevel = equip.EquipLev;
            }
        }

        if (!isActived)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            var tips = _GetTextName(102150);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tips);
            return;
        }

        _equipSuit.gameObject.SetActive(isActived);

        if (isActived)
        {
            SuitInfo suit = new SuitInfo();
            suit.SuitLv = suitLevel;
            suit.LeftAtk = UnityEngine.Random.Range(100, 1000);
            suit.RightAtk = UnityEngine.Random.Range(200, 2000);
            suit.Introduction = _GetTextName(102160);
            _equipSuit.SuitAttr = suit;
        }
    }

    void _OnBtnCloseWnd(GameObject go)
    {
        // Goes back through the parent controller, then plays UI sound 24.
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150);
    }

    void _NoOpen(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        var tips = _GetTextName(102170);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tips);
    }

    void _TabOnSelected(GameObject go, bool bSelected)
    {
        // Only selection events act; deselection of the old tab is handled here by clearing its
        // flag before marking the new one.
        if (bSelected)
        {
            if (_selectedTag != null)
            {
                _selectedTag.GetComponent<ActiveTab>().SetSelected(false);
            }

            go.GetComponent<ActiveTab>().SetSelected(bSelected);
            _selectedTag = go;
            // The tab's data value, set to 0 or 1 in AddReference, becomes the group index.
            _ShowGroup((int)go.GetComponent<ActiveTab>().GetData());
        }
    }

    void _ShowGroup(int tag)
    {
        // The strengthen panel is visible only for group 0.
        _equipStrengWnd.IsActive = (tag == 0);
        _tag = tag;
        
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150);
    }

    void _EquipSlotUpdateCallBack(uint eventID, ViReceiveDataNode datanode, object node)
    { 
    }



    int _GetSlotIndex(ReceiveDataItemProperty data)
    {
        return 0;
    }

    void _BindEquipBox(ReceiveDataItemProperty data)
    {
        var slotIdx = _GetSlotIndex(data);
        _equipList[(EquipSlotType)slotIdx].Init();
        _equipList[(EquipSlotType)slotIdx].SetData(data);
    }

    /// <summary>
    /// Re-initialises the cell, sets its strengthen level, then refreshes with isFirst false so the
    /// selected slot is kept and the delay flag is set.
    /// </summary>
    void _RefreshEquipBox(int slotIdx, int strengCnt)
    {
        _equipList[(EquipSlotType)slotIdx].Init();
        _equipList[(EquipSlotType)slotIdx].StrengthLev = strengCnt;

        _ShowEquipRefesh(false);
    }

    void _BindEquipBoxs()
    {
    }

    public void _RefreshTapTip()
    {
        // Null guard covers calls that arrive before Awake has looked up the tip object.
        if (_canStrengTip != null)
        {
            bool canStreng = AllWndInstance.Instance.EquipInstance.CanStreng();
            _canStrengTip.SetActive(canStreng);
        }
    }
}
