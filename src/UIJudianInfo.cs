/*
 * Shows one stronghold's details inside a host view, with one panel for the player's own
 * stronghold and another for a rival's. CreateInstance loads the prefab under a parent and records
 * the host view, and SetData fills the labels, chooses a panel and schedules a timer for when the
 * occupation ends. Update then refreshes the time-dependent labels every frame. The button
 * handlers check protection time and JingLi before OpenJudianFormation stores the pending fight on
 * the main stronghold window, whose ShouldCloseFormation flag OnJudianChangeTeam reads later. The
 * static helpers scan the local player's StrongholdServantList to find where a servant is
 * stationed.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIJudianInfo:MonoBehaviour{
	private ViewController hostView;

	[Header("据点图标")]
	public UISprite JudianIcon;
	[Header("据点名")]
	public UILabel JudianName;
	[Header("别人据点时显示的面板")]
	public GameObject RivalViewPanel;
	[Header("自己据点时显示的面板")]
	public GameObject SelfViewPanel;

	[Header("侠客阵容图标的位置")]
	public Transform[] ServantTrans;
    /// <summary>
    /// Icons are created on first use and reused after that, one for each of the three ServantTrans
    /// slots.
    /// </summary>
    private UICommonItemHeadComponent[] RoleIcons = new UICommonItemHeadComponent[3]; // 侠客阵容图片

	[Header("战力值")]
	public UILabel FightPowerLabel;
	[Header("资源图标")]
	public UISprite[] AssetIcons;

	[Header("据点占有者名字")]
	public UILabel OwnerNameLabel;

    [Header("据点占有者所在帮派的名字")]
    public UILabel OwnerFactionNameLb;

	[Header("掠夺/攻占获得")]
	public UILabel RobAttackPrizeLabel;
	[Header("掠夺精力消耗")]
	public UILabel RobCostLabel;
	[Header("抢占精力消耗")]
	public UILabel AttackCostLabel;
	
	[Header("生产速度")]
	public UILabel OutputSpeedLabel;
	[Header("剩余时间")]
	public UILabel LeftTimerLabel;
	[Header("生产获得")]
	public UILabel OutputAccumedLabel;

	[Header("(造福万民)免战显示")]
	public GameObject WelfareProtectHeader;
	[Header("(造福万民)免战时间")]
	public UILabel WelfareProtectLeftTime;

	[Header("耐久血条")]
	public UISprite DurableValue;
	[Header("耐久值")]
	public UILabel DurableLabel;

    [Header("按钮Grid")]
    public UIGrid ButtonGrid;
	[Header("掠夺按钮")]
	public GameObject RobButton;
	[Header("攻占按钮")]
	public GameObject AttackButton;
    [Header("刷新按钮")]
    public GameObject RefreshBtn;

	[Header("特效")]
	public GameObject[] Effects;

    public UIJudianDetailWnd detailWnd { get { return AllWndInstance.Instance.JudianDetailWnd; } }
    public UIJudianMainWnd judianWnd { get { return AllWndInstance.Instance.JudianMainWnd; } }

	public static UIJudianInfo CreateInstance(Transform parent,ViewController _hostView){
		UIJudianInfo _instance = null;
		GameObject resInstance = ResourceModule.LoadGameObject("P_UIJudianInfo",ResType.T_UIWnd);
		if(resInstance)
		{
			resInstance.transform.parent = parent;
			resInstance.transform.localPosition = Vector3.zero;
			resInstance.transform.localScale = Vector3.one;
			resInstance.transform.localRotation = Quaternion.identity;
			resInstance.SetActive(true);
			_instance = resInstance.GetComponent<UIJudianInfo>();
		}
		_instance.hostView = _hostView;
		return _instance;
	}

	/// <summary>
	/// Reserves at least one render queue on the enclosing panel and binds every effect's
	/// UIRenderQueue to it, so the effects are drawn in that panel's reserved queue.
	/// </summary>
	void Start(){
		UIPanel panel = GetComponentInParent<UIPanel>();
		panel.renderQueueReserved = Mathf.Max(1, panel.renderQueueReserved);
		foreach(GameObject effect in Effects){
			foreach(UIRenderQueue queue in effect.GetComponentsInChildren<UIRenderQueue>(true)){
				queue.RenderRoot = panel;
				queue.renderQueue = 0;
                queue.UseReservedRenderQueue = true;
			}
		}
	}

	private static UIJudianMainWnd judianMainWnd{get{ return AllWndInstance.Instance.JudianMainWnd; }}

	/// <summary>
	/// Hides all three icons, then packs the defenders with a non-zero TemplateID into the leading
	/// slots, so empty defence entries leave no gaps. For example, with defenders [0, A, B], A goes
	/// to slot 0 and B to slot 1, and slot 2 stays hidden. This needs property to be set and
	/// DefenceList to hold at least three entries.
	/// </summary>
	private void CheckRoleIcons()
    {
        for (int i = 0; i < 3; ++i) 
        {
            if (RoleIcons[i]) RoleIcons[i].gameObject.SetActive(false);
        }
        int validCount = 0;
        for (int i = 0; i < 3; ++i)
        {
			var defence = property.DefenceList[i];
			if(defence.TemplateID > 0) {
                if (!RoleIcons[validCount]) RoleIcons[validCount] = UICommonItemHeadComponent.CreateItemGameObject(ServantTrans[validCount],GameItemType.GAME_ITEM_TYPE_HERO, (int)defence.TemplateID, 1, false, true, defence.Star, defence.Level, defence.Rank).GetComponent<UICommonItemHeadComponent>();
                else RoleIcons[validCount].SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)defence.TemplateID, true, -1, 1, defence.Star, defence.Level);
                RoleIcons[validCount].gameObject.SetActive(true);
                ++validCount;
			}
        }
    }

	public StrongholdProperty property{get; private set;}
	/// <summary>
	/// Stores the property and fills every label from it. The own-or-rival branch decides which
	/// panel, buttons and timer apply, and the final UpdateOutputLabel fills the live labels before
	/// the first Update.
	/// </summary>
	public void SetData(StrongholdProperty _property)
    {
        property = _property;
        StrongholdStruct info = property.GetStrongholdStruct();
        JudianIcon.spriteName = info.JuDianIcon;
        DurableValue.fillAmount = property.GetLeftDurableRatio();
        // An attackable stronghold shows a fixed text instead of the left/max durability count.
        if (property.Attackable())
            DurableLabel.text = ViSealedDB<UITextStruct>.Data(20108).Name;
        else
            DurableLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(20104).Name, property.DurableLeft, property.GetDurableMax());
        JudianName.text = info.GetTotalName();
        FightPowerLabel.text = property.FightTeamPower.ToString();
        for (int i = 0; i < AssetIcons.Length; ++i)
        {
            AssetIcons[i].spriteName = info.AssestsIcon;
        }
        CheckRoleIcons();
        // Cancels any timer left from a stronghold shown earlier, so only the current one can
        // trigger a refresh.
        CancelInvoke("OnOccupyTimeEnd");

        if (property.IsMyJudian())
        {
            SelfViewPanel.SetActive(true);
            RivalViewPanel.SetActive(false);
            OutputSpeedLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1372).Name, property.GetOutputPerHour());
            // Both times are divided by 100 before subtraction, and the result is used as Invoke's
            // seconds. For example, an end time of 360000 and a server time of 350000 give 3600 -
            // 3500 = 100. A negative delay means the occupation has already ended, so nothing is
            // scheduled.
            int delay = (int)(property.OccupyEndTime / 100) - (int)(ViTimerInstance.ServerTime / 100);
            if (delay >= 0) Invoke("OnOccupyTimeEnd", delay);
        }
        else
        {
            SelfViewPanel.SetActive(false);
            RivalViewPanel.SetActive(true);
            // Exactly one of Rob and Attack is visible: Rob while durability is left, Attack once
            // it reaches zero. The grid is then repositioned to close the gap left by the hidden
            // button.
            RobButton.SetActive(property.DurableLeft > 0);
            AttackButton.SetActive(property.DurableLeft == 0);
            RefreshBtn.SetActive(detailWnd.ShouldShowRefreshButton);
            ButtonGrid.Reposition();
	        OwnerNameLabel.text = property.PlayerName;
			AttackCostLabel.text = info.NeedJingli.ToString();
			RobCostLabel.text = info.RobPartJingli.ToString();
            // The callback is registered before the request is sent. The waiting window opened
            // here is closed in FactionRequestEnd.
            AllWndInstance.Instance.UIUnionWndInstance.SetFactionRequestEndDele(FactionRequestEnd);
            AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(property.OccupyPlayerID);
            UIWaitingResponseWnd.OpenResponseWnd(1);
        }
        UpdateOutputLabel();
    }

    /// <summary>
    /// Fills the owner's faction label once the faction lookup answers, falling back to a fixed
    /// text when the name is empty. It closes the waiting window even when the label is not
    /// assigned.
    /// </summary>
    private void FactionRequestEnd()
    {
        if (OwnerFactionNameLb != null)
        {
            string factionName = AllWndInstance.Instance.UIUnionWndInstance.OtherProperty.FactionName;
            if (string.IsNullOrEmpty(factionName))
            {
                OwnerFactionNameLb.text = ViSealedDB<UITextStruct>.GetData(102501).Name;
            }
            else
            {
                OwnerFactionNameLb.text = factionName;
            }
        }
        UIWaitingResponseWnd.CloseResponseWnd();
    }

	/// <summary>
	/// Fires when the occupation ends and asks the main window to fetch the stronghold info again.
	/// </summary>
	private void OnOccupyTimeEnd(){
		judianMainWnd.RequestPreviousJudianInfo(false);
	}

	void Update ()
	{
		UpdateOutputLabel();
	}

	/// <summary>
	/// For the player's own stronghold, updates the time left, the accumulated output and the
	/// welfare protection header. The header appears only for a High-level stronghold while
	/// protection time is positive. For a rival's stronghold, it updates only the prize for robbing
	/// or attacking.
	/// </summary>
	private void UpdateOutputLabel()
	{
		if(property.IsMyJudian())
		{
			StrongholdStruct info = property.GetStrongholdStruct();
			if(info != null)
			{
				LeftTimerLabel.text = CommonTimerText.GetText(GetJudianLeftTime(info.TotalCanHoldTime,property.OccupyEndTime));
				OutputAccumedLabel.text = property.GetAccumedOutput_Realtime().ToString();
				int leftTime = judianMainWnd.GetWelfareProtectTime();
				if(leftTime > 0 && info.GetJudianLevel() == EJudianLevel.High)
				{
					WelfareProtectHeader.SetActive(true);
					WelfareProtectLeftTime.text = CommonTimerText.GetText(leftTime);
				}
				else
				{
					WelfareProtectHeader.SetActive(false);
				}
			}
		}
		else
		{
			RobAttackPrizeLabel.text = property.GetRobAttackAsset_Realtime().ToString();
		}
	}

	/// <summary>
	/// Clamps the current time to the end time, so the result never goes below zero. For example,
	/// an end time of 360000 with a server time of 350000 gives 100. A server time of 370000 clamps
	/// to 3600, which gives 0.
	/// </summary>
	public static int GetJudianLeftTime(int totalHoldSeconds,ulong occupyEndTime)
	{
		ulong curTimeSec = System.Math.Min(ViTimerInstance.ServerTime/100,occupyEndTime/100);		// 使用据点结束时间和服务器时间中较小的那个
		ulong endTimeSec = occupyEndTime / 100;
		int leftTimerSec = Mathf.Max((int)(endTimeSec - curTimeSec),0);
		return leftTimerSec;
	}

	/// <summary>
	/// Output is the time elapsed since production started, as a fraction of an hour, multiplied by
	/// the hourly rate, with time capped at the occupation end. For example, 600 per hour over 1800
	/// gives 1800 / 3600 * 600 = 300. A negative result is floored to 0.
	/// </summary>
	public static int GetProducedOutput(int outputPerHour,ulong produceStartTime,ulong occupyEndTime)
	{
		ulong curTimeSec = System.Math.Min(ViTimerInstance.ServerTime/100,occupyEndTime/100);		// 使用据点结束时间和服务器时间中较小的那个
		int outputTime = (int)(curTimeSec - produceStartTime/100);
		int output = Mathf.Max((int)(outputTime / 3600.0f * outputPerHour),0);
		return output;
	}

    public void OnRefreshClicked()
    {
        if (detailWnd.IsOpen())
        {
            detailWnd.RefreshView();
        }
    }

	/// <summary>
	/// Protection time blocks the action first. Too little JingLi opens the buy prompt instead of
	/// the formation.
	/// </summary>
	public void OnRobClicked()
	{
        StrongholdStruct info=property.GetStrongholdStruct();
        if (CheckJudianProtected(info)) return;
		if(Player.LocalPlayer.Property.JingLi.Value < info.RobPartJingli)
		{
			LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_JINLI);
		}
		else{
			OpenJudianFormation(FormationType.FORMATION_JUDIAN_ROB);
		}
	}

	public void OnAttackClicked()
	{
        StrongholdStruct info = property.GetStrongholdStruct();
		if (CheckJudianProtected(info)) return;
		// The level stays Invalid when the player holds no stronghold, which skips the level
		// restriction entirely.
		EJudianLevel level = EJudianLevel.Invalid;
		if(judianMainWnd.MyJudianProperty.HasValue)level = judianMainWnd.MyJudianProperty.Value.GetJudianLevel();
		// Blocks attacking a stronghold whose level is the same as the player's own, or later in
		// the enum order (High, Middle, Primary, Low, as iterated in UIJudianList). In that case
		// it shows a notice chosen by the player's own level instead of opening the formation.
		if(level != EJudianLevel.Invalid && property.GetJudianLevel() >= level)
		{
			string notice = string.Empty;
			switch(level)
			{
			case EJudianLevel.Middle:notice = string.Format(ViSealedDB<UITextStruct>.Data(20066).Name,info.Name);break;
			case EJudianLevel.Primary:notice = string.Format(ViSealedDB<UITextStruct>.Data(20067).Name, info.Name);break;
			case EJudianLevel.Low:notice = string.Format(ViSealedDB<UITextStruct>.Data(20068).Name, info.Name);break;
			case EJudianLevel.High:notice = string.Format(ViSealedDB<UITextStruct>.Data(107330).Name, info.Name);break;
			}
			if(notice.Length > 0)
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,notice);
			}
		}
		else if(Player.LocalPlayer.Property.JingLi.Value < info.NeedJingli)
		{
			LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_JINLI);
		}
		else{
			OpenJudianFormation(FormationType.FORMATION_JUDIAN_ATTACK);
		}
	}

	public void OnChangeTeamBtnClicked()
	{
		OpenJudianFormation(FormationType.FORMATION_JUDIAN_CHANGETEAM);
	}

	// 查看据点主人的侠客阵容
	public void OnViewRivalBtnClicked()
	{
		List<uint> defenseIDList = new List<uint>();
		for(int i = 0;i < 3;++i)
		{
			var info = property.DefenceList[i];
			if(info.TemplateID != 0)
			{
				defenseIDList.Add(info.TemplateID);
			}
		}
		PlayerCellInvoker.PlayerRequestTargetPlayerDetailData(Player.LocalPlayer,property.OccupyPlayerID,defenseIDList);
	}

	/// <summary>
	/// Records the formation type, the target and ShouldCloseFormation on the main window before
	/// switching views. OnJudianChangeTeam relies on that flag to close the formation window after
	/// the team changes.
	/// </summary>
	private void OpenJudianFormation(FormationType formationType)
	{
		judianMainWnd.FighingFormationType = formationType;
		judianMainWnd.ShouldCloseFormation = true;
		judianMainWnd.FightingJudian = property;
		AllWndInstance.Instance.FormationWndInstance.SetData(formationType,(uint)property.GetStrongholdStruct().SpaceID.Value,0);
		hostView.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
	}

	/// <summary>
	/// Opens a confirmation alert whose answer goes to OnRetreatConfirmCallBack.
	/// </summary>
	public void OnRetreatBtnClicked()
	{
		hostView.PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
		AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(503).Name,
			ViSealedDB<UITextStruct>.Data(20057).Name,
			3,
			OnRetreatConfirmCallBack);
	}

	/// <summary>
	/// Abandons the stronghold only when the alert returns action 1 and the stronghold is still the
	/// player's own.
	/// </summary>
	private void OnRetreatConfirmCallBack(int action, System.Collections.ArrayList callbackData)
	{
		if(action == 1 && property.IsMyJudian())
		{
			judianMainWnd.ShouldCloseFormation = true;
			PlayerCellInvoker.PlayerRequestAbandonStronghold(Player.LocalPlayer,property.ID);
		}
	}

	public void OnGetPrizeBtnClicked()
	{
		PlayerCellInvoker.PlayerRequestReceiveNowReward(Player.LocalPlayer,property.ID);
    }

    #region 侠客相关

    public static bool IsServantInAnyJudian(ulong servantID)
    {
        Dictionary<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataStrongholdServantProperty>> dataDic = Player.LocalPlayer.Property.StrongholdServantList.Array;
        foreach (KeyValuePair<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataStrongholdServantProperty>> valuePair in dataDic)
        {
            if (valuePair.Value.Property.ServantID.Value == servantID) return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the stronghold ID of the first entry whose ServantID matches, or 0 when no entry
    /// matches.
    /// </summary>
    public static uint GetStrongHoldIDFromServantID(ulong servantTemplateID)
    {
        uint strongHoldID = 0;
        Dictionary<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataStrongholdServantProperty>> dataDic = Player.LocalPlayer.Property.StrongholdServantList.Array;
        foreach (KeyValuePair<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataStrongholdServantProperty>> valuePair in dataDic)
        {
            ReceiveDataStrongholdServantProperty prop = valuePair.Value.Property;
            if (prop.ServantID.Value == servantTemplateID)
            {
                strongHoldID = (uint)prop.StrongHoldID;
                break;
            }
        }
        return strongHoldID;
    }

    /// <summary>
    /// Sets strongHoldID as a side effect. It returns false when the servant is in no stronghold,
    /// or when another servant shares its stronghold.
    /// </summary>
    public static bool IsServantLastOneInJudian(ulong servantTemplateID, ref uint strongHoldID)
    {
        strongHoldID = GetStrongHoldIDFromServantID(servantTemplateID);
        if (strongHoldID == 0) return false;
        Dictionary<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataStrongholdServantProperty>> dataDic = Player.LocalPlayer.Property.StrongholdServantList.Array;
        foreach (KeyValuePair<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataStrongholdServantProperty>> valuePair in dataDic)
        {
            ReceiveDataStrongholdServantProperty prop = valuePair.Value.Property;
            if (prop.StrongHoldID == strongHoldID && prop.ServantID != servantTemplateID)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Rebuilds the defence team of the servant's stronghold without that servant, filling Element0
    /// and Element1 with the first two remaining servants. If none remain, it abandons the
    /// stronghold instead.
    /// </summary>
    public static bool RetreatSpecificServant(ulong servantTemplateID)
    {
        uint strongHoldID = GetStrongHoldIDFromServantID(servantTemplateID);
        if (strongHoldID == 0) return false;
        DefenseServantList defenseList = new DefenseServantList();
        int currentCount = 0;
        Dictionary<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataStrongholdServantProperty>> dataDic = Player.LocalPlayer.Property.StrongholdServantList.Array;
        foreach (KeyValuePair<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataStrongholdServantProperty>> valuePair in dataDic)
        {
            ReceiveDataStrongholdServantProperty prop = valuePair.Value.Property;
            if (prop.StrongHoldID == strongHoldID && prop.ServantID != servantTemplateID)
            {
                switch (currentCount)
                {
                    case 0: defenseList.Element0 = (uint)prop.ServantID; break;
                    case 1: defenseList.Element1 = (uint)prop.ServantID; break;
                }
                ++currentCount;
            }
        }
        // Cleared so that OnJudianChangeTeam does not close an open formation window after this
        // request.
        judianMainWnd.ShouldCloseFormation = false;
        if (currentCount > 0)
        {
            PlayerCellInvoker.PlayerReqSetDefenseTeam(Player.LocalPlayer, strongHoldID, defenseList);
        } else
        {
            PlayerCellInvoker.PlayerRequestAbandonStronghold(Player.LocalPlayer, strongHoldID);
        }
        return false;
    }

    #endregion 侠客相关

    /// <summary>
    /// Closes the formation window only when the last request asked for it and the window is open,
    /// then refreshes the stronghold info in either case.
    /// </summary>
    public static void OnJudianChangeTeam()
    {
        if (judianMainWnd.ShouldCloseFormation && AllWndInstance.Instance.FormationWndInstance.IsOpen())
        {
            AllWndInstance.Instance.FormationWndInstance.GetParent().Back();
        }
        judianMainWnd.RequestPreviousJudianInfo(false);
    }

    /// <summary>
    /// Returns true, after showing a notice with the protection start and end times, while the
    /// stronghold is in protect time. Callers return early on true.
    /// </summary>
    public static bool CheckJudianProtected(StrongholdStruct info)
    {
        if (info.IsInProtectTime())
        {
            string beginTime;
            string endTime;
            info.GetProtectTimeString(out beginTime, out endTime);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.GetData(1378).Name, beginTime, endTime));
            return true;
        }
        return false;
    }
}
