/*
 * Builds the mental master panel with an upgrade tab and a resonance tab. Choosing a tab sets
 * ShowState, which stores the mode and calls initView to rebuild the screen. initView reads the
 * servant's strength or resonance ID and loads that record and the next one from the
 * MentalResonanceStruct table. It then writes the tip, pushes the mode into every slot item and
 * regenerates the attribute grid from the prefab. Upgrade IDs begin at UPGRADE_START_ID, so
 * displayed upgrade levels are the stored ID minus 10. AddReference must run before the listener
 * and view methods, which use the objects it finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMentalMasterWndComponent : BaseWinPanel
{
    private const int UITEXT_UPGRADE_TAB_LABEL = 1494;
    private const int UITEXT_RESONANCE_TAB_LABEL = 1495;
    private const int UITEXT_RESONANCE_TIP = 1496;
    private const int UITEXT_UPGRADE_TIP = 1497;
    private const int UITEXT_MENTAL_RANK_COLOR_WHITE = 609;
    private const int UITEXT_MENTAL_RANK_COLOR_GOLDEN = 614;
    private const int UITEXT_REACH_MAX_LEVEL = 1503;

    private UnityEngine.GameObject _closeBtn;
    UITabContainerComponent tabContainerComponent;
    UIMentalMasterItemComponent[] itemList;

    private UIGrid AttrItemGrid;
    private GameObject AttItemPrefab;

    private UILabel TipLabel;
    /// <summary>
    /// Guards AddReference, so references, item init and the tab container are set up only once per
    /// component.
    /// </summary>
    private bool isInit;
    private UIMentalMasterWnd.MENTAL_MASTER_STATE _showState;

    /// <summary>
    /// MAX_RESONANCE_LEVEL caps nextResonanceMasterLevel.
    /// </summary>
    private int MAX_RESONANCE_LEVEL = 6;
    private int MAX_UPGRADE_LEVEL = 10;
    /// <summary>
    /// UPGRADE_START_ID is the first upgrade record ID and also the offset subtracted for display.
    /// </summary>
    private uint UPGRADE_START_ID = 10;

    #region ViewController overrides
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        base.AddReference();
        _closeBtn = transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
        // Passing true includes inactive children, so hidden slots are found and initialised as
        // well.
        itemList = transform.Find("AnchorCenter/MentalContainer").GetComponentsInChildren<UIMentalMasterItemComponent>(true);
        for (int index = 0; index < itemList.Length; index++)
        {
            itemList[index].init();
        }

        AttrItemGrid = transform.Find("AnchorCenter/Panel/AttrItemGrid").GetComponent<UIGrid>();
        AttItemPrefab = transform.Find("AnchorCenter/Panel/AttItemPrefab").gameObject;

        TipLabel = transform.Find("AnchorCenter/TipLabel").GetComponent<UILabel>();


        // Tabs are created last, after the items, grid and tip label exist.
        initTabContainer();
    }

    private void recalcMaxValue()
    {
        List<MentalResonanceStruct> mrsList = ViSealedDB<MentalResonanceStruct>.Datas;
        for (int i = 0; i < mrsList.Count; i++)
        {
            MentalResonanceStruct item = mrsList[i];
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        addPropertyListener();
        // Assigning onClick replaces any earlier handler on the close button.
        UIEventListener.Get(_closeBtn).onClick = _CloseBtnOnClick;
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        removePropertyListener();
    }
    #endregion ViewController overrides


    #region player property op
    private void addPropertyListener()
    {
        removePropertyListener();
    }
    private void removePropertyListener()
    {
    }

    public uint resonanceID
    {
        get { return AllWndInstance.Instance.MentalWndInstance.currentServantProperty.MentalResonanceID.Value; }
    }

    public uint upgradeID
    {
        get { return AllWndInstance.Instance.MentalWndInstance.currentServantProperty.MentalStrengthID.Value; }
    }

    public MentalResonanceStruct nextUpgradeMrs
    {
        get
        {
            // Any upgrade ID up to 10, including 0, maps to record 10; above that the next record
            // is ID+1, so 12 gives 13.
            if (upgradeID <= UPGRADE_START_ID)
            {
                return ViSealedDB<MentalResonanceStruct>.Data(UPGRADE_START_ID);
            }
            return ViSealedDB<MentalResonanceStruct>.Data(upgradeID + 1);
        }
    }

    // 当前心法共鸣等级
    public uint currentResonanceMasterLevel
    {
        get
        {
            return resonanceID;
        }
    }

    // 下一级心法共鸣等级
    public uint nextResonanceMasterLevel
    {
        get
        {
            // Clamped at MAX_RESONANCE_LEVEL: level 3 gives 4 and level 6 stays 6.
            return currentResonanceMasterLevel >= MAX_RESONANCE_LEVEL ? currentResonanceMasterLevel : currentResonanceMasterLevel + 1;
        }
    }

    private string getColorMentalRankText(uint masterLevel)
    {
        // The text ID climbs from 609 with the level and stops at 614: level 2 gives 611, and
        // level 9 gives 614.
        uint color = Math.Min(UITEXT_MENTAL_RANK_COLOR_WHITE + masterLevel, UITEXT_MENTAL_RANK_COLOR_GOLDEN);
        return ViSealedDB<UITextStruct>.Data(color).Name;
    }

    public void initView()
    {
        // In None mode both levels stay 0, and record 0 is fetched for both.
        int currentLevel = 0;
        int nextLevel = 0;
        if (_showState == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE)
        {
            currentLevel = (int)AllWndInstance.Instance.MentalWndInstance.currentServantProperty.MentalResonanceID.Value;
            // Not clamped, unlike nextResonanceMasterLevel, so nextLevel is always current plus
            // one.
            nextLevel = currentLevel + 1;
        }
        else if (_showState == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_UPGRADE)
        {
            currentLevel = (int)AllWndInstance.Instance.MentalWndInstance.currentServantProperty.MentalStrengthID.Value;
            // A strength ID of 0 is treated as the first upgrade record, matching nextUpgradeMrs.
            if (currentLevel == 0)
            {
                currentLevel = (int)UPGRADE_START_ID;
            }
            nextLevel = currentLevel + 1;
        }


        MentalResonanceStruct currMrs = ViSealedDB<MentalResonanceStruct>.Data((uint)currentLevel);
        MentalResonanceStruct nextMrs = ViSealedDB<MentalResonanceStruct>.Data((uint)nextLevel);
        // Resonance mode always formats the tip. Otherwise a next record with ID 0 counts as
        // absent, and the max-level text is shown.
        if (_showState == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE)
        {
            TipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(UITEXT_RESONANCE_TIP).Name,
                getColorMentalRankText((uint)currentLevel),
                nextLevel);
        }
        else if (nextMrs.ID == 0)
        {
            TipLabel.text = _GetTextName(UITEXT_REACH_MAX_LEVEL);
        }
        else
        {
            // The next level is shown relative to UPGRADE_START_ID, so next ID 13 appears as 3.
            TipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(UITEXT_UPGRADE_TIP).Name,
                nextMrs.MinNeedLevel,
                nextLevel - UPGRADE_START_ID);
        }



        for (int index = 0; index < itemList.Length; index++)
        {
            // Every slot receives the same servant data and the current mode, so the slot sliders
            // follow the active tab.
            itemList[index].SetData(AllWndInstance.Instance.MentalWndInstance.currentServantProperty, null, _showState);
        }

        // 其他属性
        for (int i = AttrItemGrid.transform.childCount - 1; i > -1; i--)
        {
            // Rows from the previous build are removed, walking from the last child index down to
            // 0.
            UnityEngine.GameObject item = AttrItemGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(item);
        }

        // The first row is a title row showing the current and next level.
        GameObject titleItem = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
        titleItem.SetActive(true);
        UILabel name = titleItem.transform.Find("NameLabel").GetComponent<UILabel>();
        name.text = _GetTextName(103620);
        UILabel curValue = titleItem.transform.Find("CurrentLabel").GetComponent<UILabel>();
        // Upgrade levels subtract 10, so stored ID 10 shows as Lv0.
        curValue.text = string.Format("Lv{0}", _showState == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE ? currentLevel : currentLevel - UPGRADE_START_ID);
        UILabel addValue = titleItem.transform.Find("LevelUpLabel").GetComponent<UILabel>();
        if (nextMrs.ID == 0)
        {
            addValue.text = _GetTextName(UITEXT_REACH_MAX_LEVEL);
        }
        else
        {
            addValue.text = string.Format("Lv{0}", _showState == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE ? nextLevel : nextLevel - UPGRADE_START_ID);
        }

        // One row per rank node of the current record. The next record's node list is read at the
        // same index, so it needs at least as many nodes.
        for (int i = 0; i < currMrs.MentalBookRankNodeList.Length; i++)
        {
            int propertyNameID = currMrs.MentalBookRankNodeList[i].PropertyID.Value;
            int currentPropertyValue = currMrs.MentalBookRankNodeList[i].PropertyValue;
            int nextAttrValueId = nextMrs.MentalBookRankNodeList[i].PropertyValue;
            // Nodes whose PropertyID is 0 or below produce no row.
            if (propertyNameID > 0)
            {
                GameObject item = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
                item.SetActive(true);
                name = item.transform.Find("NameLabel").GetComponent<UILabel>();
                name.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(propertyNameID);
                curValue = item.transform.Find("CurrentLabel").GetComponent<UILabel>();
                curValue.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(propertyNameID, currentPropertyValue);
                addValue = item.transform.Find("LevelUpLabel").GetComponent<UILabel>();
                if (nextMrs.ID == 0)
                {
                    addValue.text = _GetTextName(UITEXT_REACH_MAX_LEVEL);
                }
                else
                {
                    addValue.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(propertyNameID, nextAttrValueId);
                }
            }
        }
        // Forces the grid to lay out the rows just added.
        AttrItemGrid.repositionNow = true;
        AttrItemGrid.Reposition();
    }

    private void initTabContainer()
    {
        if (tabContainerComponent != null)
        {
            return;
        }
        GameObject obj = transform.Find("AnchorCenter/TabContainer").gameObject;
        tabContainerComponent = obj.AddComponent<UITabContainerComponent>();
        // The click handler is registered before the tab data is supplied.
        tabContainerComponent.init(_TabOnClick);

        List<UIMentalMasterWnd.MENTAL_MASTER_STATE> types = new List<UIMentalMasterWnd.MENTAL_MASTER_STATE>();
        List<UITabContainerComponent.TabDataStruct> tabDatas = new List<UITabContainerComponent.TabDataStruct>();

        types.Add(UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_UPGRADE);
        UITabContainerComponent.TabDataStruct upgradeTabData = new UITabContainerComponent.TabDataStruct();
        upgradeTabData.SortIndex = 1;
        upgradeTabData.TabIndex = 1;
        upgradeTabData.TabName = _GetTextName(UITEXT_UPGRADE_TAB_LABEL);
        tabDatas.Add(upgradeTabData);

        types.Add(UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE);
        UITabContainerComponent.TabDataStruct resonanceTabData = new UITabContainerComponent.TabDataStruct();
        resonanceTabData.SortIndex = 2;
        resonanceTabData.TabIndex = 2;
        resonanceTabData.TabName = _GetTextName(UITEXT_RESONANCE_TAB_LABEL);
        tabDatas.Add(resonanceTabData);

        // (int)types[0] is 1, so the upgrade tab is passed as the default selection.
        tabContainerComponent.SetData(tabDatas, (int)types[0], true); //第一个是默认选中

    }

    private void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {

        // TabIndex is cast straight to the enum, so tab indexes 1 and 2 must stay equal to
        // MASTER_UPGRADE and MASTER_RESONANCE.
        UIMentalMasterWnd.MENTAL_MASTER_STATE tab = (UIMentalMasterWnd.MENTAL_MASTER_STATE)data.TabIndex;
        if (tab == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE)
        {

        }
        else if (tab == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_UPGRADE)
        {

        }
        Component.UpdateTabSelectView(data);

        // Setting ShowState rebuilds the whole view, even when the same tab is chosen again.
        ShowState = (UIMentalMasterWnd.MENTAL_MASTER_STATE)data.TabIndex;
    }

    private UIMentalMasterWnd.MENTAL_MASTER_STATE ShowState
    {
        get { return _showState; }
        set
        {
            if (value == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE)
            {

            }
            else if (value == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_UPGRADE)
            {

            }

            _showState = value;
            initView(); //重新加载信息
        }
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        // Navigates back through the parent controller, then plays the close sound on the
        // message-box layer.
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UIStype.CloseWnd], cWnd.Layer.MsgBoxLayer);
    }
    #endregion player property op
}
