/*
 * Drives the stronghold main window. RequestJudianInfo records the requested type and sends the
 * request. OnJudianInfoResponsed passes the response to SetData, which turns the server lists into
 * the current type, the player's own stronghold and a per-level lookup, and then refreshes the
 * open views. The window also opens the shared bottom bar with three currency items, handles
 * abandon and revenge responses, and sends the defense team. Static helpers convert stronghold
 * rewards into display lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIJudianMainWnd : ViewController
{
	/// <summary>
	/// Stronghold the player is fighting with; reset by _OnCloseCallBack and used as the target of
	/// the defense-team request.
	/// </summary>
	public StrongholdProperty FightingJudian;
	public FormationType FighingFormationType;
	/// <summary>
	/// Map from position to servant, set by SetFormationDict; only keys 0, 1 and 2 are sent.
	/// </summary>
	private Dictionary<int, int> formationDict;
	/// <summary>
	/// When true, an abandon response also backs out of the formation window if it is open.
	/// </summary>
	public bool ShouldCloseFormation = true;

	/// <summary>
	/// Subscribers are cleared in Close, so they must subscribe again after each reopen.
	/// </summary>
	public event Action OnAbandonStronghold;
	
	public UIJudianMainWnd( WndModuleDefine.WNDMODULE model,
					          string wndName,
					          string prefabName ) : 
		base( model, wndName, prefabName, -1 )
	{
	}

	public UIJudianMainComp Comp { get; private set; }
	
	public override void OnReconnectHandle()
	{
		base.OnReconnectHandle();
		// Comp is assigned in AddReference, so it can be null if a reconnect arrives before the
		// window's references exist.
		if ( this.Comp != null )
		{
			this.Comp.SetTheKingFactionName();
		}
	}
	
	public override void Open()
	{
		base.Open();
		// Both Open and Show attach the bottom bar, so it is present whichever way the window
		// becomes visible.
		this.HandleBottomWnd();
		this.CheckOpenDetailWnd();

	}

    private void CheckOpenDetailWnd()
    {
        // The detail window opens automatically only for the rob formation, and only when the
        // fighting stronghold maps to a valid level.
        if (this.FighingFormationType == FormationType.FORMATION_JUDIAN_ROB && PlayerJudianInfo_Extend.GetJudianLevel(this.FightingJudian) != EJudianLevel.Invalid)
        {
            AllWndInstance.Instance.JudianDetailWnd.RequestOpenJudian((int)PlayerJudianInfo_Extend.GetJudianMajorID(FightingJudian), false);
        }
    }

	public void RefreshView()
	{
		// The bool cast uses Unity's object truth test, so a destroyed component counts as absent.
		if ((bool)this.Comp)
		{
			this.Comp.Refresh();
		}
	}
	
	public override void Show()
	{
		base.Show();
		this.HandleBottomWnd();
		// Unlike RefreshView, Show assumes Comp is set.
		this.Comp.Refresh();
	}

    private void HandleBottomWnd()
    {
        // 1271 is passed through unchanged to the bottom bar. Closing the bar runs
        // _OnCloseCallBack, which sends this window's parent back.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1271,
            new List<VirtualItemID>()
            {
                VirtualItemID.GAME_ITEM_ID_MONEY,
                VirtualItemID.GAME_ITEM_ID_REPUTATION,
                VirtualItemID.GAME_ITEM_ID_JINLI
            });
    }

	public override void Close()
	{
		// Event subscribers are dropped before the bottom bar closes and before base.Close runs.
		this.OnAbandonStronghold = null;
		AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd( this );
		
		base.Close();
	}
	
	public override void PopChild( WndModuleDefine.WNDMODULE type )
	{
		base.PopChild(type);
		// After PopChild for any child other than the bottom bar, the bar is set one above this
		// window's panel depth, so depth 10 gives 11 and the bar draws over this window.
		if (type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
		{
			AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
		}
	}
	
	/**
	 * new 隘口 data
	 */
	public JudianStruct judianStruct { get; private set;}
	public List<StrongholdGerneralProperty> listStrongholdGeneral  { get; private set;}
	public ExtraStrongholdInfo extraStrongholdInfo { get; private set;}
	public StrongholdType CurrentJudianType { get; private set;}
	/// <summary>
	/// Invalid when the player owns no stronghold.
	/// </summary>
	public EJudianLevel MyJudianLevel
	{
		get
		{
			EJudianLevel judianLevel = EJudianLevel.Invalid;
	        if ( this.MyJudianProperty != null)
	        {
				judianLevel = this.MyJudianProperty.Value.GetJudianLevel();
			}
			return judianLevel;
		}
	}
	/// <summary>
	/// Null when the player holds no stronghold, or after an abandon response.
	/// </summary>
	public StrongholdProperty? MyJudianProperty { get; private set;}
	public Dictionary<EJudianLevel, StrongholdGerneralProperty> dictGeneral  { get; private set;}


	/// <summary>
	/// Only the first entry of the player's list is kept. CurrentJudianType is copied from
	/// RequestingJudianType, so the matching RequestJudianInfo must have been called first.
	/// </summary>
	public void SetData (List<StrongholdGerneralProperty> StrongholdGerneralPropertyList, List<StrongholdProperty> MyStrongholdPropertyList, ExtraStrongholdInfo kExtraStrongholdInfo)
	{
		listStrongholdGeneral = StrongholdGerneralPropertyList;
		if (MyStrongholdPropertyList.Count > 0)
		{
        	MyJudianProperty = MyStrongholdPropertyList[0];
		}
		else
		{
			MyJudianProperty = null;
		}
		this.extraStrongholdInfo = kExtraStrongholdInfo;
		
		this.CurrentJudianType = this.RequestingJudianType;
		
		dictGeneral = new Dictionary<EJudianLevel, StrongholdGerneralProperty> ();
        // If two generals report the same level, the later one in the list wins.
        foreach (StrongholdGerneralProperty  judianGeneral in  listStrongholdGeneral)
        {
			EJudianLevel judianLevel = judianGeneral.GetJudianLevel();
            dictGeneral[judianLevel] = judianGeneral;
        }

        // judianStruct is refreshed for the type just adopted.
        this.judianStruct = JudianManager.Instance.GetJudianStruct(CurrentJudianType);
	}

    public void _OnCloseCallBack()
    {
		// Clearing the fighting stronghold and the formation type before going back stops
		// CheckOpenDetailWnd from reopening the detail window on the next Open.
		this.FightingJudian = new StrongholdProperty();
		this.FighingFormationType = FormationType.FORMATION_NONE;
        this.GetParent().Back();
    }
    
    public override void AddReference ()
    {
		Comp = WndRootGameobject.GetComponentInChildren<UIJudianMainComp>();
        this.AddSubPanel(Comp);
    }

	//被复仇信息
    public void OnRevengeInfo(UInt64 uiPlayerID, List<StrongholdProperty> listRevengeProperty)
    {
        // An empty revenge list shows text 10012 as a touch notice instead of opening the detail
        // window.
        if (listRevengeProperty.Count == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(10012).Name);
        }
        else
        {
            // The detail window is pushed only if it is not already open; either way it receives
            // the list with the true flag.
            if (!AllWndInstance.Instance.JudianDetailWnd.IsOpen())
            {
                this.PopChild(WndModuleDefine.WNDMODULE.WND_JUDIAN_DETAIL);
            }
            AllWndInstance.Instance.JudianDetailWnd.SetData(listRevengeProperty, true);
        }
    }
    
	public void OnResponseAbandonStronghold(OfflineStrongHoldProperty Reward)
	{
        // Steps run in order: close the formation window if asked, show any reward, clear the
        // player's own stronghold, notify subscribers, then re-request the last viewed type
        // without opening the main window.
        if (this.ShouldCloseFormation)
        {
            if (AllWndInstance.Instance.FormationWndInstance.IsOpen())
            {
                AllWndInstance.Instance.FormationWndInstance.GetParent().Back();
            }
        }

        List<RewardItems> kRewardItemsList = ConvertStrongholdPrize(Reward);
        if (kRewardItemsList.Count > 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(kRewardItemsList, ViSealedDB<UITextStruct>.Data(20031).Name, UIRewardShowViewComponent.TipType.GotReward, 0);
        }

        this.MyJudianProperty = null;

        if (this.OnAbandonStronghold != null)
        {
            this.OnAbandonStronghold();
        }
        RequestPreviousJudianInfo(false);
	}

	/// <summary>
	/// Private and normal counts are summed into one entry. Item 7 with 3 private and 2 normal
	/// gives one entry of 5, and a zero id or a zero total gives an empty list.
	/// </summary>
	public static List<RewardItems> ConvertStrongholdPrize(OfflineStrongHoldProperty prize)
	{
		List<RewardItems> kRewardItemsList = new List<RewardItems>();
		
		RewardItems kRewardItems;
		
		kRewardItems = new RewardItems();
		int itemCount = prize.PrivateRewardCount + prize.NormalRewardCount;
        int dwItemID = (int)prize.RewardItemID;
		
		if ( dwItemID > 0 && itemCount > 0)
		{
			kRewardItems.ItemID = (uint)dwItemID;
			kRewardItems.ItemCount = (uint)itemCount;
			kRewardItemsList.Add(kRewardItems);
		}
		return kRewardItemsList;
    }

	/// <summary>
	/// Entries with a zero id or count are dropped. Reputation entries are not listed; their count
	/// goes to the battle result window's ShengWangCount, and if several appear the last one wins.
	/// </summary>
	public static BattleResultRewardStruct ConvertToBattleReward(List<RewardItems> kRewardItemsList)
	{
		BattleResultRewardStruct kBattleResultRewardStruct= new BattleResultRewardStruct ();
		kBattleResultRewardStruct.BattleDropPropertyList = new List<BattleDropProperty> ();
		for ( int i = 0; i < kRewardItemsList.Count; i++)
        {
			BattleDropProperty battleDropProperty;
			battleDropProperty = new BattleDropProperty ();
			
			battleDropProperty.ItemType = kRewardItemsList[i].ItemType;
			battleDropProperty.ItemID = kRewardItemsList[i].ItemID;
			battleDropProperty.ItemCount = kRewardItemsList[i].ItemCount;
			if (battleDropProperty.ItemID > 0 && battleDropProperty.ItemCount > 0)
			{
			    if (battleDropProperty.ItemID == (uint)VirtualItemID.GAME_ITEM_ID_REPUTATION)
			    {
                    AllWndInstance.Instance.BattleResultWndWndInstance.ShengWangCount = (int)battleDropProperty.ItemCount;
                }else{
				    kBattleResultRewardStruct.BattleDropPropertyList.Add(battleDropProperty);
                }
			}
		}
		return kBattleResultRewardStruct;
	}

	public static void CreateAwardItem(GameObject parent, uint id, uint count, float scaleX = 0.35f, float scaleY = 0.35f,
        float scaleZ = 0.35f, uint type = 0, bool isShowTip = true, bool isDestroyAll = true)
	{
        // Unity defers Destroy to the end of the frame, so the children can be iterated while they
        // are destroyed, but the old items still exist during this frame.
        if (isDestroyAll)
        {
            foreach (Transform trans in parent.transform)
            {
				UnityEngine.Object.Destroy(trans.gameObject);
            }
        }

        List <RewardItems> itemList= new List<RewardItems>();
		RewardItems itemTmp = new RewardItems ();
        itemTmp.ItemType = (byte) type;
		itemTmp.ItemID = id;
		itemTmp.ItemCount = count;
        itemList.Add(itemTmp);

        // Only the first created item head is activated, centred and scaled; with the default
        // arguments it is shown at 0.35 scale.
        var itemHeads = UICommonItemHeadComponent.createItemList(parent.transform, itemList, isShowTip,false);
        if (itemHeads.Count == 0)
			return;

		var item_parent = itemHeads[0].transform;
		item_parent.gameObject.SetActive(true);
		item_parent.localPosition = Vector3.zero;
		item_parent.localScale = new Vector3(scaleX, scaleY, scaleZ);
	}
	
	public bool TryOpenJudianWnd { get; private set;}
	public StrongholdType RequestingJudianType { get; private set; }
	/// <summary>
	/// The requested type is stored before the request goes out, so SetData can adopt it when the
	/// response arrives.
	/// </summary>
	public void RequestJudianInfo(StrongholdType judianType, bool _TryOpenJudianWnd)
	{
        RequestingJudianType = judianType;
        TryOpenJudianWnd = _TryOpenJudianWnd;
        PlayerCellInvoker.PlayerRequestStrongholdGeneralOfType(Player.LocalPlayer, (uint)RequestingJudianType);
	}

    public void RequestPreviousJudianInfo(bool _TryOpenJudianWnd)
    {
        // Does nothing until a response has set CurrentJudianType.
        if (CurrentJudianType != StrongholdType.STRONG_TYPE_NULL)
        {
            RequestJudianInfo(CurrentJudianType, _TryOpenJudianWnd);
        }
    }

	/// <summary>
	/// Works on the shared window instances rather than on this object, so the response is applied
	/// no matter which instance receives it.
	/// </summary>
	public void OnJudianInfoResponsed(List<StrongholdGerneralProperty> StrongholdGerneralPropertyList, List<StrongholdProperty> MyStrongholdPropertyList, ExtraStrongholdInfo kExtraStrongholdInfo)
	{
        UIJudianMainWnd judianMainWnd = AllWndInstance.Instance.JudianMainWnd;
		UIJudianDetailWnd JudianDetailWnd = AllWndInstance.Instance.JudianDetailWnd;
		
		judianMainWnd.SetData(StrongholdGerneralPropertyList, MyStrongholdPropertyList, kExtraStrongholdInfo);
		// The detail window's state is captured before the main window may switch in. The detail
		// window is refreshed only if it was open before and is still open.
		bool isDetailOpened = JudianDetailWnd.IsOpen();
		if (judianMainWnd.TryOpenJudianWnd)
		{
		    // The main window is switched in through the lobby only when the request asked for it
		    // and the window is not already open.
		    if (!judianMainWnd.IsOpen())
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_JUDIAN_MAIN);
		}
		if (judianMainWnd.IsOpen())
		{
			judianMainWnd.RefreshView();
		}

		if (isDetailOpened)
		{
			if (JudianDetailWnd.IsOpen())
			{
				JudianDetailWnd.RefreshView();
			}
		}
	}

    public void SetFormationDict(Dictionary<int, int> dict)
    {
        this.formationDict = dict;
    }

    public void UpdateFormationDictToServer()
    {
        if (this.formationDict == null)
        {
            return;
        }
        // Keys outside 0 to 2 are ignored, and missing keys leave those elements at their
        // defaults; a null dictionary sends nothing.
        DefenseServantList kDefenseServantList = new DefenseServantList();
        foreach (var kvp in formationDict)
        {
            if (kvp.Key == 0)
            {
                kDefenseServantList.Element0 = (uint) kvp.Value;
            }
            else if (kvp.Key == 1)
            {
                kDefenseServantList.Element1 = (uint) kvp.Value;
            }
            else if (kvp.Key == 2)
            {
                kDefenseServantList.Element2 = (uint) kvp.Value;
            }
        }
        PlayerCellInvoker.PlayerReqSetDefenseTeam(Player.LocalPlayer, FightingJudian.ID, kDefenseServantList);
    }

    public void CheckRefreshWindow(StrongholdType judianType)
    {
        // The offline reward and simple message requests go out on every call; the info refresh
        // happens only when this window is open on the same type.
        JudianManager.Instance.RequestJudianOfflineReward();
        JudianManager.Instance.RequestSimpleMessage();
        if (this.IsOpen() && this.CurrentJudianType == judianType)
        {
            RequestJudianInfo(judianType, false);
        }

    }

    public int GetWelfareProtectTime()
    {
        int leftTime=0;
        // The protect window ends WelfareProtectTime times 100 server-time units after the extra
        // reward start. For example, start 1000, constant 60 and now 3000 give an end of 7000 and
        // (7000 - 3000) / 100 = 40 left. Outside the window the result is 0.
        ulong endTime = extraStrongholdInfo.ExtraRewardStartTime + (ulong) ConstValue.WelfareProtectTime.Value*100;
        bool canShow = ViTimerInstance.ServerTime>= extraStrongholdInfo.ExtraRewardStartTime && ViTimerInstance.ServerTime <  endTime;
        if (canShow)
        {
            leftTime = (int)((endTime - ViTimerInstance.ServerTime) / 100);
        }

        return leftTime;
    }
}
