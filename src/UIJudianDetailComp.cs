/*
 * Lays out the right-hand stronghold detail area from UIJudianDetailWnd.listShowingProperty. With
 * one stronghold it hides the tab list and shows that stronghold directly. With several it fills a
 * scrolling tab list and shows the chosen tab's stronghold. ShowingTabJudianID keeps the chosen
 * tab across refreshes and is reset when the panel is disabled or the main window reports an
 * abandoned stronghold.
 */
using System.Collections.Generic;
using UnityEngine;

// 这是据点详细信息里右侧的部分，即指那个有据点血条，出战队员和按钮的区域
public class UIJudianDetailComp : BaseWinPanel
{
    [Header("滚动视图")]
    public GameObject LeftPanel;
    [Header("据点信息的背景")]
    public Transform RightPanel;
    public UIDragPanelOptimise dragPanel;
    [Header("据点信息的背景图")]
    public UISprite BackgroundSprite;
    [Header("复合视图时据点信息的位置")]
    public Transform JudianInfoTransformMulti;

    [Header("复合视图时据点信息的宽度")]
    public int BackgroundWidthMulti;
    [Header("单体视图时据点信息的位置")]
    public Transform JudianInfoTransformSingle;
    [Header("单体视图时据点信息的宽度")]
    public int BackgroundWidthSingle;

    /// <summary>
    /// Created on the first CheckView under RightPanel and reused afterwards.
    /// </summary>
    private UIJudianInfo judianInfo;

    /// <summary>
    /// ID of the selected tab; 0 means none, so CheckView falls back to the first stronghold in the
    /// list.
    /// </summary>
    private uint ShowingTabJudianID;

    public UIJudianDetailWnd detailWnd
    {
        get
        {
            return AllWndInstance.Instance.JudianDetailWnd;
        }
    }
    public UIJudianMainWnd judianWnd
    {
        get
        {
            return AllWndInstance.Instance.JudianMainWnd;
        }
    }

    /// <summary>
    /// The handler is attached on enable and detached on disable, so it is attached only while the
    /// panel is active.
    /// </summary>
    private void OnEnable()
    {
        judianWnd.OnAbandonStronghold += OnAbandonStronghold;
    }

    private void OnDisable()
    {
        judianWnd.OnAbandonStronghold -= OnAbandonStronghold;
        ShowingTabJudianID = 0;
    }

    private void OnAbandonStronghold()
    {
        ShowingTabJudianID = 0;
    }

    public bool IsShowingSingle { get; private set; }    // 是否只显示一个据点
    public List<StrongholdProperty> listShowingProperty
    {
        get
        {
            return detailWnd.listShowingProperty;
        }
    }

    /// <summary>
    /// Does nothing for an empty list. A single stronghold uses the single layout and width.
    /// Several strongholds keep the previously chosen tab if its ID is still in the list, otherwise
    /// the first entry.
    /// </summary>
    public void CheckView()
    {
        if (listShowingProperty.Count == 0)
        {
            return;
        }

        IsShowingSingle = listShowingProperty.Count <= 1;
        if (!judianInfo)
        {
            judianInfo = UIJudianInfo.CreateInstance(RightPanel.transform, _GetController());
        }

        if (IsShowingSingle)
        {
            LeftPanel.SetActive(false);

            RightPanel.transform.position = JudianInfoTransformSingle.position;
            BackgroundSprite.width = BackgroundWidthSingle;
            if (listShowingProperty.Count > 0)
            {
                judianInfo.SetData(listShowingProperty[0]);
            }
        }
        else
        {
            LeftPanel.SetActive(true);

            RightPanel.transform.position = JudianInfoTransformMulti.position;
            BackgroundSprite.width = BackgroundWidthMulti;

            // The drag panel calls _OnRefreshItemCallback for each tab it fills; 3 is passed to
            // Begin as given.
            dragPanel.Begin(listShowingProperty, _OnRefreshItemCallback, 3);
            dragPanel.Reset();
            uint showingJudianID = listShowingProperty[0].ID;
            if (this.ShowingTabJudianID != 0)
            {
                foreach (StrongholdProperty property in listShowingProperty)
                {
                    if (property.ID == this.ShowingTabJudianID)
                    {
                        showingJudianID = ShowingTabJudianID;
                        break;
                    }
                }
            }
            UpdateJudianInfoTab(showingJudianID);
        }
    }

    /// <summary>
    /// Marks the tab with this ID as chosen and shows its stronghold; it only affects tabs the drag
    /// panel has already created.
    /// </summary>
    public void UpdateJudianInfoTab(uint tabJudianID)
    {
        ShowingTabJudianID = tabJudianID;
        foreach (UIJudianInfoTab tab in dragPanel.GetComponentsInChildren<UIJudianInfoTab>())
        {
            if (tab.property.ID == ShowingTabJudianID)
            {
                tab.SetChosen(true);
                judianInfo.SetData(tab.property);
            }
            else
            {
                tab.SetChosen(false);
            }
        }
    }

    private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIJudianInfoTab tab = go.GetComponent<UIJudianInfoTab>();
        tab.SetData((StrongholdProperty)dataElement);
        // Reapplies the current choice after a tab is filled, so a reused tab object shows the
        // right chosen state for its new data.
        UpdateJudianInfoTab(ShowingTabJudianID);
    }

    /// <summary>
    /// Clears the detail window's cached ID and list before going back, so the next
    /// RequestOpenJudian always asks the server again.
    /// </summary>
    public void OnCloseBtnClicked()
    {
        detailWnd.ClearBuff();
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Asks the server for the fight list of the shown stronghold again, except in revenge view or
    /// when nothing is listed.
    /// </summary>
    public void RefreshView()
    {
        if (!detailWnd.IsShowingRevenge && listShowingProperty.Count > 0)
        {
            PlayerCellInvoker.PlayerRequestStrongholdFightList(Player.LocalPlayer, (uint)(detailWnd.showingJudianID));
        }
    }
}
