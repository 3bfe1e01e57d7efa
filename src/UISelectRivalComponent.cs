/*
 * Drives the rob screen: it lists up to four rivals from the local player's rob list, sorted by
 * rank, shows remaining collect attempts and the refresh cost, and draws a score slider with
 * reward chests along it. AddReference binds the UI and hooks the buttons and player-property
 * callbacks. It then sets the score range from the MentalScoreRewardStruct table and hands entries
 * 1 onward to the chest items. Property callbacks redraw only the affected parts, while updateView
 * redraws everything. Refreshing the rival list goes through onRefresh, which may block, refresh
 * for free, confirm a paid refresh once, or show a VIP tip when currency is short.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISelectRivalComponent : BaseWinPanel
{
	/// <summary>
	/// The maximum number of rivals filled in; rivalItems must hold at least this many slots when
	/// the rob list is that long.
	/// </summary>
	private const int MAX_RIVAL_COUNT = 4;

    /// <summary>
    /// Replaced with the controller's list on each updateRivalListView call, and read again by
    /// onRefresh.
    /// </summary>
    private List<RobFightPlayer> RobPlayList = new List<RobFightPlayer>();

    private UISelectRivalItemComponent[] rivalItems;

    private UIMentalRobChestItem[] chestItems;

	private GameObject Bg;

    private GameObject SliderObj;

	private GameObject Tips;
    
	private UILabel labelRefreshInfo;
   
	private GameObject BackBtn;
   
	private UILabel Countdown;

	private UILabel freshCost;

    private UILabel labelRobCount;

    private UIButton btnRefresh;

    private GameObject goItemRoot;

    private GameObject goChestRoot;

    private UISlider sliderPoint;

    private UILabel labelPoint;

    private UILabel labelRefreshButton;

    private UILabel labelRefreshPrice;

    private UIButton btnCollect;

    private UILabel labelCollectLabel;

    private uint _finalPoint;




	//Event Define Begin
	private ViAsynCallback<ViReceiveDataNode, object> _RobListUpdate = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _RefreshCountUpdate = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _FreeStateUpdate = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _PackageUpdate = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _PointUpdate = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViCallback<ViStreamUInt64, ReceiveDataMentalBookProperty> _MentalUpdate = new ViCallback<ViStreamUInt64, ReceiveDataMentalBookProperty>();

    private ViAsynCallback<ViReceiveDataNode, object> _mentalScoreRewardUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _mentalBuyCountUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

	//Event Define End

	public UISelectRivalComponent()
	{
	}


	public override void AddReference()
	{
		// Returns early once the owning controller is initialised, so references and listeners are
		// bound only once.
		if(_GetController()!=null && _GetController().IsInit)
			return;
		
		base.AddReference();

        goItemRoot = transform.Find("AnchorCenter/Center/ItemRoot").gameObject;
        // Includes inactive children, so hidden rival slots are found too.
        rivalItems = goItemRoot.GetComponentsInChildren<UISelectRivalItemComponent>(true);

        goChestRoot = transform.Find("AnchorCenter/Point/Grid").gameObject;
        labelPoint = transform.Find("AnchorCenter/Point/LabelPoint").GetComponent<UILabel>();
        chestItems = goChestRoot.GetComponentsInChildren<UIMentalRobChestItem>(true);

        for (int i = 0; i < rivalItems.Length; i++)
        {
            rivalItems[i].Init();            
        }

        Bg = transform.Find("Cover/Bg").gameObject;

        SliderObj = transform.Find("AnchorCenter/Point/Slider").gameObject;
        sliderPoint = SliderObj.GetComponent<UISlider>();

        labelRefreshInfo = transform.Find("AnchorCenter/Center/LabelRefreshInfo").GetComponent<UILabel>();

        BackBtn = transform.Find("AnchorTopLeft/BackBtn").gameObject;
        btnRefresh = transform.Find("AnchorCenter/Btn_Refresh").GetComponent<UIButton>();

        labelRefreshButton = transform.Find("AnchorCenter/Btn_Refresh/Label").GetComponent<UILabel>();
        labelRefreshButton.text = _GetTextName(932);
        
        labelRefreshPrice = transform.Find("AnchorCenter/Btn_Refresh/Label_Price").GetComponent<UILabel>();

        labelRobCount = transform.Find("AnchorCenter/RobCountInfo/Label_Count").GetComponent<UILabel>();

        btnCollect = transform.Find("AnchorCenter/RobCountInfo/ButtonCollect").GetComponent<UIButton>();

        labelCollectLabel = transform.Find("AnchorCenter/RobCountInfo/Label").GetComponent<UILabel>();

        AddEventListener();

        // Table entry 0 is skipped: the slider starts at entry 1's ID and ends at the last entry's
        // ID. startPoint must be set before finalPoint, because the finalPoint setter redraws the
        // slider using startPoint.
        int startIndex = 1;
        startPoint = (uint)(ViSealedDB<MentalScoreRewardStruct>.Datas[startIndex].ID);

        int randomIndex = ViSealedDB<MentalScoreRewardStruct>.Datas.Count;

        finalPoint = (uint)(ViSealedDB<MentalScoreRewardStruct>.Datas[randomIndex - 1].ID);

        // Chest i shows table entry i+1; with 5 table entries, chests 0–3 are filled and any
        // further chests are left uninitialised.
        for (int i = 0; i < chestItems.Length; i++)
        {
            if (i < randomIndex-1)
            {
                chestItems[i].Init();
                chestItems[i].SetData(ViSealedDB<MentalScoreRewardStruct>.Datas[i + 1]);
            }
        }
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener();
        // EventDelegate.Set replaces the handler list rather than appending, so calling this again
        // does not stack handlers.
        EventDelegate.Set(btnRefresh.onClick, onRefresh);

        EventDelegate.Set(btnCollect.onClick, onCollectAll);

		addPropertyListener();
	}

    void onCollectAll()
    {
        // The analytics event fires only for players above level 38, but the collect request is
        // sent at any level.
        if (Player.LocalPlayer.Level > 38)
        {
            TalkingDataGA.OnEvent("2019");
        }
        PlayerCellInvoker.PlayerRequestMentalCollect(Player.LocalPlayer);        
    }

	public void addPropertyListener(){
		// Ending existing handles first means a second call, such as on reconnect, does not attach
		// the same callback twice.
		removePropertyListener ();
		LocalPlayerControler.Instance.LocalPlayer.Property.MentalRobFightList.CallbackList.Attach(_RobListUpdate, _OnRobListUpdate);
        LocalPlayerControler.Instance.LocalPlayer.Property.MentalRefreshCount.CallbackList.Attach(_RefreshCountUpdate, _OnRefreshCountUpdate);
		
        LocalPlayerControler.Instance.LocalPlayer.Property.MentalScore.CallbackList.Attach(_PointUpdate, _onPointUpdate);
        LocalPlayerControler.Instance.LocalPlayer.Property.MentalCollectCount.CallbackList.Attach(_mentalBuyCountUpdateCallback, _onBuyCountUpdate);
	}

	private void removePropertyListener(){
		_MentalUpdate.End();

        _RobListUpdate.End();
        _RefreshCountUpdate.End();
		_FreeStateUpdate.End();

		_PointUpdate.End();

        _mentalBuyCountUpdateCallback.End();
        _mentalScoreRewardUpdateCallback.End();
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();

		removePropertyListener ();
	}

    void _OnRobListUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        updateView();
    }

    void _OnRefreshCountUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The old value arrives boxed. The effect plays only when the count goes up, not when it
        // is reset or lowered.
        int oldValue = Convert.ToInt32(oldObject);
        int newValue = (node as ViReceiveDataInt32).Value;
        if (newValue > oldValue)
        {
            playRefreshEffect();
        }
    }


	void _onPointUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
	{
        updatePointInfo();
        // A score change updates the label and slider, then re-evaluates every filled chest
        // against the new score.
        UpdateChestState(currentPoint);
	}

    void _onBuyCountUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The collect count affects the count label, the refresh button's enabled state and the
        // rival list.
        updateRobCountInfo();
        updateRefreshInfo();
        updateRivalListView();
    }

    void updatePointInfo()
    {
        labelPoint.text = string.Format("{0}", currentPoint);

        // The unsigned difference wraps when the score is below startPoint, and the int cast makes
        // it negative, so Math.Max yields 0. For example, score 10 with start 20 gives 0; score 60
        // with start 20 and final 120 gives 0.4.
        int minus = Math.Max(0, (int)(currentPoint - startPoint));
        sliderPoint.value = minus / (float)(finalPoint - startPoint);
    }

    void UpdateChestState(uint p)
    {
        int randomIndex = ViSealedDB<MentalScoreRewardStruct>.Datas.Count;
        for (int i = 0; i < chestItems.Length; i++)
        {
            // Uses the same i+1 mapping as AddReference, so only chests that were given data are
            // updated.
            if (i < randomIndex-1)
            {
                chestItems[i].UpdateChestState(p);
            }
        }
    }

    void playRefreshEffect()
    {
        for (int i = 0, max = rivalItems.Length; i < max; i++)
        {
            // Only rival slots that are currently shown play the effect.
            if (rivalItems[i].visible)
            {
                rivalItems[i].playRefreshEffect();
            }
        }
    }

    public uint currentPoint
    {
        get
        {
            return (uint)Player.LocalPlayer.Property.MentalScore.Value;
        }
    }

    public uint startPoint { get; set; }

    public uint finalPoint
    {
        get { return _finalPoint; }
        set
        {
            _finalPoint = value;
            // A zero final point skips the redraw and logs an error instead.
            if (_finalPoint > 0)
            {
                updatePointInfo();
            }
            else
            {
                HayDebug.LogError("final point can't be null");
            }
        }
    }

    public void SetData()
    {
        // Called through the window controller, including after a reconnect.
        updateView();
    }

    public void updateView()
    {
        updateRivalListView();
        updateRefreshInfo();
        updateRobCountInfo();
        updatePointInfo();
    }

    void updateRobCountInfo()
    {
        VipRewardStruct vipStruct = ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel.Value);
        int maxRobCount = vipStruct.MentalCollectMax;
        int leftCount = leftCollectTimes;
        // leftCollectTimes can be negative, so it is clamped at 0 for display; the cap comes from
        // the current VIP level.
        labelRobCount.text = string.Format("{0}/{1}", Math.Max(0,leftCount), maxRobCount);
        labelCollectLabel.text = _GetTextName(1637);
    }

    private int leftCollectTimes
    {
        get
        {
            VipRewardStruct vipStruct = ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel.Value);
            int maxRobCount = vipStruct.MentalCollectMax;
            // Negative when used collects exceed the current VIP level's cap.
            return maxRobCount - Player.LocalPlayer.Property.MentalCollectCount.Value;
        }
    }

	private void updateRefreshInfo()
	{
        // A count of 0 shows its own text, but the price below is still looked up.
        if (Player.LocalPlayer.Property.MentalRefreshCount.Value == 0)
        {
            labelRefreshInfo.text = string.Format(_GetTextName(1295));
        }
        else
        {
            // Counts down within a cycle of MentalRewardFightCount refreshes: with a cycle of 5
            // and 7 refreshes done, 7 % 5 = 2, so 3 remain. A result of exactly 1 uses a separate
            // text.
            int leftRefreshTime = ConstValue.MentalRewardFightCount.Value - Player.LocalPlayer.Property.MentalRefreshCount.Value % ConstValue.MentalRewardFightCount.Value;
            if (leftRefreshTime == 1)
            {
                labelRefreshInfo.text = _GetTextName(3071);
            }
            else
            {
                labelRefreshInfo.text = string.Format(_GetTextName(931), leftRefreshTime);
            }
        }
        
        
        // The price is keyed by how many refreshes have already been done.
        CostItemStruct costItem = LocalPlayerControler.Instance.BuyCostItemStruct(Player.LocalPlayer.Property.MentalRefreshCount.Value);
        int refreshCost = costItem.MentalRefreshCost;
        labelRefreshPrice.text = string.Format("{0}", refreshCost);

        // The refresh button is enabled only while collect attempts remain, regardless of
        // currency.
        btnRefresh.isEnabled = leftCollectTimes > 0;
	}

	private void updateRivalListView()
	{
        RobPlayList = LocalPlayerControler.Instance.GetMentalRobList();
        // Sorts by MentalRankValue, highest first; List.Sort is not stable, so rivals of equal
        // rank may appear in any order.
        RobPlayList.Sort(SortByRank);

        for (int i = 0; i < RobPlayList.Count; i++)
        {
            if (i >=MAX_RIVAL_COUNT)
            {
                break;
            }
            // Each filled slot is made visible; the loop below hides slots past the list's count,
            // so rivals from an earlier list do not stay on screen.
            rivalItems[i].visible = true;
            rivalItems[i].SetData(RobPlayList[i]);
        }

        // When less than default items, hide
        if (rivalItems.Length > RobPlayList.Count)
        {
            for (int i = RobPlayList.Count; i < rivalItems.Length; i++)
            {
                rivalItems[i].visible = false;
            }
        }
	}

    /// <summary>
    /// Descending comparison: for example, ranks 3 and 1 return -1, which puts the rank-3 rival
    /// first.
    /// </summary>
    int SortByRank(RobFightPlayer a,RobFightPlayer b)
    {
        MentalBookStruct mbsA = ViSealedDB<MentalBookStruct>.Data(a.MentalTemplateID);
        MentalBookStruct mbsB = ViSealedDB<MentalBookStruct>.Data(b.MentalTemplateID);

        int aValue = mbsA.MentalRankValue;
        int bValue = mbsB.MentalRankValue;

        if (aValue > bValue)
        {
            return -1;
        }
        if (aValue < bValue)
        {
            return 1;
        }

        return 0;
    }

	private void OnConfirmCallBack(int action, ArrayList callBackData = null)
	{
        // Only action 1 proceeds; any other action from the alert does nothing.
        if (action == 1)
        {
            CostItemStruct costStruct = LocalPlayerControler.Instance.BuyCostItemStruct(Player.LocalPlayer.Property.MentalRefreshCount.Value);
            // Currency is checked locally against the cost for the current refresh count before
            // the request is sent.
            if (LocalPlayerControler.Instance.LocalPlayer.Property.YuanBao.Value >= costStruct.MentalRefreshCost)
            {
               PlayerCellInvoker.PlayerRequestRefreshRobList(Player.LocalPlayer);
            }
            else
            {
                // On a shortfall, the VIP tip gets the next VIP level and the missing amount; for
                // example, a cost of 50 with 30 held passes 20.
                int needVIPLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                AllWndInstance.Instance.SelectRivalWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, needVIPLevel,costStruct.MentalRefreshCost - (int)LocalPlayerControler.Instance.LocalPlayer.Property.YuanBao.Value);
            }
        }

	}

    void onRefresh()
    {
        // Stays true for an empty list, and rivals with MentalTemplateID 0 are ignored; any rival
        // with MentalRankValue below 3 allows the refresh.
        bool isAllMax = true;
        for (int i = 0; i < RobPlayList.Count; i++)
        {
            RobFightPlayer rfp = RobPlayList[i];
            if (rfp.MentalTemplateID > 0)
            {
                MentalBookStruct mbs = ViSealedDB<MentalBookStruct>.Data(rfp.MentalTemplateID);
                if (mbs.MentalRankValue < 3)
                {
                    isAllMax = false;
                    break;
                }
            }
        }

        if (isAllMax)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(3100));
            return;
        }

        // With no refreshes done yet, the refresh is free and is requested without confirmation.
        if (Player.LocalPlayer.Property.MentalRefreshCount.Value == 0)
        {
            PlayerCellInvoker.PlayerRequestRefreshRobList(Player.LocalPlayer);
        }
        else
        {
            // The flag lives on the window controller, so the cost alert is shown once per window
            // instance. It is set when the alert opens, whether or not the player confirms; after
            // that, paid refreshes go straight to the currency check.
            if (!AllWndInstance.Instance.SelectRivalWndInstance.bNoticed)
            {
                CostItemStruct costStruct = LocalPlayerControler.Instance.BuyCostItemStruct(Player.LocalPlayer.Property.MentalRefreshCount.Value);
                int cost = costStruct.MentalRefreshCost;

                _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
                string tip = string.Format(_GetTextName(916),cost);
                AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), tip, 3, OnConfirmCallBack);

                AllWndInstance.Instance.SelectRivalWndInstance.bNoticed = true;
            }
            else
            {
                OnConfirmCallBack(1);
            }
        }

        
    }

    


	public override void Show()
	{
		base.Show ();
	}

	public override void Hide()
	{
		base.Hide ();
	}

	public void _BackBtnOnClick(GameObject go = null)
	{
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)UISoundType.ClickButtonSmall], 150, 1.0f);
		// Goes back on the controller's parent, not the controller itself; the bottom bar's close
		// action in SelectRivalWnd also ends here.
		_GetController ().GetParent ().Back ();
	}
}
