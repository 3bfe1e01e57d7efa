using System.Collections.Generic;

/// <summary>
/// Front used by the level logic to show and hide the battle windows: the battle HUD, the tower
/// battle window, the space progress bar and the movie dialog.
/// </summary>
public class UIBattleDAL
{
    public UIBattleDAL() { }

    #region 单体实例
    static UIBattleDAL _mInstance = null;
    public static UIBattleDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIBattleDAL();
            }
            return _mInstance;
        }
    }
    #endregion

    // Talk lines of the last dialog asked for; PlayMovie shows them again.
    private List<TalkBasicStruct> _movieList = new List<TalkBasicStruct>();

    /// <summary>
    /// Opens the battle window and shows its controls: the heroes' heads and skills, pause and auto fight.
    /// </summary>
    public void ShowBattleUI()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
        AllWndInstance.Instance.BattleWndInstance.ShowTargetCom(true);
    }

    public void HideBattleUI()
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
    }

    public void ShowTowerBattleUI(BattleWndModeEnum mode, bool playTweenEffect)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BATTLE);
        AllWndInstance.Instance.TowerBattleWndWndInstance.switchBattleWndMode(mode, playTweenEffect);
    }

    public void HideTowerBattleUI()
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BATTLE);
    }

    public void ShowSpaceProcess(int start, int target, int max)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BattleSpaceProcess);
        AllWndInstance.Instance.BattleSpaceProcessWndInstance.ShowSpaceProcess(start, target, max);
    }

    public void HideSpaceProcess()
    {
        AllWndInstance.Instance.BattleSpaceProcessWndInstance.HideSpaceProcess();
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BattleSpaceProcess);
    }

    /// <summary>
    /// Shows the movie dialog with the talk lines loaded last.
    /// </summary>
    public void PlayMovie(bool hideSkip, bool onlySkip)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG);
        AllWndInstance.Instance.DialogWndInstance.SetData(_movieList, hideSkip, onlySkip);
    }

    /// <summary>
    /// Loads the talk chain that starts at talkID (following NextID while TalkType is not 0) and
    /// shows it in the dialog window.
    /// </summary>
    public void PlayDialogContent(int talkID, bool hideSkip)
    {
        _movieList = new List<TalkBasicStruct>();
        TalkBasicStruct talk = ViSealedDB<TalkBasicStruct>.GetData(talkID);
        while (talk != null && !_movieList.Contains(talk))
        {
            _movieList.Add(talk);
            if (talk.TalkType == 0)
            {
                break;
            }
            talk = ViSealedDB<TalkBasicStruct>.GetData(talk.NextID);
        }
        PlayMovie(hideSkip, false);
    }

    public void StopMovie()
    {
        AllWndInstance.Instance.DialogWndInstance.Hide();
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG);
    }

    /// <summary>
    /// The pre-battle effect has no art of its own here; it ends at once and tells the level logic.
    /// </summary>
    public void PlayPreBattleEffect()
    {
        LevelMainLogicModule.PreBattleFinish();
    }

    public void StopPreBattleEffect()
    {
    }


    public void PlayBattleStartEffect()
    {
        AllWndInstance.Instance.BattleWndInstance.UI_FX_BattleStart();
    }
}
