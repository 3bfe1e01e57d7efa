/// <summary>
/// Battle-window state kept outside the window: which character is the boss, whether the boss
/// entrance is playing; whether the battle is being settled comes from the dispatcher.
/// </summary>
public class UIBattleWndDAL
{
    public UIBattleWndDAL() { }

    #region 单体实例
    static UIBattleWndDAL _mInstance = null;
    public static UIBattleWndDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIBattleWndDAL();
            }
            return _mInstance;
        }
    }
    #endregion

    private ulong _bossID = 0;
    private bool _hasBoss = false;
    private bool _isBossAppearing = false;

    public void SetBossID(ulong bossID)
    {
        _bossID = bossID;
        _hasBoss = true;
    }

    public bool IsBoss(ulong characterID)
    {
        return _hasBoss && _bossID == characterID;
    }

    /// <summary>
    /// Opens the boss warning once per entrance; a second call before EndBossAppear is ignored.
    /// </summary>
    public void StartBossAppear()
    {
        if (_isBossAppearing)
        {
            return;
        }
        _isBossAppearing = true;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BOSSAPPEAR);
        AllWndInstance.Instance.BossAppearInstance.BossWarning();
    }

    public void EndBossAppear()
    {
        if (!_isBossAppearing)
        {
            return;
        }
        _isBossAppearing = false;
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BOSSAPPEAR);
    }

    /// <summary>
    /// True once the battle has gone into settlement (the dispatcher's settle state).
    /// </summary>
    public bool IsSettleIng()
    {
        return cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE;
    }

    /// <summary>
    /// Forgets the boss at the start and end of a battle.
    /// </summary>
    public void Reset()
    {
        _bossID = 0;
        _hasBoss = false;
        _isBossAppearing = false;
    }
}
