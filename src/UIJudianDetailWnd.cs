/*
 * Controller for the stronghold detail window that holds the data UIJudianDetailComp draws.
 * RequestOpenJudian either asks the server for a stronghold's fight list or reuses the cached
 * list. The server reply goes through OnResponePlayerStrongholdFightList into SetData. SetData
 * filters the list, sorts it and has the component rebuild its view, or closes the window when
 * nothing is left. ClearBuff drops the cache so the next request always goes to the server.
 */
using System.Collections.Generic;

public class UIJudianDetailWnd : ViewController
{
    public UIJudianDetailComp Comp { get; private set; }
    public UIJudianMainWnd judianWnd { get { return AllWndInstance.Instance.JudianMainWnd; } }

    public UIJudianDetailWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
    {
    }

    public override void AddReference()
    {
        Comp = WndRootGameobject.GetComponentInChildren<UIJudianDetailComp>();
        AddSubPanel(Comp);
    }

    /// <summary>
    /// Stronghold last requested from the server; 0 after ClearBuff.
    /// </summary>
    public int showingJudianID { get; private set; }            // 据点id
    public List<StrongholdProperty> listShowingProperty { get; private set; }       // 要显示的据点，可能有多个
    public bool IsShowingRevenge { get; private set; }      // 是否显示复仇对象

    /// <summary>
    /// True only while open, outside revenge view, with more than one stronghold listed.
    /// </summary>
    public bool ShouldShowRefreshButton
    {
        get
        {
            return this.IsOpen() && !IsShowingRevenge && listShowingProperty != null && listShowingProperty.Count > 1;
        }
    }

    /// <summary>
    /// Keeps a reference to the given list, so removing the local player's own strongholds also
    /// changes the caller's list. The filter is skipped when the first entry's level is High. An
    /// empty or null result closes the window instead of drawing it.
    /// </summary>
    public void SetData(List<StrongholdProperty> listProperty, bool _showingRevenge)
    {
        IsShowingRevenge = _showingRevenge;
        listShowingProperty = listProperty;

        // 征服过显示当前占领的，反击模式下的据点 => 因为之前没考虑到如果已经征服过了，应该显示的是在跑镖对象，而不是自己选择的对象
        if (listShowingProperty != null && listShowingProperty.Count > 0 && PlayerJudianInfo_Extend.GetJudianLevel(listShowingProperty[0]) != EJudianLevel.High)
        {
            listShowingProperty.RemoveAll(property => property.OccupyPlayerID == Player.LocalPlayerID);
        }

        if (listShowingProperty == null || listShowingProperty.Count == 0)
        {
            this.Close();
            return;
        }

        SortShowingProperty();

        Comp.CheckView();
    }

    /// <summary>
    /// Replaces every entry with the same ID by the new property and sorts again; it does not
    /// redraw the view.
    /// </summary>
    public void UpdateSpecificJudian(StrongholdProperty kStrongholdProperty)
    {
        if (listShowingProperty != null)
        {
            for (int i = 0; i < listShowingProperty.Count; i++)
            {
                if (listShowingProperty[i].ID == kStrongholdProperty.ID)
                {
                    listShowingProperty[i] = kStrongholdProperty;
                }
            }

            SortShowingProperty();
        }
    }

    /// <summary>
    /// Order used for display. When the player owns a stronghold, entries with durability left come
    /// first; otherwise entries with zero durability come first. Robot-held entries then come
    /// before player-held ones, and ties are ordered by ascending FightTeamPower.
    /// </summary>
    private void SortShowingProperty()
    {
        if (listShowingProperty == null)
        {
            return;
        }
        bool hasJudian = judianWnd.MyJudianProperty != null;
        listShowingProperty.Sort((s1, s2) =>
        {
            bool isRobot1 = LocalPlayerControler.IsRobot(s1.OccupyPlayerID);
            bool isRobot2 = LocalPlayerControler.IsRobot(s2.OccupyPlayerID);
            if (hasJudian) // 是否有据点
            {
                if (s1.DurableLeft > 0 && s2.DurableLeft == 0)
                {
                    return -1;
                }
                if (s2.DurableLeft > 0 && s1.DurableLeft == 0)
                {
                    return 1;
                }
            }
            else
            {
                if (s1.DurableLeft == 0 && s2.DurableLeft > 0)
                {
                    return -1;
                }
                if (s2.DurableLeft == 0 && s1.DurableLeft > 0)
                {
                    return 1;
                }
            }
            if (isRobot1 != isRobot2)
            {
                return isRobot1 ? -1 : 1;
            }
            return s1.FightTeamPower.CompareTo(s2.FightTeamPower);
        });
    }

    // 得到占领者信息
    public void OnResponePlayerStrongholdFightList(List<StrongholdProperty> StrongholdPropertyList)
    {
        if (!AllWndInstance.Instance.JudianMainWnd.IsOpen())
        {
            return;
        }
        if (!this.IsOpen())
        {
            AllWndInstance.Instance.JudianMainWnd.PopChild(this.mWndModule);
        }
        SetData(StrongholdPropertyList, false);
    }

    // 刷新占领者信息
    public void RefreshView()
    {
        Comp.RefreshView();
    }

    public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
    {
        SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
        AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList, 0);
    }

    /// <summary>
    /// Example: with showingJudianID 5 and a non-empty cached list, RequestOpenJudian(5, false)
    /// reuses the list without a request. A different ID, force=true, or an empty cache sends a new
    /// request and clears the list until the reply arrives.
    /// </summary>
    public void RequestOpenJudian(int judianID, bool force)
    {
        bool sendRequest = force || showingJudianID != judianID || listShowingProperty == null || listShowingProperty.Count == 0;
        if (sendRequest)
        {
            showingJudianID = judianID;
            listShowingProperty = null;
            PlayerCellInvoker.PlayerRequestStrongholdFightList(Player.LocalPlayer, (uint)showingJudianID);
        }
        else
        {
            OnResponePlayerStrongholdFightList(listShowingProperty);
        }
    }

    public void ClearBuff()
    {
        showingJudianID = 0;
        listShowingProperty = null;
    }
}
