/*
 * Controls the draw-card window. AddReference finds the UIDrawCardNewComponent on the Anchors
 * child, or adds one there, and registers it as a sub-panel. SetData, Back and the bottom bar's
 * close callback pass on to that component. Open and Show both open the shared bottom bar with the
 * money, gold and friend currencies and text 1235, and set its depth 5 above this window's panel.
 * Close closes the bar and clears the fight-power watch. Two helpers report whether a drop type's
 * feature is unlocked and whether any hot drop counter has reached its maximum.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDrawCardWnd : ViewController
{
	private UIDrawCardNewComponent _hudComp;

	public UIDrawCardWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName, -1)
    {
    }
    
	public UIDrawCardNewComponent HudComp
	{
		get {
		    return _hudComp;
		}
	}
	
	public override void OpenChild(WndModuleDefine.WNDMODULE type)
	{
		base.OpenChild(type);
	}

    public override void Close()
    {
		AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
		AllWndInstance.Instance.FightPowerUpWnd.ClearWatchProperty();
		base.Close();
    }

    public override void Open()
    {
        base.Open();
		
		List<VirtualItemID> parentItemIDList = new List<VirtualItemID>();
		
		parentItemIDList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
    	parentItemIDList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
    	parentItemIDList.Add(VirtualItemID.GAME_ITEM_ID_FRIEND);
    	
    	// Closing from the bottom bar calls _OnCloseCallBack, which runs the component's
    	// back-button handler.
    	AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1235, parentItemIDList);
		// The depth of 5 above the window's root panel keeps the bar drawn over this window.
		AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 5);
    }
	
	public override void Show ()
	{
		// The bar setup is repeated here as well as in Open, so it happens through either path.
		List<VirtualItemID> parentItemIDList = new List<VirtualItemID>();
		
		parentItemIDList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
		parentItemIDList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
		parentItemIDList.Add(VirtualItemID.GAME_ITEM_ID_FRIEND);

	  	AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1235, parentItemIDList);
		AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 5);
		base.Show ();
	}
	
	public override void PopChild(WndModuleDefine.WNDMODULE type)
	{
		base.PopChild(type);
	}
	
	public override void CloseChild()
	{
		base.CloseChild();
	}
	
	public override void Back()
	{
		// Child is read before base.Back, so the check refers to the child that was showing when
		// Back was called. When that child was the reward window, the component is told it closed.
		WndModuleDefine.WNDMODULE currentWnd = Child;
		base.Back();
		if (currentWnd == WndModuleDefine.WNDMODULE.WND_DrawCard_Reward)
		{
			_hudComp.OnDrawCardRewardClose();
		}
	}
	
	public void _OnCloseCallBack()
	{
		_hudComp._BackBtnOnClick(null);
	}
	
	public override void AddReference()
	{
		base.AddReference();
		_hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIDrawCardNewComponent>();
		if (_hudComp == null)
		{
			_hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIDrawCardNewComponent>();
		}
		
		AddSubPanel(_hudComp);
	}
	
	/// <summary>
	/// This call is ignored until AddReference has set _hudComp.
	/// </summary>
	public void SetData(DrawCardType type)
	{
		if (_hudComp != null)
		{
			_hudComp.SelectData(type);
		}
	}
	
	public enum DrawCardType
	{
		DrawCardType_NONE = 0,
		DrawCardType_FRIEND = 1,
		DrawCardType_SERVANT = 2,
		DrawCardType_EQUIP = 3,
		DrawCardType_MENTAL = 4
	}
	
	public override void OnReconnectHandle()
	{
		
	}


	//卡牌是否开启
	public bool IsCardOpen(int dropType)
	{
		bool isOpen = false;
		// An unrecognised drop type keeps LIMIT_TYPE_NULL and is still passed to
		// checkFunctionIsOpen; ROLE maps to the MENTAL limit.
		LevelLimitType levelLimitType = LevelLimitType.LIMIT_TYPE_NULL;
		if (dropType == (int)DrawCardDAL.DropType.DropType_FRIEND)
		{
			levelLimitType = LevelLimitType.LIMIT_TYPE_DROP_FRIEND;
		}
		else if (dropType == (int)DrawCardDAL.DropType.DropType_HERO)
		{
			levelLimitType = LevelLimitType.LIMIT_TYPE_DROP_HERO;
		}
		else if (dropType == (int)DrawCardDAL.DropType.DropType_EQUIP)
		{
			levelLimitType = LevelLimitType.LIMIT_TYPE_DROP_EQUIP;
		}
		else if (dropType == (int)DrawCardDAL.DropType.DropType_ROLE)
		{
			levelLimitType = LevelLimitType.LIMIT_TYPE_DROP_MENTAL;
		}

		
		isOpen = AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(levelLimitType, false);
		return isOpen;
	}

	//是否有热门物品消费尽
	public bool IsHotCardEnable()
	{
		// Returns true at the first drop entry whose lottery has a positive HotAccumateMax and
		// whose count has reached it. Entries with a maximum of 0 or less never match, and an
		// empty list gives false.
		foreach(var it in Player.LocalPlayer.Property.DropItemPropertyList.Array)
		{
			DropItemProperty drop = (DropItemProperty)it.Value.Property;
			LotteryStruct lottery = ViSealedDB<LotteryStruct>.Data(drop.DropTypeID);
			if (lottery.HotAccumateMax > 0 && drop.HotAccumulateCount >= lottery.HotAccumateMax)
			{
				return true;
			}
		}

		return false;
	}
}
