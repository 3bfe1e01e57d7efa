using UnityEngine;

/// <summary>
/// Panel of the arena (sport) settlement window: the result ("Win", a UISportWinComponent), the
/// rewards ("Rewards", SportSettleRewardsComp, which turns the reward cards), the card price
/// line ("CardInfo/Label"), the player's avatar ("Avatar", raised above or lowered below the
/// best-rank view) and the OK button ("OkBtn"), shown once a card is revealed (at once when there is
/// no card to draw), which leaves the settlement.
/// </summary>
public class UISportSettleAccountComponent : BaseWinPanel
{
    private const int AVATAR_HIGH_DEPTH = 30;
    private const int AVATAR_LOW_DEPTH = 5;

    public UISportSettleRewardsComponent SportSettleRewardsComp;

    private UISportWinComponent _winComp;
    private GameObject _okBtn;
    private UILabel _cardInfoLabel;
    private UIPanel _avatarPanel;
    private UIBattleResultWnd.BattleResultType _resultType = UIBattleResultWnd.BattleResultType.BATTLE_NORMAL;

    public UIBattleResultWnd.BattleResultType ResultType
    {
        get { return _resultType; }
    }

    public override void AddReference()
    {
        base.AddReference();
        SportSettleRewardsComp = _Find<UISportSettleRewardsComponent>("Rewards");
        _winComp = _Find<UISportWinComponent>("Win");
        _cardInfoLabel = _Find<UILabel>("CardInfo/Label");
        _avatarPanel = _Find<UIPanel>("Avatar");
        // The rewards sub-panel finds its own parts, as the other settlement windows' parents have them do.
        if (SportSettleRewardsComp != null)
        {
            SportSettleRewardsComp.AddReference();
        }
        Transform ok = transform.Find("OkBtn");
        _okBtn = ok != null ? ok.gameObject : null;
        if (_okBtn != null)
        {
            _okBtn.SetActive(false);
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        if (SportSettleRewardsComp != null)
        {
            SportSettleRewardsComp.AddEventListener();
        }
        if (_okBtn != null)
        {
            UIEventListener.Get(_okBtn).onClick = _OkBtnOnClick;
        }
    }

    public void SetData(ArenaBattleResultProperty result)
    {
        if (result == null)
        {
            return;
        }
        if (_winComp != null)
        {
            _winComp.SetData(result);
        }
        if (SportSettleRewardsComp != null)
        {
            SportSettleRewardsComp.SetData(result);
        }
    }

    public void SetData(BattleRewardData data)
    {
        if (data == null)
        {
            return;
        }
        if (SportSettleRewardsComp != null)
        {
            SportSettleRewardsComp.StartWinAnim(data);
        }
        // With no card to turn (a loss has no rewards), nothing would call ShowOkBtn.
        if (data.RewaredsList.Count == 0)
        {
            ShowOkBtn();
        }
    }

    public void SetData(UIBattleResultWnd.BattleResultType type)
    {
        _resultType = type;
    }

    public void ShowOkBtn()
    {
        if (_okBtn != null)
        {
            _okBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Mirrors the card list: how many cards were turned and the price of the next one.
    /// </summary>
    public void UpdateCardInfo(int selectNum, string needText)
    {
        if (_cardInfoLabel != null)
        {
            _cardInfoLabel.text = needText;
        }
    }

    public void HighAvatarLayer()
    {
        _SetAvatarDepth(AVATAR_HIGH_DEPTH);
    }

    public void LowAvatarLayer()
    {
        _SetAvatarDepth(AVATAR_LOW_DEPTH);
    }

    private void _SetAvatarDepth(int depth)
    {
        if (_avatarPanel != null)
        {
            _avatarPanel.depth = depth;
        }
    }

    /// <summary>
    /// Leaves the settlement the way the battle result window does.
    /// </summary>
    private void _OkBtnOnClick(GameObject go)
    {
        if (GameWorld.Instance.LastSpaceIsJiangHuLobby())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
            cGameChiefDispatcher.Instance.BackToJiangHuLobby(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_SELLTE_SKIP);
            return;
        }
        if (cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE)
        {
            cGameChiefDispatcher.Instance.ChallengeSettleExit();
        }
        LocalPlayerControler.Instance.OnClickClearSpaceRewardBt();
    }

    private T _Find<T>(string path) where T : Component
    {
        Transform trans = transform.Find(path);
        return trans != null ? trans.GetComponent<T>() : null;
    }
}
