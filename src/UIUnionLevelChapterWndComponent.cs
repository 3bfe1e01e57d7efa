using UnityEngine;

/// <summary>
/// Panel of the union copy (stage chapter) window. Its stage items (UnionLevelItem under
/// "LevelGrid", one per stage slot of the union) show the union's stages; the rank panel
/// (LevelItemRankMgr), the stage detail (LevelItemDetailMgr), the member detail (memberInfoPanel)
/// and the tactics editor (TactivalEditorMgr) are its pop-ups. It listens to the challenges left
/// and to the stage and chapter reward records while open.
/// </summary>
public class UIUnionLevelChapterWndComponent : BaseWinPanel
{
    /// <summary>
    /// Tactics note editor: a pop-up with the note's input.
    /// </summary>
    public class TactivalEditorPanel
    {
        public GameObject Root;
        public UIInput EditorInput;

        public void Show()
        {
            if (Root != null)
            {
                Root.SetActive(true);
            }
        }

        public void Hide()
        {
            if (Root != null)
            {
                Root.SetActive(false);
            }
        }
    }

    public UnionLevelItemRank LevelItemRankMgr;
    public UnionLevelItemDetail LevelItemDetailMgr;
    public FriendDetailPanelComponent memberInfoPanel;
    public TactivalEditorPanel TactivalEditorMgr = new TactivalEditorPanel();

    private UnionLevelItem _currLevelItem;
    private UILabel _leftCountLabel;
    private ViAsynCallback<ViReceiveDataNode, object> _leftCountCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViCallback<ViStreamUInt32, ReceiveDataInt8Property> _spaceRewardCallback = new ViCallback<ViStreamUInt32, ReceiveDataInt8Property>();
    private ViCallback<ViStreamUInt32, ReceiveDataInt8Property> _stageRewardCallback = new ViCallback<ViStreamUInt32, ReceiveDataInt8Property>();

    /// <summary>
    /// True while the chosen stage is being fought by a member (until its fight end time), when
    /// no one else may enter it.
    /// </summary>
    public bool IsInCaculateNotFight
    {
        get
        {
            FactionSpaceProperty space = AllWndInstance.Instance.UIUnionCopyWndInstance.GetTheCurrSpaceProperty;
            return space != null && (long)ViTimerInstance.ServerTime < space.EndFightTime;
        }
    }

    public override void AddReference()
    {
        base.AddReference();
        LevelItemRankMgr = _Find<UnionLevelItemRank>("RankPanel");
        LevelItemDetailMgr = _Find<UnionLevelItemDetail>("DetailPanel");
        memberInfoPanel = _Find<FriendDetailPanelComponent>("MemberInfoPanel");
        Transform editor = transform.Find("TactivalEditor");
        if (editor != null)
        {
            TactivalEditorMgr.Root = editor.gameObject;
            TactivalEditorMgr.EditorInput = editor.GetComponentInChildren<UIInput>();
        }
        _leftCountLabel = _Find<UILabel>("ChallengeLeftLabel");
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _leftCountCallback.End();
        _spaceRewardCallback.End();
        _stageRewardCallback.End();
    }

    /// <summary>
    /// Called when the window opens: shows the stages and starts listening.
    /// </summary>
    public void Init()
    {
        FactionSpacesRefreshInTime();
        ChallengeLeftCountForReconnectEventBinde();
        FactionSpaceRewardListForReconnectEventBinde();
        FactionStageRewardListForReconnectEventBinde();
    }

    /// <summary>
    /// Gives each stage item its stage of the union (an empty slot hides its item).
    /// </summary>
    public void FactionSpacesRefreshInTime()
    {
        FactionProperty union = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty;
        Transform grid = transform.Find("LevelGrid");
        if (union == null || grid == null)
        {
            return;
        }
        UnionLevelItem[] items = grid.GetComponentsInChildren<UnionLevelItem>(true);
        for (int i = 0; i < items.Length; i++)
        {
            FactionSpaceProperty space = union.SpacePropertyList[i];
            bool used = space != null && space.SpaceID != 0;
            items[i].gameObject.SetActive(used);
            if (used)
            {
                items[i].Init(space);
            }
        }
        _RefreshLeftCount();
    }

    /// <summary>
    /// The stage item whose reward box was asked for; it shows the box opened when the reward
    /// record changes.
    /// </summary>
    public void SetCurrLevelItemComp(UnionLevelItem item)
    {
        _currLevelItem = item;
    }

    public void AddChallengeTimesBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.UIUnionCopyWndInstance.RequestBuyFactionFightCount();
    }

    public void ChallengeLeftCountForReconnectEventBinde()
    {
        _leftCountCallback.End();
        Player.LocalPlayer.Property.FactionLeftCount.CallbackList.Attach(_leftCountCallback, _OnLeftCountChanged);
        _RefreshLeftCount();
    }

    public void FactionSpaceRewardListForReconnectEventBinde()
    {
        _spaceRewardCallback.End();
        Player.LocalPlayer.Property.FactionSpaceRewardList.UpdateArrayCallbackList.Attach(_spaceRewardCallback, _OnSpaceRewardChanged);
    }

    public void FactionStageRewardListForReconnectEventBinde()
    {
        _stageRewardCallback.End();
        Player.LocalPlayer.Property.FactionStageRewardList.UpdateArrayCallbackList.Attach(_stageRewardCallback, _OnStageRewardChanged);
    }

    /// <summary>
    /// Shows the details of a member (answer to the player data request).
    /// </summary>
    public void ShowMemberDetailInfo(SimplePlayerProperty player)
    {
        if (memberInfoPanel == null)
        {
            return;
        }
        FriendRelationProperty relation = new FriendRelationProperty();
        relation.PlayerID = player.PlayerID;
        relation.PlayerName = player.PlayerName;
        relation.PlayerLevel = (uint)player.PlayerLevel;
        relation.FightPower = (uint)player.FightPower;
        relation.ServantTemplateID = player.HeroID;
        memberInfoPanel.gameObject.SetActive(true);
        memberInfoPanel.SetData(relation, true);
    }

    public void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }

    private void _RefreshLeftCount()
    {
        if (_leftCountLabel != null)
        {
            _leftCountLabel.text = string.Format("{0}/{1}", (int)Player.LocalPlayer.Property.FactionLeftCount,
                (int)ConstValue.FactionCopyChallengeMaxTimes);
        }
    }

    private void _OnLeftCountChanged(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        _RefreshLeftCount();
    }

    private void _OnSpaceRewardChanged(uint eventID, ViStreamUInt32 key, ReceiveDataInt8Property node)
    {
        if (_currLevelItem != null)
        {
            _currLevelItem.showRewardBoxGeted();
            _currLevelItem = null;
        }
    }

    private void _OnStageRewardChanged(uint eventID, ViStreamUInt32 key, ReceiveDataInt8Property node)
    {
        FactionSpacesRefreshInTime();
    }

    private T _Find<T>(string path) where T : Component
    {
        Transform trans = transform.Find(path);
        return trans != null ? trans.GetComponent<T>() : null;
    }
}
