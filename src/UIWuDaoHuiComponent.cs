/*
 * Drives the martial-tournament window. It compares the local player's weekly win count with the
 * sealed WuDaoFightStruct table to fill a stage progress bar, and builds an eight-slot opponent
 * array (the player plus seven enemies) that it hands to a panel cloned from a prefab. It also
 * keeps a daily reward box and several buttons in step with player properties. AddEventListener
 * attaches property callbacks that re-run the progress, reward-box and panel refreshes;
 * RemoveEventListener and DeleteEventListener end them. Show is the main refresh path and creates
 * the panel only the first time. Static helpers derive stage positions from the match index and
 * place tooltips by screen region.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UIWuDaoHuiComponent : BaseWinPanel
{
    /// <summary>
    /// Number of enemies in one big stage. GetCurrentOppIdx uses it as the width of the slice it
    /// searches, and the opponent arrays are this plus one long because slot 0 holds the player.
    /// </summary>
    public const int OppoCount = 7;

    #region override
    [Header("武道会界面的prefab")]
    public GameObject           WuDaoHuiPanelPrefab;

    [Header("玩家信息提示框")]
    public UIWuDaoHuiRivalInfo  RivalInfo;

    [Header("晋级特效")]
    public GameObject PhaseUpEffect;

    [Header("升段特效")]
    public GameObject StageUpEffect;

    [Header("阶段图标")]
    public UISprite StageIcon;

    [Header("阶段标题")]
    public UILabel StageLabel;

    [Header("晋级奖励按钮")]
    public UISprite StageSprite;

    [Header("出战按钮")]
    public GameObject FightButton;

    [Header("晋级按钮")]
    public GameObject ForwardNext;

    [Header("规则说明按钮")]
    public GameObject RuleBtn;

    [Header("规则说明按钮在1024 * 768分辨率上面")]
    public GameObject RuleBtn2;

    [Header("返回按钮")]
    public GameObject BackBtn;

    [Header("新的副标题")]
    public UILabel NewStageLabel;

    public GameObject StoreBtnObj;
    public GameObject RewardBtnObj;
    public GameObject RankBtnObj;

    [Header("可升段例子特效提示")]
    public GameObject NextStageEffectObj;

    [Header("进到下一级按钮Obj")]
    public GameObject UpToNextStageBtnObj;

    #region 段位晋级进度条

    [Header("当前段位")]
    public UISprite CurrStageSprite;

    [Header("下一段位")]
    public UISprite NextStageSprite;

    [Header("段位晋级进度条背景")]
    public UISprite StageProgressBGSprite;

    [Header("段位晋级进度条")]
    public UISprite StageProgressSprite;

    /// <summary>
    /// SetStageProgress sets this state and then dispatches on it to one of the three *ProgressSet
    /// routines. UpdateBtnView also reads it and hides the up-stage button unless it is CanUpStage.
    /// </summary>
    enum StageProgressStateEnum
    {
        None = 0,
        Normal = 1,
        CanUpStage = 2,
        MaxStage = 3,
    }

    StageProgressStateEnum CurrStageProgressState;

    [Header("本人段位阶段提示")]
    public UILabel StageTipsLabel;

    [Header("还差几场胜场数字显示")]
    public UILabel StageUpNumLable;

    [Header("重置比赛按钮")]
    public GameObject ResetBtn;

    /// <summary>
    /// CanUpStageProgressSet shows this row's Note as the current-stage icon, or the default icon
    /// when its ID is 0.
    /// </summary>
    WuDaoFightStruct beforeRequestStageUp; //晋级之 前的数值
    /// <summary>
    /// Set by SetStageProgress to the last table row whose ID, used as a win-count threshold, the
    /// weekly win count reaches. The first row is taken even when the count is below its ID.
    /// </summary>
    WuDaoFightStruct current;
    /// <summary>
    /// First table row whose ID is above the weekly win count. At the top stage it is set equal to
    /// current so the display routines never read a null.
    /// </summary>
    WuDaoFightStruct next;

    /// <summary>
    /// Read-only view of current; it stays null until SetStageProgress has run.
    /// </summary>
    public WuDaoFightStruct CurrentToUp
    {
        get { return current; }
    }

    #endregion

    [Header("奖励宝箱")]
    public UIWuDaoHuiRewardBox StageRewardBox;
    //新奖励宝箱勘点击
    public GameObject NewStageRewardBox;
    //奖励宝箱中的胜场数
    public UILabel BoxWinCountLb;

    [Header("三场打完胜利特效")]
    public GameObject theVictoryEffectObj;

    public static ulong TargetPlayerID;
    #endregion
    #region Active >0
    ViAsynCallback<ViReceiveDataNode, object> _WuDaoWinCountValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Both AddEventListener and Show call this, so the handle is ended first and then attached
    /// again to the win-count property.
    /// </summary>
    public void ReconnectWuDaoWinCountValueUpdateCallBack()
    {
        _WuDaoWinCountValueUpdateCallBack.End();
        Player.LocalPlayer.Property.WudaoWeekWinCount.CallbackList.Attach(_WuDaoWinCountValueUpdateCallBack, _OnWuDaoWinCountValueUpdateCallBack);
    }

    /// <summary>
    /// Any change to the weekly win count redraws the progress bar, tip text and stage icons.
    /// </summary>
    void _OnWuDaoWinCountValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        SetStageProgress();
    }

    UIWuDaoHuiPanel mainPanel = null;
	/// <summary>
	/// Panel cloned from WuDaoHuiPanelPrefab. When it is non-null, Show reuses it instead of
	/// cloning again. AdvanceToNextStage replaces it with a fresh clone.
	/// </summary>
	UIWuDaoHuiPanelNew mainPanelNew = null;
	/// <summary>
	/// Match index recorded when Show last created the panel. Show compares the current index with
	/// it to decide on the slide-in animation. Being static, the value is shared by all instances.
	/// </summary>
	static int LastMatchIndex = 0;
	//最后一场比赛的胜负导致动画
	public static bool WonLastWDHBattle;

    // 设置当前礼包段位
    void SetStageProgress()
    {
        // Both fields are cleared before the scan so a result from an earlier call cannot leak
        // into this one.
        current = null;
        next = null;
        // Relies on the table being in ascending ID order. Example with IDs 0, 5, 10, 20 and 7
        // wins: 0 and 5 become current in turn, 10 fails the test and becomes next, and the loop
        // stops, giving current 5 and next 10.
        foreach (WuDaoFightStruct item in ViSealedDB<WuDaoFightStruct>.Datas.ToArray())
        {
            if (current == null || Player.LocalPlayer.Property.WudaoWeekWinCount.Value >= item.ID)
            {
                current = item;
            }
            else
            {
                next = item;
                break;
            }
        }

        CurrStageProgressState = StageProgressStateEnum.Normal;
        // No row lies above the win count, so the player is at the last stage. Reusing current as
        // next keeps later reads of next.ID and next.Note valid.
        if (next == null)
        {
            CurrStageProgressState = StageProgressStateEnum.MaxStage;
            next = current;
        }

        // The effect is hidden by default; NormalStageProgressSet and CanUpStageProgressSet turn
        // it back on when a reward is waiting.
        NextStageEffectObj.SetActive(false);

        switch (CurrStageProgressState)
        {
            case StageProgressStateEnum.Normal:
                NormalStageProgressSet();
                break;
            case StageProgressStateEnum.CanUpStage:
                CanUpStageProgressSet();
                break;
            case StageProgressStateEnum.MaxStage:
                MaxStageProgressSet();
                break;
        }
    }

    void NormalStageProgressSet()
    {
        var winCount = Player.LocalPlayer.Property.WudaoWeekWinCount.Value;
        var targetWinCount = next.ID;

        // Wins still needed for the next stage. With 7 wins and next.ID 10 the tip text is
        // formatted with 3 and the next stage's name.
        var differ = targetWinCount - winCount;
        var nextName = next.Name;

        StageTipsLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(107130).Name, differ, nextName);

        //设置进度条
        int maxWidth = StageProgressBGSprite.width;
        // The float cast avoids integer division, which would give 0 for any partial progress.
        // With 7 of 10 wins and a 200-pixel background, the width is CeilToInt(140) = 140.
        float percentage = winCount / (float)targetWinCount;
        StageProgressSprite.width = Mathf.CeilToInt(maxWidth * percentage);

        StageUpNumLable.text = string.Format("{0}/{1}", winCount, targetWinCount);

        // A row with ID 0 means no stage has been reached yet, so a fixed default icon is shown in
        // place of that row's Note.
        if (current.ID != 0)
        {
            CurrStageSprite.spriteName = current.Note;
        }
        else
        {
            CurrStageSprite.spriteName = "paiweitubiao00";
        }

        NextStageSprite.spriteName = next.Note;
        CurrStageSprite.color = Color.white;
        NextStageSprite.color = Color.green;

        // For a stage the player has reached but whose reward HasReceived reports as not yet
        // taken, the next slot shows the current stage's icon in white with the hint effect on.
        // This overrides the green next-stage icon set just above.
        if (current.ID != 0)
        {
            if (!WuDaoStage_Extend.HasReceived(current))
            {
                NextStageSprite.spriteName = current.Note;
                NextStageSprite.color = Color.white;
                NextStageEffectObj.SetActive(true);
            }
            else
            {
                NextStageSprite.spriteName = next.Note;
                NextStageSprite.color = Color.green;
                NextStageEffectObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows a full bar, a fixed tip, and the step from beforeRequestStageUp's icon to current's
    /// icon with the hint effect on. The counter is written against current.ID instead of next.ID.
    /// </summary>
    void CanUpStageProgressSet()
    {
        var winCount = Player.LocalPlayer.Property.WudaoWeekWinCount.Value;
        var targetWinCount = current.ID;

        StageTipsLabel.text = ViSealedDB<UITextStruct>.Data(107140).Name;
        StageProgressSprite.width = StageProgressBGSprite.width;

        StageUpNumLable.text = string.Format("{0}/{1}", winCount, targetWinCount);

        if (beforeRequestStageUp.ID != 0)
        {
            CurrStageSprite.spriteName = beforeRequestStageUp.Note;
        }
        else
        {
            CurrStageSprite.spriteName = "paiweitubiao00";
        }

        NextStageSprite.spriteName = current.Note;
        CurrStageSprite.color = Color.white;
        NextStageSprite.color = Color.white;

        NextStageEffectObj.SetActive(true);
    }

    /// <summary>
    /// At the top stage the bar is full, the counter reads "Max", and both slots show the current
    /// stage's icon in white.
    /// </summary>
    void MaxStageProgressSet()
    {
        StageTipsLabel.text = ViSealedDB<UITextStruct>.Data(107150).Name;
        StageProgressSprite.width = StageProgressBGSprite.width;
        StageUpNumLable.text = "Max";
        CurrStageSprite.spriteName = current.Note;
        NextStageSprite.spriteName = current.Note;
        CurrStageSprite.color = Color.white;
        NextStageSprite.color = Color.white;

    }


    #region 武道会阶段数据更新
    ViAsynCallback<ViReceiveDataNode, object> _WudaoRankReceivedCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _WudaoRewardReceivedCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ReceiveDataWuDaoEnemyProperty> WuDaoEnemyListUpdateCallBack = new ViAsynCallback<ReceiveDataWuDaoEnemyProperty>();
    ViCallback<ViStreamUInt32, ReceiveDataInt32Property> _WuDaoFightValueInListUpdateCallBack = new ViCallback<ViStreamUInt32, ReceiveDataInt32Property>();

    /// <summary>
    /// Reacts only when the weekly win count exactly equals a positive stage ID, meaning a
    /// threshold was just hit. It refreshes the progress bar, flags the stage window to play its
    /// up-stage effect, and opens that window. With thresholds 5 and 10, a count of 10 opens the
    /// window but 11 does nothing. The break opens it at most once per call.
    /// </summary>
    void _WudaoRankReceivedUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        foreach (var item in ViSealedDB<WuDaoFightStruct>.Datas.ToArray())
        {
            if (item.ID <= 0)
            {
                continue;
            }

            if (Player.LocalPlayer.Property.WudaoWeekWinCount.Value == item.ID)
            {
                SetStageProgress();

                // 打开武道会段位界面
                AllWndInstance.Instance.WuDaoStageStage.NeedShowUpStageEffect = true;
                OnStageButton();

                break;
            }
        }
    }

    /// <summary>
    /// A change in the reward-receive count can move the box from full to opened, so its state is
    /// recomputed.
    /// </summary>
    void _WudaoRewardReceivedUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        UpdateRewardBoxes();
    }
    #endregion
    #endregion

    #region UIBaseWindow
    /// <summary>
    /// Chooses between the two rule buttons by screen aspect ratio. The float comparison is exact,
    /// so it matches only when width divided by height rounds to the float of 4:3, as 1024x768
    /// does. Every other ratio shows RuleBtn.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        var width = Screen.width;
        var height = Screen.height;

        var division = width / (float)height;

        if (division == 1.33333337f)
        {
            RuleBtn.gameObject.SetActive(false);
            RuleBtn2.gameObject.SetActive(true);
        }
        else
        {
            RuleBtn.gameObject.SetActive(true);
            RuleBtn2.gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Attaches the property callbacks and assigns the click handlers. The win-count hookup goes
    /// through ReconnectWuDaoWinCountValueUpdateCallBack so it is not attached twice.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        ReconnectWuDaoWinCountValueUpdateCallBack();
        Player.LocalPlayer.Property.WudaoRewardReceiveCount.CallbackList.Attach(_WudaoRewardReceivedCallback, _WudaoRewardReceivedUpdated);

        UIEventListener.Get(RuleBtn).onClick = OnRuleBtnClick;
        UIEventListener.Get(RuleBtn2).onClick = OnRuleBtnClick;
        UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;

        UIEventListener.Get(StoreBtnObj).onClick = TheStoreBtnOnClick;
        UIEventListener.Get(RewardBtnObj).onClick = TheRewardBtnOnClick;
        UIEventListener.Get(RankBtnObj).onClick = TheRankBtnOnClick;
        // Clicking either progress-bar stage icon opens the stage window, the same as the reward
        // button.
        UIEventListener.Get(CurrStageSprite.gameObject).onClick = TheRewardBtnOnClick;
        UIEventListener.Get(NextStageSprite.gameObject).onClick = TheRewardBtnOnClick;
        UIEventListener.Get(UpToNextStageBtnObj).onClick = UpToNextStageBtnOnClick;

        //新奖励宝箱
        UIEventListener.Get(NewStageRewardBox).onClick = StageRewardBoxBtnOnClick;

        UIEventListener.Get(ResetBtn).onClick = ResetBtnOnClick;

        Player.LocalPlayer.Property.OperationCountList.UpdateArrayCallbackList.Attach(_WuDaoFightValueInListUpdateCallBack, _OnWuDaoFightValueInListCallback);
        // Every change to the enemy list rebuilds the opponent panel through
        // _OnWuDaoEnemyListUpdateCallBack.
        Player.LocalPlayer.Property.WuDaoEnemyList.UpdateArrayCallbackList.Attach(WuDaoEnemyListUpdateCallBack, _OnWuDaoEnemyListUpdateCallBack);
    }


    /// <summary>
    /// Ends the reward, operation-count and enemy-list handles attached in AddEventListener.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _WudaoRewardReceivedCallback.End();
        _WuDaoFightValueInListUpdateCallBack.End();
        WuDaoEnemyListUpdateCallBack.End();
    }


    /// <summary>
    /// Ends the reward handle and the stage handle used by OnGotoNextStage and
    /// _OnWudaoStageUpdated.
    /// </summary>
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();

        _WudaoRewardReceivedCallback.End();
        _WuDaoStageCallBack.End();
    }

    void CloseWnd()
    {
        // The opponent array is static, so it is cleared before navigating back.
        oppArray = null;
        _GetController().GetParent().Back();
    }
	/// <summary>
	/// The template prefab is activated only for the moment of cloning, so the clone that
	/// NGUITools.AddChild places under this object starts active. It is then deactivated again so
	/// the template itself stays hidden. The panel receives the slide-in flag and the opponent
	/// array.
	/// </summary>
	UIWuDaoHuiPanel MakeNewPanel(bool NeedUpdate, WuDaoEnemyProperty[] oppArray)
	{
		WuDaoHuiPanelPrefab.SetActive(true);
		var panelobj = NGUITools.AddChild(gameObject, WuDaoHuiPanelPrefab);
		var panel = panelobj.GetComponent<UIWuDaoHuiPanel>();
		WuDaoHuiPanelPrefab.SetActive(false);
		panel.SetData(NeedUpdate, oppArray);
		return panel;
	}
	/// <summary>
	/// Same clone-and-toggle steps as MakeNewPanel, but fetches the UIWuDaoHuiPanelNew component,
	/// the panel type that Show and AdvanceToNextStage keep.
	/// </summary>
	UIWuDaoHuiPanelNew MakeNewPanelNew(bool NeedUpdate, WuDaoEnemyProperty[] oppArray)
	{
		WuDaoHuiPanelPrefab.SetActive(true);
		var panelobj = NGUITools.AddChild(gameObject, WuDaoHuiPanelPrefab);
		var panel = panelobj.GetComponent<UIWuDaoHuiPanelNew>();
		WuDaoHuiPanelPrefab.SetActive(false);
		panel.SetData(NeedUpdate, oppArray);
		return panel;
	}

    /// <summary>
    /// Builds the player's own entry for slot 0 of the opponent array from local player properties,
    /// including the current match index as CurrentScreen.
    /// </summary>
    WuDaoEnemyProperty GenerateSelfOppProperty()
    {
        var opp = new WuDaoEnemyProperty();

        opp.PlayerLevel = (int)Player.LocalPlayer.Property.Level;
        opp.PlayerID = Player.LocalPlayerID;
        opp.ShowHeroID = (uint)Player.LocalPlayer.Property.FollowServantId;
        opp.PlayerName = Player.LocalPlayer.Name;
        opp.FightPower = (int)Player.LocalPlayer.Property.FightPower;
        opp.CurrentScreen = (uint)Player.LocalPlayer.Property.WuDaoScreen.Value;

        return opp;
    }

	//静态敌人数组
	static WuDaoEnemyProperty[] oppArray = null;
	
	
	/// <summary>
	/// Returns null unless the enemy list has exactly seven entries; Show then hides the window.
	/// Slot 0 is the player and slots 1 to 7 follow list order, after which slots 3 and 4 are
	/// swapped. Enemies E0 to E6 therefore give [self, E0, E1, E3, E2, E4, E5, E6].
	/// </summary>
	WuDaoEnemyProperty[] NewGenerateOppArray()
	{
		var list = Player.LocalPlayer.Property.WuDaoEnemyList.Array;
		
		if (list.Count != 7)
		{
			return null;
		}
		
		var retArr = new WuDaoEnemyProperty[8];
		
		retArr[0] = GenerateSelfOppProperty();
		
		for (int i = 0; i < list.Count; i++)
		{
			var idx = i + 1;
			retArr[idx] = list[i].Property;
		}
		
		var temp = retArr[4];
		
		retArr[4] = retArr[3];
		retArr[3] = temp;
		
		return retArr;
	}
	
	/// <summary>
	/// Needs a list of exactly 21 enemies, three big stages of seven. It copies the seven starting
	/// at BigStage*7 into slots 1 to 7 after the player in slot 0. With BigStage fixed at 0, that
	/// is entries 0 to 6.
	/// </summary>
	WuDaoEnemyProperty[] GenerateOppArray()
	{
		var list = Player.LocalPlayer.Property.WuDaoEnemyList.Array;
		
		if (list.Count != 21)
		{
			return null;
		}
		
		var retArr = new WuDaoEnemyProperty[8];
		
		retArr[0] = GenerateSelfOppProperty();
		
		int i = 1;
		int id = BigStage * 7;
		
		for (; i <= 7; i++)
		{
			retArr[i] = list[id].Property;
			id++;
		}

		return retArr;
	}

	//当前是第几轮，例如1（256-128），2（128-64）....
	public static int MatchIndex
	{
		get
		{
			return (int)Player.LocalPlayer.Property.WuDaoScreen;
		}
	}
	/// <summary>
	/// Uses integer division. With BigStage 0 it becomes true once MatchIndex reaches 3; values 0
	/// to 2 keep it false.
	/// </summary>
	public static bool IsOnStageEnd
	{
		get
		{
			return MatchIndex / 3 > BigStage;
		}
	}
	//每个大阶段的小阶段数
	public static int SmallStage
	{
		// Gives the position within a group of three matches. At a stage end it subtracts one
		// first, so MatchIndex 3 yields 2, the last slot, instead of wrapping to 0. MatchIndex 2
		// also yields 2.
		get
		{
			if (IsOnStageEnd)
				return (MatchIndex - 1) % 3;
			return MatchIndex % 3;
		}
	}


	/// <summary>
	/// Fixed at 0, so every slice, stage test and stage-name suffix that uses it refers to the
	/// first group.
	/// </summary>
	public static int BigStage
	{
		get { return 0; }
	}

    void ResetBtnOnClick(GameObject go)
    {
        _ShowConfirmMsg();
    }

    /// <summary>
    /// Remaining resets are the VIP row's WudaoFightResetMax minus the resets already used. Used
    /// resets count as 0 when the operation list has no entry, and the max is 0 when no VIP row
    /// matches. The cost comes from the CostItemStruct list at position used+1. Example: a max of 3
    /// and 1 used leaves 2 remaining, and the cost is read from position 2. Zero remaining shows a
    /// fixed text; otherwise the text is formatted with the cost and the remaining count.
    /// </summary>
    void _ShowConfirmMsg()
    {
        ReceiveDataInt32Property theProperty;
        bool theExist = Player.LocalPlayer.Property.OperationCountList.TryGetValue(new ViStreamUInt32((uint)OperationType.OPERATION_TYPE_RESET_WUDAO_ENEMIES), out theProperty);
        int maxResetValue = 0;
        for (int i = 0; i < ViSealedDB<VipRewardStruct>.Datas.Count; ++i)
        {
            VipRewardStruct theStruct = ViSealedDB<VipRewardStruct>.Datas[i];
            if (theStruct.ID == Player.LocalPlayer.Property.VIPLevel.Value)
            {
                maxResetValue = theStruct.WudaoFightResetMax;
                break;
            }
        }
        
        int currResetValue =0;
        int maxYuanbaoValue = 0;
        if (theExist )
        {
            currResetValue = theProperty.Value.Value;
        }

        int remainValue = maxResetValue - currResetValue;
        maxYuanbaoValue = ViSealedDB<CostItemStruct>.Datas[currResetValue + 1].WudaoFightBuyCost;

        string content = string.Empty;
        if (remainValue == 0)
        {
            content = _GetTextName(1841);
        }
        else
        {
            content = string.Format(_GetTextName(1306), maxYuanbaoValue, remainValue);
            
        }

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), content,
                                                         3,
                                                         OnConfirmCallBack, null, null, null,
                                                         UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);
    }
    /// <summary>
    /// Reads the reset count, limit and cost again when the confirm button is pressed instead of
    /// reusing the values shown in the dialog. Any other button press does nothing.
    /// </summary>
    void OnConfirmCallBack(int action, System.Collections.ArrayList callBackData = null)
    {
        if (action == (int)UIAlertWnd.E_AlertButtonPress.E_AlertButtonPress_Confirm)
        {
            ReceiveDataInt32Property theProperty;
            bool theExist = Player.LocalPlayer.Property.OperationCountList.TryGetValue(new ViStreamUInt32((uint)OperationType.OPERATION_TYPE_RESET_WUDAO_ENEMIES), out theProperty);
            int maxResetValue = 0;
            for (int i = 0; i < ViSealedDB<VipRewardStruct>.Datas.Count; ++i)
            {
                VipRewardStruct theStruct = ViSealedDB<VipRewardStruct>.Datas[i];
                if (theStruct.ID == Player.LocalPlayer.Property.VIPLevel.Value)
                {
                    maxResetValue = theStruct.WudaoFightResetMax;
                    break;
                }
            }

            int currResetValue = 0;
            int maxYuanbaoValue = 0;
            if (theExist)
            {
                currResetValue = theProperty.Value.Value;
            }

            int remainValue = maxResetValue - currResetValue;
            maxYuanbaoValue = ViSealedDB<CostItemStruct>.Datas[currResetValue + 1].WudaoFightBuyCost;
            // When the cost exceeds the player's YuanBao and resets remain, the VIP tip opens with
            // the next VIP level and the shortfall. A cost of 50 against 30 YuanBao gives a
            // shortfall of 20. In every other case the reset request is sent.
            if (maxYuanbaoValue > Player.LocalPlayer.Property.YuanBao.Value)
            {
                if (remainValue > 0)
                {
                    int theVipLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.WuDaoHuiWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, theVipLevel, maxYuanbaoValue - (int)Player.LocalPlayer.Property.YuanBao.Value);
                }
                else
                {
                    AllWndInstance.Instance.WuDaoHuiWndInstance.RequestPlayerResetWudaoEnemies();    

                }
            }
            else
            {
                AllWndInstance.Instance.WuDaoHuiWndInstance.RequestPlayerResetWudaoEnemies();
            }
        }
    }




    /// <summary>
    /// Closes the client side, steps the parent controller back, and plays the click sound.
    /// </summary>
    void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)E_UISound.Click], 150, 1.0f);
    }
    void OnRuleBtnClick(GameObject go)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
        AllWndInstance.Instance.RuleViewWndInstance.SetData(1824, 1825, 1838, false);
    }
	#endregion


	#region 静态从敌人列表同步变化过来数据
	/// <summary>
	/// An enemy-list change swaps in a freshly built panel and then re-checks the victory effect.
	/// </summary>
	public void _OnWuDaoEnemyListUpdateCallBack(uint eventID, ReceiveDataWuDaoEnemyProperty node)
	{
		AdvanceToNextStage();
		VictoryEffectHandle();
	}
	void _OnWuDaoFightValueInListCallback(uint eventID, ViStreamUInt32 key, ReceiveDataInt32Property node)
    {
    }

	#endregion


    #region UI按钮点击响应

    void TheStoreBtnOnClick(GameObject go)
    {
        OnStoreButton();
    }

    void TheRewardBtnOnClick(GameObject go)
    {
        OnStageButton();
    }

    void TheRankBtnOnClick(GameObject go)
    {
        OnRankButton();
    }

    void UpToNextStageBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.WuDaoHuiWndInstance.PlayerRequestWuDaoRankUp();
    }

    void StageRewardBoxBtnOnClick(GameObject go)
    {
        StageRewardBox.OnClicked();
    }

    #endregion


    #region 于静态接口相关的行为

    void DisablePhaseUpEffect()
    {
        PhaseUpEffect.SetActive(false);
    }

    /// <summary>
    /// Only rival entries get a tip. It is placed beside the player's widget before its data is
    /// filled.
    /// </summary>
    public void OnPlayerInfoTip(UIWuDaoHuiPlayer player)
    {
        if (player.state != UIWuDaoHuiPlayer.State.Rival) return;

        ShowTip(RivalInfo.gameObject, player.gameObject);
        RivalInfo.SetData(player.property);
    }

    public void SetPlayerInfoTipDisappear()
    {
        RivalInfo.gameObject.SetActive(false);
    }

    //返回目前对手的index
    public static int GetCurrentOppIdx()
    {
        var OppoStart = BigStage * OppoCount;

        for (int i = OppoStart; i < OppoStart + OppoCount; i++)
        {
            if (Player.LocalPlayer.Property.WuDaoEnemyList[i].Property.
                CurrentScreen == Player.LocalPlayer.Property.WuDaoScreen)
                    return i;
        }

        return 0;
    }

    //初始到阵型界面.临时阵型的管理
    public void OnPlayerRequestFormation()
    {
		// Nothing happens once the match index reaches 3.
		if (MatchIndex >= 9)
		{
			return;
		}
		if (MatchIndex >= 3)
		{
			return;
		}
		var whmWnd = AllWndInstance.Instance.WuDaoHuiWndInstance;

		// A new space ID must be generated before NextWuDaoHuiSpceID is read for the formation
		// window, together with the current opponent index.
		whmWnd.GenerateRandomSpaceID();
		AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_WUDAOHUI, whmWnd.NextWuDaoHuiSpceID, (ulong)GetCurrentOppIdx());
		_GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
    }



    // 前往下一关, 走相应的业务逻辑.
    public void OnGotoNextStage()
    {
		// At a stage end with the reward not yet taken (receive count 0), a notice is shown and
		// the stage handle stays attached. Otherwise the handle is ended.
		if (IsOnStageEnd
			&& Player.LocalPlayer.Property.WudaoRewardReceiveCount == 0
        )
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1356).Name);
        }
		else
		{
			_WuDaoStageCallBack.End();
		}
    }
    ViAsynCallback<ViReceiveDataNode, object> _WuDaoStageCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Ends its own subscription first, so each attachment advances the panel only once.
    /// </summary>
    void _OnWudaoStageUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        _WuDaoStageCallBack.End();
        AdvanceToNextStage();
    }
	#endregion


	#region 导航按钮相关
	public void OnStoreButton()
	{
        // The shop type is set on the store window before the switch.
        AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = ShopType.MARKET_SHOP_TYPE_SWORD;
		_GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENASTORE);
	}

	public void OnStageButton()
	{
		_GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_WUDAOSTAGE);
	}

	public void OnRankButton()
	{
		_GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_RANK);
		// Opens the rank window and fills it with the tournament rank type and 0 as its second
		// argument.
		AllWndInstance.Instance.RankWndInstance.SetData(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WUDAOHUI, 0);
	}
	#endregion

	#region UGui
	#region 隐藏窗口的时候做的快捷的操作
	//显示一个Tip与参考物体保持一个关系
	public static void ShowTip(GameObject tipObj, GameObject refObj)
	{
		var refWidget = refObj.GetComponent<UIWidget>();
		var tipWidget = tipObj.GetComponent<UIWidget>();

		if (!refWidget || !tipWidget)
			return;

		tipObj.transform.position = refObj.transform.position;

		var quat = GetUIWidgetScreenQuadrant(refObj);
        
		var x_direction = 1;
		var y_direction = 0;

		if (IsQuadrantRight(quat))
		{
			x_direction = -1; //向左偏移
		}

		if (IsQuadrantUp(quat))
		{
			y_direction = -1; //向下偏移
		}
		else if (IsQuadrantDown(quat))
		{
			y_direction = 1; //向上偏移
		}
		else if (quat == ScreenQuadrant.MiddleCenter)
		{
			//向左偏移
			x_direction = -1;
		}

		//计算偏移位置
		var cur_parent = tipObj.transform.parent;
		// Reparented for a moment so the half-size offset of the reference widget is applied in
		// the reference's own local space. Restoring the old parent keeps the new world position.
		// Example in RightUp with a 100x40 reference: a move of (-50, -20).
		tipObj.transform.parent = refObj.transform.parent;
		tipObj.transform.localPosition += new Vector3((x_direction * refWidget.width) * 0.5f,
			(y_direction * refWidget.height) * 0.5f, 0.0f);
		tipObj.transform.parent = cur_parent;

		// A second half-size offset, now using the tip's own size in its own parent's space, puts
		// the tip's edge at the reference's edge. A 200x80 tip in RightUp moves a further (-100,
		// -40).
		tipObj.transform.localPosition += new Vector3((x_direction * tipWidget.width) * 0.5f,
			(y_direction * tipWidget.height) * 0.5f, 0.0f);

		tipObj.SetActive(true);

	}

	public static bool IsQuadrantLeft(ScreenQuadrant quat)
	{
		return quat == ScreenQuadrant.LeftUp
			|| quat == ScreenQuadrant.LeftCenter
			|| quat == ScreenQuadrant.LeftDown;
	}

	public static bool IsQuadrantRight(ScreenQuadrant quat)
	{
		return quat == ScreenQuadrant.RightUp
			|| quat == ScreenQuadrant.RightCenter
			|| quat == ScreenQuadrant.RightDown;
	}

	public static bool IsQuadrantUp(ScreenQuadrant quat)
	{
		return quat == ScreenQuadrant.LeftUp
			|| quat == ScreenQuadrant.MiddleUp
			|| quat == ScreenQuadrant.RightUp;
	}

	public static bool IsQuadrantDown(ScreenQuadrant quat)
	{
		return quat == ScreenQuadrant.LeftDown
			|| quat == ScreenQuadrant.MiddleDown
			|| quat == ScreenQuadrant.RightDown;
	}

	/// <summary>
	/// The nine cells of a three-by-three grid over the screen, as returned by
	/// GetUIWidgetScreenQuadrant.
	/// </summary>
	public enum ScreenQuadrant
	{
		LeftUp,
		LeftCenter,
		LeftDown,

		MiddleCenter,
		MiddleUp,
		MiddleDown,
		
		RightUp,
		RightCenter,
		RightDown,
	}

	/// <summary>
	/// Projects the object's world position to screen pixels with the camera for its layer and
	/// divides by the screen size to get fractions. Unity's screen y grows upward, so y at or above
	/// 0.67 is the top row. Example: (900, 100) on a 1000x800 screen gives (0.9, 0.125), which is
	/// RightDown.
	/// </summary>
	public static ScreenQuadrant GetUIWidgetScreenQuadrant(GameObject obj)
	{
		var camera = NGUITools.FindCameraForLayer(obj.layer);
		var screen_pos = camera.WorldToScreenPoint(obj.transform.position);

		var percentage_x = screen_pos.x / Screen.width;
		var percentage_y = screen_pos.y / Screen.height;

		var percentage = new Vector2(percentage_x, percentage_y);

		// The left column includes 0.33 itself. The middle column runs strictly below 0.67, and
		// anything larger falls through to the right column.
		if (percentage.x <= 0.33f)
		{
			if (percentage.y >= 0.67f)
				return ScreenQuadrant.LeftUp;

			if (percentage.y <= 0.33f)
				return ScreenQuadrant.LeftDown;

			return ScreenQuadrant.LeftCenter;

		}
		else if (percentage.x < 0.67f)
		{
			if (percentage.y >= 0.67f)
				return ScreenQuadrant.MiddleUp;

			if (percentage.y <= 0.33f)
				return ScreenQuadrant.MiddleDown;

			return ScreenQuadrant.MiddleCenter;
		}

		if (percentage.y >= 0.67f)
			return ScreenQuadrant.RightUp;

		if (percentage.y <= 0.33f)
			return ScreenQuadrant.RightDown;

		return ScreenQuadrant.RightCenter;
	}

	#endregion
	#endregion


    //////////////
    //新奖励示例//
    //////////////
    //奖励宝箱状态处理
    void BoxStateHandle()
    {
        string tmpStr = Player.LocalPlayer.Property.WudaoDailyWinCount.Value.ToString()
            + "/" + ConstValue.WuDaoWinRewardMin.Value.ToString();
        BoxWinCountLb.text = string.Format(_GetTextName(5500), tmpStr);

        //如果达到宝箱奖励第一级要求，提升宝箱位置，可领取动作展示
        if (Player.LocalPlayer.Property.WudaoDailyWinCount.Value >= 
            ConstValue.WuDaoWinRewardMin)
        {
            NewStageRewardBox.transform.localPosition = 
                new Vector3(NewStageRewardBox.transform.localPosition.x, 
                            46f, 0);
            NewStageRewardBox.transform.Find("BoxIcon").
                GetComponent<UISprite>().spriteName = "box_2_1";
            NewStageRewardBox.transform.Find("KeDianJiBaoXiang").
                gameObject.SetActive(true);

            BoxWinCountLb.gameObject.SetActive(false);

            // If the reward has not yet been taken, the box state is refreshed first so OnClicked
            // acts on the full state.
            if (Player.LocalPlayer.Property.WudaoRewardReceiveCount == 0)
            {
                UpdateRewardBoxes();
                StageRewardBox.OnClicked();
            }
        }
        else
        {
            NewStageRewardBox.transform.localPosition =
                new Vector3(NewStageRewardBox.transform.localPosition.x,
                            56f, 0);
            NewStageRewardBox.transform.Find("BoxIcon").
                GetComponent<UISprite>().spriteName = "box_2_0";
            NewStageRewardBox.transform.Find("KeDianJiBaoXiang").
                gameObject.SetActive(false);

            BoxWinCountLb.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The effect is on once the match index reaches 3 and off below that.
    /// </summary>
    void VictoryEffectHandle()
    {
        if ((int)Player.LocalPlayer.Property.WuDaoScreen >= 3)
        {
            theVictoryEffectObj.SetActive(true);
        }
        else
        {
            theVictoryEffectObj.SetActive(false);
        }
    }

    #region UIWindow
    /// <summary>
    /// Order matters: match index 0 clears the friendship skill list, and index 2 opens a
    /// two-second waiting window. Effects are then reset, and the progress bar, reward box and
    /// victory effect are refreshed. After that the code either reuses the existing panel or
    /// creates the first one.
    /// </summary>
    public override void Show()
    {
        //战斗序列号为0表明，第一轮比赛刚开始
        if (Player.LocalPlayer.Property.WuDaoScreen == 0)
        {
            WuDaoHuiSpace.ClearOnFightFriendShipSkillList();
        }

        if (Player.LocalPlayer.Property.WuDaoScreen == 2)
        {
            UIWaitingResponseWnd.OpenResponseWnd(2.0f, false);
        }

        PhaseUpEffect.SetActive(false);
        StageUpEffect.SetActive(false);

        RedPointForStage.SetActive(AllWndInstance.Instance.WuDaoHuiWndInstance.HasRewardToCollectForWeek());

        ReconnectWuDaoWinCountValueUpdateCallBack();
        SetStageProgress();
        BoxStateHandle();
        VictoryEffectHandle();

        // With a panel already made, only the opponent array and buttons are refreshed. The panel
        // is not rebuilt here.
        if (mainPanelNew)
        {
            base.Show();

            oppArray = NewGenerateOppArray();
			UpdateBtnView();

            return;
        }

		WuDaoHuiPanelPrefab.SetActive(false);


		oppArray = NewGenerateOppArray();

        // Null means the enemy list does not hold seven entries, so the window hides instead of
        // opening with no opponents.
        if (oppArray == null)
		{
			Hide();
			return;
		}

		base.Show();

		// The new panel slides in only after a won battle, when the match index has risen past the
		// last recorded one and is above 0.
		bool needSildeIn = WonLastWDHBattle && MatchIndex > LastMatchIndex &&  MatchIndex > 0;
		mainPanelNew = MakeNewPanelNew(needSildeIn, oppArray);

        LastMatchIndex = MatchIndex;

        UpdateRewardBoxes();
        SetPlayerInfoTipDisappear();
        UpdateBtnView();

        //改变中间提示宝箱
		if (IsOnStageEnd)
        {
            if (Player.LocalPlayer.Property.WudaoRewardReceiveCount == 0)
            {
                mainPanelNew.theRewardBoxSprite.spriteName = "BaoXiangDaKai";
                mainPanelNew.CenterBoxEffectObj.SetActive(true);
            }
        }
        else
        {
            mainPanelNew.theRewardBoxSprite.spriteName = "BaoXiang";
            mainPanelNew.CenterBoxEffectObj.SetActive(false);
        }
    }
    #endregion

    #region 成员 >3
    GameObject redPointForStage;

    /// <summary>
    /// Lazily caches the first child of the current-stage icon as the red-dot object for week
    /// rewards.
    /// </summary>
    GameObject RedPointForStage
    {
        get
        {
            if (redPointForStage == null)
            {
                redPointForStage = CurrStageSprite.transform.GetChild(0).gameObject;
            }
            return redPointForStage;
        }
    }
    //新的段位提示特效
    IEnumerator StageUpEffect_Coroutine()
    {
        yield return new WaitForSeconds(1.0f);
        StageUpEffect.SetActive(true);

        yield return new WaitForSeconds(3.0f);
        StageUpEffect.SetActive(false);
    }
    #endregion

    #region 外公办
    public void UpdateBtnView()
    {
		// Compares the match index with the daily reward minimum: once the index reaches it, the
		// fight button is hidden.
		if ((int)Player.LocalPlayer.Property.WuDaoScreen >= (int)ConstValue.WuDaoWinRewardMin)
		{
			FightButton.SetActive(false);
		}
		else
		{
			FightButton.SetActive(true);
		}
        ForwardNext.SetActive(false);

        if (current != null)
        {
            StageIcon.spriteName = current.Note;
            if (mainPanelNew != null)
            {
                mainPanelNew.StageIcon.spriteName = current.Note;
            }
            if (StageSprite != null)
            {
                StageSprite.spriteName = current.Note;
            }
            var text = string.Empty;

            // Picks a stage-name suffix by BigStage; since BigStage returns 0, the first text is
            // used.
            switch (BigStage)
            {
                case 0:
                    text = ViSealedDB<UITextStruct>.Data(1278).Name;
                    break;
                case 1:
                    text = ViSealedDB<UITextStruct>.Data(1279).Name;
                    break;
                case 2:
                    text = ViSealedDB<UITextStruct>.Data(1280).Name;
                    break;
            }

            StageLabel.text = current.Name +  text;
            NewStageLabel.text = current.Name +  text;
        }

        //先找出第一个小于匹配赛位置的ID，说明已经被挑战完毕，显示提升后的段位
        WuDaoFightStruct closestWuDaoStruct = null;
        // No break here, so the scan keeps the last row whose ID is at or below
        // WudaoCreateEnemyID, with the first row as fallback. With IDs 0, 5, 10 and a value of 7
        // it picks 5. The result overrides the panel icon and NewStageLabel set above.
        foreach (WuDaoFightStruct item in ViSealedDB<WuDaoFightStruct>.Datas.ToArray())
        {
            if (closestWuDaoStruct == null || Player.LocalPlayer.Property.WudaoCreateEnemyID.Value >= item.ID)
            {
                closestWuDaoStruct = item;
            }
        }


        if (mainPanelNew != null)
        {
            mainPanelNew.StageIcon.spriteName = closestWuDaoStruct.Note;
            NewStageLabel.text = closestWuDaoStruct.Name;
        }

        if (CurrStageProgressState != StageProgressStateEnum.CanUpStage)
        {
            UpToNextStageBtnObj.SetActive(false);
        }

    }

    //锁定比赛的状态
    public void AdvanceToNextStage()
    {

        ForwardNext.SetActive(false);

		var oldPanelNew = mainPanelNew;

        oppArray = NewGenerateOppArray();
		mainPanelNew = MakeNewPanelNew(false, oppArray);
		mainPanelNew.gameObject.SetActive(false);

        UpdateRewardBoxes();
		if (oldPanelNew && mainPanelNew)
		{
			SetPlayerInfoTipDisappear();

			oldPanelNew.SlideOut();
			mainPanelNew.gameObject.SetActive(true);
			mainPanelNew.SlideIn();
			
		}

        //改变中间提示宝箱
        {
            mainPanelNew.theRewardBoxSprite.spriteName = "BaoXiang";
            mainPanelNew.CenterBoxEffectObj.SetActive(false);
        }
    }
	#endregion

    //收取奖励的时候有相关的数据通知
    public void OnResponeWudaoStageReward(List<RewardItems> kkRewardItemsList)
    {
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(kkRewardItemsList, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
		//强制刷新
		oppArray = NewGenerateOppArray();
        UpdateRewardBoxes();
    }

    /// <summary>
    /// Daily wins below the minimum give empty. At or above it, full while the receive count is 0
    /// and opened once a reward is taken. Example: a minimum of 3, 4 wins and nothing received
    /// gives full.
    /// </summary>
    public void UpdateRewardBoxes()
    {
        var state = UIWuDaoHuiRewardBox.State.empty;
        var enoughForReward = Player.LocalPlayer.Property.WudaoDailyWinCount.Value >= ConstValue.WuDaoWinRewardMin.Value;


        if (enoughForReward)
        {
            if (Player.LocalPlayer.Property.WudaoRewardReceiveCount == 0)
            {
                state = UIWuDaoHuiRewardBox.State.full;
            }
            else
            {
                state = UIWuDaoHuiRewardBox.State.opened;
            }
        }
		
        StageRewardBox.SetState(state);
    }
}
