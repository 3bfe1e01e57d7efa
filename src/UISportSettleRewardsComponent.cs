/*
 * Drives the reward part of the settlement screen as a chain of tweens. StartWinAnim stores the
 * reward data, marks the animation as started and passes the data to the UISettleDrawCardList.
 * StartFontScale then plays the bar sound, slides in the normal-reward line, then the draw-card
 * tip, and finally asks the list to scale its cards. The list calls _TrueEndWinAnim back, which
 * sets the status that IsAnimEnd reports. BattleRewardData, the record passed in, is declared at
 * the end of the file.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 结算界面奖励
/// </summary>
public class UISportSettleRewardsComponent : BaseSubPanelComp
{
    #region 成员变量
    private UIDelegate.Dele _OnShowBastRecord;
	public UIDelegate.Dele OnCrachEnd;
	public UIDelegate.Dele<string> OnCrachEndWithName;
    private List<BattleDropProperty> _rewards = new List<BattleDropProperty>();
    private List<GameObject> _Rewardslist = new List<GameObject>();
    private GameObject _normalRewardsRoot;
    private GameObject _expLevelObjExp; // 角色经验
    private GameObject _rewardRoot;
    private GameObject _normalRewardItem;
    private GameObject _drawCardTipObj;
    ArenaBattleResultProperty _data;
    UpGradeMethod _upGradeMethod = new UpGradeMethod();
    BattleRewardData _rewardsData = new BattleRewardData();
    /// <summary>
    /// Starts at End, so IsAnimEnd is true until StartWinAnim runs.
    /// </summary>
    private AnimPlayStatus _aminStatus = AnimPlayStatus.End;
    UISettleDrawCardList _darwCardList;
    #endregion 成员变量

    #region 实现基类
    public override void AddReference()
    {
        base.AddReference();
        _normalRewardsRoot = transform.Find("TopLeft/NormalRewards").gameObject;
        _drawCardTipObj = transform.Find("TopLeft/DrawCardTip/Item").gameObject;
        _normalRewardItem = _normalRewardsRoot.transform.Find("Item").gameObject;
        _rewardRoot = transform.Find("TopLeft/RewardRoot").gameObject;
        _darwCardList = _rewardRoot.GetComponent<UISettleDrawCardList>();
        _darwCardList.AddReference();
        _InitNormalRewards();

        _InitUpGradeMethod();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // The draw-card list gets _TrueEndWinAnim as its completion callback; RemoveEventListener
        // clears it with null.
        _darwCardList.SetDele(_TrueEndWinAnim);
        _darwCardList.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _darwCardList.SetDele(null);
        _darwCardList.RemoveEventListener();
    }
    #endregion 实现基类

    #region Public 接口
    /// <summary>
    /// 停一下再显示结算
    /// </summary>
    public void StartFontScale()
    {
        _EndFontScale();
    }
    #endregion Public 接口

    #region 私有方法
    void _EndFontScale()
    {
        // Looks up the sound name at the Result_BarEnter index of the UI sound table; 150 is
        // passed through as PlayUISound's second argument.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundName.Result_BarEnter], 150);
        _StartNormalRewards();
    }

    /// <summary>
    /// 通知列表动作
    /// </summary>
    protected void _StartPrepareCards()
    {
        // The completion callback is set again before scaling, so the end of the card animation
        // marks this component's status as End.
        _darwCardList.SetDele(_TrueEndWinAnim);
        _darwCardList.StartScaleList();
    }

    /// <summary>
    /// 初始化奖励属性
    /// </summary>
    void _InitNormalRewards()
    {
        // Both animated items start at the show position, x = 738, and stay hidden until their
        // step of the chain.
        Vector3 show = new Vector3(738, 5, 0);
        _normalRewardItem.transform.localPosition = show;
        _normalRewardItem.gameObject.SetActive(false);

        _drawCardTipObj.transform.localPosition = show;
        _drawCardTipObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// 开启奖励名字
    /// </summary>
    void _StartNormalRewards()
    {
        _normalRewardItem.gameObject.SetActive(true);

        // Because && binds tighter than ||, the activity-type check applies only to the fight-boss
        // victory mode; the hero-victory and faction-copy modes skip the normal-reward line on
        // their own and jump straight to the draw-card tip.
        if (GameWorld.Instance.activitySpace != null && GameWorld.Instance.activitySpace.ActivityType.Value == 6
            && cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY)
        {
            _normalRewardItem.gameObject.SetActive(false);
            _StartDrawCardTip();
            return;
        }

        // hide - show is (-700, 0, 0); it is passed as the second StartFlow argument with a 0.5
        // second duration.
        Vector3 show = new Vector3(738, 5, 0);
        Vector3 hide = new Vector3(38, 5, 0);
        _normalRewardItem.transform.localPosition = show;
        UILabel _nameLabel = _normalRewardItem.transform.Find("NameLabel").GetComponent<UILabel>();
        UILabel _captionLabel = _normalRewardItem.transform.Find("Caption").GetComponent<UILabel>();

        // Only the first NormalReward entry is shown; with an empty list the name label is blanked
        // and hidden, and caption text 276 is used instead.
        if (_rewardsData.NormalReward.Count > 0)
        {
            _nameLabel.gameObject.SetActive(true);
            string _color = ItemTypeManager.Instance.GetColorStr(_rewardsData.NormalReward[0]);
            _nameLabel.text = _GetNormalRewardText();
            if (GameWorld.Instance.IsGrabSpace())
            {
                // Grab spaces use caption text 275; other spaces use the ARENA_REWARD_ITEM text.
                _captionLabel.text = _GetTextName(275);
            }
            else
            {
                _captionLabel.text = _GetTextName((int)TextForMatType.ARENA_REWARD_ITEM);
            }
        }
        else
        {
            _nameLabel.text = string.Empty;
            _captionLabel.text = _GetTextName(276);
            _nameLabel.gameObject.SetActive(false);
        }
        UILocalFlowBase _tween = UILocalFlowBase.Get(_normalRewardItem);
        // Completion hands off to _EndNormalRewards, which continues to the draw-card tip.
        _tween.OnFlowEnd = new UIDelegate.Dele(_EndNormalRewards);
        _tween.StartFlow(show, hide-show, 0.5f);
    }

    /// <summary>
    /// Both builders read NormalReward[0], so they need a non-empty list, which _StartNormalRewards
    /// checks before calling.
    /// </summary>
    string _GetNormalRewardText()
    {
        if (GameWorld.Instance.IsGrabSpace())
        {
            return _GetGrabNormalRewardText();
        }
        else
        {
            return _GetAneraNormalRewardText();
        }
    }
    /// <summary>
    /// 拼装东西
    /// </summary>
    /// <returns></returns>
    string _GetAneraNormalRewardText()
    {
        // Text 289 is formatted with the item count, and the item's color string is then used as a
        // format that wraps that result.
        string _color = ItemTypeManager.Instance.GetColorStr(_rewardsData.NormalReward[0]);
        string _oldStr = _GetTextName(289);
        string _newStr = string.Format(_oldStr, _rewardsData.NormalReward[0].Num);
        return string.Format(_color, _newStr);
    }
    string _GetGrabNormalRewardText()
    {
        string _color = ItemTypeManager.Instance.GetColorStr( _rewardsData.NormalReward[0]);
        // Builds name + "X" + count, so a Num of 5 ends the text with "X5"; the item's color
        // format string wraps the whole result.
        return string.Format(_color, ItemTypeManager.Instance.GetItemName( _rewardsData.NormalReward[0]) + "X" + _rewardsData.NormalReward[0].Num.ToString());
    }
    /// <summary>
    /// 开始滚动结果列表
    /// </summary>
    void _EndNormalRewards()
    {
        Vector3 show = new Vector3(738, 5, 0);
        Vector3 hide = new Vector3(38, 5, 0);
        HayDebug.LogWarning("_EndNormalRewards");
         _StartDrawCardTip();
    }
    void _StartDrawCardTip()
    {
        Vector3 show = new Vector3(738, 5, 0);
        Vector3 hide = new Vector3(38, 5, 0);
        _drawCardTipObj.gameObject.SetActive(true);
        // Same 0.5 second slide as the normal-reward line; its end triggers card preparation.
        UILocalFlowBase _tween = UILocalFlowBase.Get(_drawCardTipObj);
        _tween.OnFlowEnd = new UIDelegate.Dele(_EndDrawCardTip);
        _tween.StartFlow(show, hide - show, 0.5f);
    }
    void _EndDrawCardTip()
    {

        _StartPrepareCards();
    }
    void _InitUpGradeMethod()
    {
        // Feeds every LevelStruct row's ID and TeamExp into _upGradeMethod, once per AddReference.
        for (int i = 0; i < ViSealedDB<LevelStruct>.Datas.Count; i++)
        {
            _upGradeMethod.SetData(ViSealedDB<LevelStruct>.Datas[i].ID, ViSealedDB<LevelStruct>.Datas[i].TeamExp);
        }
    }
    #endregion 私有方法
    #region 动画
    enum AnimPlayStatus
    {
        Start,
        Break,
        End,
    }

    /// <summary>
    /// 刷新奖励属性
    /// </summary>
    /// <param name="data"></param>
    public void StartWinAnim(BattleRewardData data)
    {
        // Replaces the reward data used by the later text steps; call it before StartFontScale,
        // since those steps index NormalReward.
        _rewardsData = data;
        _aminStatus = AnimPlayStatus.Start;
        _darwCardList.SetData(data);
    }

    /// <summary>
    /// 刷新军阶奖励
    /// </summary>
    /// <param name="kRewardItems"></param>
    public void SetData(RewardItems kRewardItems)
    {
        _darwCardList.SetData(kRewardItems);
    }

    /// <summary>
    /// 显示奖励背景
    /// </summary>
    public void ShowRewardRoot()
    {
        _rewardRoot.SetActive(true);
    }

    void _TrueEndWinAnim()
    {
        // Only path back to End after StartWinAnim; the draw-card list invokes it.
        _aminStatus = AnimPlayStatus.End;
    }
    /// <summary>
    /// 竞技场头部信息处理
    /// </summary>
    /// <param name="kRet">战斗返回结果</param>
    public void SetData(ArenaBattleResultProperty kRet)
    {
        _data = kRet;


    }
    #endregion 动画
    public bool IsAnimEnd()
    {
        return (_aminStatus == AnimPlayStatus.End);
    }

    /// <summary>
    /// 高亮头像显示
    /// </summary>
    void _HighAvatarLayer()
    {
        // _HighAvatarLayer and _LowAvatarLayer toggle each other through the best-rank view's
        // OnHide hook: lowering installs the raise as the hide callback, and raising clears it.
        AllWndInstance.Instance.SportSettleAccountInstance.Comp.HighAvatarLayer();
        AllWndInstance.Instance.ArenaBestRankViewInstance.Comp.OnHide = null;
    }
    /// <summary>
    /// 头像降低显示显示
    /// </summary>
    void _LowAvatarLayer()
    {
        AllWndInstance.Instance.SportSettleAccountInstance.Comp.LowAvatarLayer();
        AllWndInstance.Instance.ArenaBestRankViewInstance.Comp.OnHide = _HighAvatarLayer;
    }

    /// <summary> 会员弹窗hook </summary>
    public void UpdateVipTip()
    {
        // Forwards only when the draw-card list has been bound.
        if(_darwCardList != null)
            _darwCardList.VipToUpDateTip();
    }
}

/// <summary>
/// 战斗奖励数据
/// </summary>
public class BattleRewardData
{
    /// <summary> 是否胜利 </summary>
    public bool IsWin;
    /// <summary> 奖励显示位置 </summary>
    public int rewardIndex = 0;
    /// <summary> 物品列表 </summary>
    public List<ItemDataBase> RewaredsList = new List<ItemDataBase>();
    /// <summary> 一般物品奖励 </summary>
    public List<ItemDataBase> NormalReward = new List<ItemDataBase>();

}
