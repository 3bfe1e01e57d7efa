using UnityEngine;

/// <summary>
/// Panel of the stage information window: the stage's name ("AnchorCenter/NameLabel") and, for
/// elite stages, the challenges left today ("AnchorCenter/CountLabel"), kept up to date while the
/// panel listens to the stage's record. Sweep asks the server for one or ten sweeps once the
/// window's checks pass; isVipSweep remembers whether the last one was the ten-sweep, for "sweep
/// again"; Sweep ("AnchorCenter/SweepBtn") asks for one. Fight ("AnchorCenter/FightBtn") goes on to the
/// formation window for the stage.
/// </summary>
public class UILevelInfoComponent : BaseWinPanel
{
    public bool isVipSweep = false;

    private uint _levelId = 0;
    private UILabel _nameLabel;
    private UILabel _countLabel;
    private GameObject _fightBtn;
    private GameObject _sweepBtn;
    private ViAsynCallback<ViReceiveDataNode, object> _enterCountCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public uint LevelId
    {
        get { return _levelId; }
    }

    public override void AddReference()
    {
        base.AddReference();
        Transform name = transform.Find("AnchorCenter/NameLabel");
        _nameLabel = name != null ? name.GetComponent<UILabel>() : null;
        Transform count = transform.Find("AnchorCenter/CountLabel");
        _countLabel = count != null ? count.GetComponent<UILabel>() : null;
        _fightBtn = transform.Find("AnchorCenter/FightBtn").gameObject;
        _sweepBtn = transform.Find("AnchorCenter/SweepBtn").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_fightBtn).onClick = _FightBtnOnClick;
        UIEventListener.Get(_sweepBtn).onClick = _SweepBtnOnClick;
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _enterCountCallback.End();
    }

    public void SetData(uint levelId)
    {
        _levelId = levelId;
        SpaceStruct space = ViSealedDB<SpaceStruct>.GetData(levelId);
        if (_nameLabel != null && space != null)
        {
            _nameLabel.text = space.Name;
        }
        addPropertyListener();
        UpDateChallengeCount();
    }

    /// <summary>
    /// Listens to today's entries of the stage (anew, since a reset may replace the record).
    /// </summary>
    public void addPropertyListener()
    {
        _enterCountCallback.End();
        ReceiveDataEliteSpaceProperty record = LocalPlayerControler.Instance.GetEliteSpaceRecordBySpaceId(_levelId);
        if (record != null)
        {
            record.TodayEnterCount.CallbackList.Attach(_enterCountCallback, _OnEnterCountChanged);
        }
    }

    /// <summary>
    /// Challenges left today: the stage's daily challenges less today's entries, never below 0.
    /// Shown for elite stages (FightSpaceType 150) only.
    /// </summary>
    public void UpDateChallengeCount()
    {
        if (_countLabel == null)
        {
            return;
        }
        SpaceStruct space = ViSealedDB<SpaceStruct>.GetData(_levelId);
        bool elite = space != null && space.FightSpaceType.Value == 150;
        _countLabel.gameObject.SetActive(elite);
        if (!elite)
        {
            return;
        }
        int left = space.ChallengeTimes;
        ReceiveDataEliteSpaceProperty record = LocalPlayerControler.Instance.GetEliteSpaceRecordBySpaceId(_levelId);
        if (record != null)
        {
            left -= record.TodayEnterCount.Value;
        }
        _countLabel.text = string.Format("{0}/{1}", Mathf.Max(0, left), space.ChallengeTimes);
    }

    public void Sweep(bool tenTimes, ViewController parent)
    {
        isVipSweep = tenTimes;
        ushort count = (ushort)(tenTimes ? 10 : 1);
        if (!AllWndInstance.Instance.LevelInfoWndInstance.checkSweep(_levelId, count, parent, count))
        {
            return;
        }
        // As the activity window's sweep does: the sweep window's "again" comes back here, and its
        // experience bar starts from the team's level and experience before the reward.
        UILevelSweepWndComponent.SwpeepType = 0;
        AllWndInstance.Instance.LevelSweepWndInstance.level = Player.LocalPlayer.Property.Level.Value;
        AllWndInstance.Instance.LevelSweepWndInstance.exp = Player.LocalPlayer.Property.Exp.Value;
        PlayerCellInvoker.SweepBattleSpace(Player.LocalPlayer, _levelId, count);
    }

    /// <summary>
    /// One sweep of this stage (Sweep checks it, the server answers with the sweep window's rounds).
    /// </summary>
    private void _SweepBtnOnClick(GameObject go)
    {
        Sweep(false, _GetController());
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// Goes on to the formation window for this stage, with the stage's recommended power.
    /// </summary>
    private void _FightBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.FormationWndInstance.RecommondPower = ViSealedDB<SpaceStruct>.Data(_levelId).RecommandFightPower;
        AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_LEVEL, _levelId);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void SwitchToVipTip(int vipLevel)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, vipLevel, 0);
    }

    public void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }

    private void _OnEnterCountChanged(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        UpDateChallengeCount();
    }
}
