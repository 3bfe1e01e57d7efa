/// <summary>
/// Item-source window: lists where an item can be had (UIItemTrackWndComponent) and jumps there,
/// to a game feature (by TaskDirectType) or to a stage, whose sweep it can also request.
/// TrackWndModule is the window to reopen when the player comes back from the jump; sweepSpaceId is
/// the stage swept last, for "sweep again".
/// </summary>
public class UIItemTrackWnd : ViewController
{
    private UIItemTrackWndComponent _comp;
    private RewardItems _data;

    public WndModuleDefine.WNDMODULE TrackWndModule = WndModuleDefine.WNDMODULE.WND_None;
    public uint sweepSpaceId = 0;

    public UIItemTrackWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIItemTrackWndComponent Comp
    {
        get { return _comp; }
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIItemTrackWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIItemTrackWndComponent>();
        }

        AddSubPanel(_comp);
    }

    public override void SwitchSubPanel()
    {
        base.SwitchSubPanel();
        if (_comp != null && _data.ItemID > 0)
        {
            _comp.SetData(_data);
        }
    }

    /// <summary>
    /// The item is kept, so it reaches the panel also when the window is built after this call.
    /// </summary>
    public void SetData(RewardItems data)
    {
        _data = data;
        if (_comp != null && IsOpen())
        {
            _comp.SetData(data);
        }
    }

    /// <summary>
    /// Goes to the feature of a TaskDirectType from the given window, when the feature is open for
    /// the player (a closed one shows its own notice). closeSelf also closes this window when it is
    /// open on its own. JumpType.FIRST_CHARGE_ACTIVITY pops the first-charge window over the given one.
    /// </summary>
    public void JumpToSystem(int directType, ViewController from, bool closeSelf = false)
    {
        JumpToSpace(directType, from, 0, closeSelf);
    }

    /// <summary>
    /// As JumpToSystem, with the stage or item id the feature is opened on.
    /// </summary>
    public void JumpToSpace(int directType, ViewController from, int param, bool closeSelf = false)
    {
        if (directType == (int)JumpType.FIRST_CHARGE_ACTIVITY)
        {
            from.PopChild(WndModuleDefine.WNDMODULE.WND_FirstCharge);
            return;
        }
        TaskDirectType_LevelLimitType_Pair pair = ViSealedDB<TaskDirectType_LevelLimitType_Pair>.GetData(directType);
        if (pair != null && !AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen((LevelLimitType)pair.LevelLimitType.Value, true))
        {
            return;
        }
        if (closeSelf)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        }
        GoToManager.SwitchTo(from, (TaskDirectType)directType, param);
    }

    /// <summary>
    /// Follows one source row: LootType 0 is a feature (a TaskDirectType_LevelLimitType_Pair row),
    /// LootType 1 a stage, opened in the stage window when the player has reached it (the row greys
    /// its button otherwise).
    /// </summary>
    public void TrackSystem(LootNode node, ViewController from)
    {
        if (node.LootType.Value == 0)
        {
            TaskDirectType_LevelLimitType_Pair pair = ViSealedDB<TaskDirectType_LevelLimitType_Pair>.GetData(node.LootValue);
            if (pair != null)
            {
                JumpToSystem(pair.TaskDirectType.Value, from);
            }
        }
        else if (node.LootType.Value == 1)
        {
            uint spaceId = (uint)node.LootValue;
            if (!LocalPlayerControler.Instance.IsSpaceOpen(spaceId, false))
            {
                return;
            }
            from.SwitchToChild(WndModuleDefine.WNDMODULE.WND_LevelInfo);
            AllWndInstance.Instance.LevelInfoWndInstance.SetData(spaceId);
            if (_data.ItemID > 0)
            {
                AllWndInstance.Instance.LevelInfoWndInstance.SetTrackData(_data, TrackWndModule);
            }
        }
    }

    /// <summary>
    /// Asks the server to sweep the stage count times once the stage window's checks pass
    /// (maxLenth 10 selects the ten-sweep limits).
    /// </summary>
    public void SweetSpace(uint spaceId, int count, ViewController parent, int maxLenth = 1)
    {
        if (!AllWndInstance.Instance.LevelInfoWndInstance.checkSweep(spaceId, (ushort)count, parent, (uint)maxLenth))
        {
            return;
        }
        sweepSpaceId = spaceId;
        PlayerCellInvoker.SweepBattleSpace(Player.LocalPlayer, spaceId, (ushort)count);
    }
}
