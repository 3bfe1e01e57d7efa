using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel of the wulin rank window. Keeps the rank lists the server sent (the day's detail rank
/// and the master rank, with the player's own place) and the rank type shown, whose name it
/// writes on "TitleLabel"; the score reward rows read their WulinScoreRewardStruct through
/// GetScoreReward.
/// </summary>
public class UIWuLinRankWndComponent : BaseWinPanel
{
    private UIWuLinRankWnd.GameWuLinRankTypeEnum _rankType;
    private UILabel _titleLabel;
    private UILabel _selfRankLabel;

    private int _detailSelfRank = 0;
    private List<WulinDetailRankProperty> _detailRankList = new List<WulinDetailRankProperty>();
    private int _masterSelfRank = 0;
    private List<WulinMasterRankProperty> _masterRankList = new List<WulinMasterRankProperty>();

    public UIWuLinRankWnd.GameWuLinRankTypeEnum RankType
    {
        get { return _rankType; }
    }

    public List<WulinDetailRankProperty> DetailRankList
    {
        get { return _detailRankList; }
    }

    public List<WulinMasterRankProperty> MasterRankList
    {
        get { return _masterRankList; }
    }

    public override void AddReference()
    {
        base.AddReference();
        Transform title = transform.Find("TitleLabel");
        _titleLabel = title != null ? title.GetComponent<UILabel>() : null;
        Transform selfRank = transform.Find("SelfRankLabel");
        _selfRankLabel = selfRank != null ? selfRank.GetComponent<UILabel>() : null;
    }

    public void SetData(UIWuLinRankWnd.GameWuLinRankTypeEnum rankType)
    {
        _rankType = rankType;
        UpdateDate();
    }

    /// <summary>
    /// Writes the shown rank type and the player's place in it again.
    /// </summary>
    public void UpdateDate()
    {
        if (_titleLabel != null)
        {
            _titleLabel.text = AllWndInstance.Instance.WuLinRankWndInstance.RankTypeName(_rankType);
        }
        if (_selfRankLabel != null)
        {
            bool competition = _rankType == UIWuLinRankWnd.GameWuLinRankTypeEnum.GAME_RANK_TYPE_TODAY_COMPETITION;
            _selfRankLabel.text = (competition ? _masterSelfRank : _detailSelfRank).ToString();
        }
    }

    public void UpDateDayDetailRankRankInfo(int selfRank, List<WulinDetailRankProperty> rankList)
    {
        _detailSelfRank = selfRank;
        _detailRankList = rankList ?? new List<WulinDetailRankProperty>();
        UpdateDate();
    }

    public void UpDateMasterRankInfo(int selfRank, List<WulinMasterRankProperty> rankList)
    {
        _masterSelfRank = selfRank;
        _masterRankList = rankList ?? new List<WulinMasterRankProperty>();
        UpdateDate();
    }

    /// <summary>
    /// The index-th score reward row (row 0 of the table is unused); null past the end.
    /// </summary>
    public WulinScoreRewardStruct GetScoreReward(int index)
    {
        int row = index + 1;
        if (index < 0 || row >= ViSealedDB<WulinScoreRewardStruct>.Datas.Count)
        {
            return null;
        }
        return ViSealedDB<WulinScoreRewardStruct>.Datas[row];
    }

    /// <summary>
    /// After a reconnect the day's master id is asked for again.
    /// </summary>
    public void ReconnectHandle()
    {
        PlayerCellInvoker.PlayerRequestWulinDetailID(Player.LocalPlayer);
    }

    public void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }
}
