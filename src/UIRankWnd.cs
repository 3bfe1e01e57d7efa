/*
 * Controls the ranking window. Open and Show register the window with the main bottom bar, and
 * Close unregisters it. The bottom bar's close callback is routed to the panel component's
 * back-button handler. AddReference must run before SetData or the close callback, because it
 * finds or attaches the UIRankWndComponent that both of them use. The class also supplies ranking
 * titles, finds the local player's strongest servant, and switches to the servant view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRankWnd : ViewController
{
	/// <summary>
	/// Values with no case in GameRankTypeName, such as turntable, wulin, VIP recharge and faction
	/// score, get an empty title from it.
	/// </summary>
	public enum GameRankTypeEnum
	{
		GAME_RANK_TYPE_ARENA,
		GAME_RANK_TYPE_LEVEL,
		GAME_RANK_TYPE_SPACE,
		GAME_RANK_TYPE_TEAM_FIGHTPOWER,
		GAME_RANK_TYPE_SERVANT_FIGHTPOWER,
		GAME_RANK_TYPE_CRAFT,
		GAME_RANK_TYPE_POPULAR,
		GAME_RANK_TYPE_ROUND,
		GAME_RANK_TYPE_WUDAOHUI,
		GAME_RANK_TYPE_TURNTABLE,
		RANK_TYPE_WULIN_DETAIL,
		RANK_TYPE_WULIN_TOTAL_SCORE,
		GAME_RANK_TYPE_WS_EXPLOIT,
		GAME_RANK_TYPE_WS_ONCE_HARM,
		GAME_RANK_TYPE_WS_EXPLOIT_REWARD,
		GAME_RANK_TYPE_WS_ONCE_REWARD,
		GAME_RANK_TYPE_VIP_RECHARGE,
		GAME_RANK_TYPE_FACTION_COPY_TOTAL
	}

	private UIRankWndComponent _comp;

	public UIRankWndComponent Comp => _comp;

	public UIRankWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName, -1)
	{
	}

	public override void Open()
	{
		AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1234);
		base.Open();
	}

	public override void Show()
	{
		// Show repeats the registration done in Open, so re-showing a hidden window puts it back
		// on the bottom bar.
		AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1234);
		base.Show();
	}

	public override void Close()
	{
		// The window is removed from the bottom bar before the base close runs.
		AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
		base.Close();
	}

	public override void AddReference()
	{
		// Throws if the root has no "Anchors" child. A component is attached when the prefab lacks
		// one, so _comp is non-null afterwards.
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRankWndComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRankWndComponent>();
		}
		AddSubPanel(_comp);
	}

	public void SetData(GameRankTypeEnum rankType, int _type = 0)
	{
		// Calls made before AddReference are silently ignored.
		if (_comp != null)
		{
			_comp.SetData(rankType, _type);
		}
	}

	public void _OnCloseCallBack()
	{
		// Passes a null sender to the back-button handler. This requires AddReference to have run
		// first.
		_comp._BackBtnOnClick(null);
	}

	public string GameRankTypeName(GameRankTypeEnum viewType)
	{
		string result = string.Empty;
		switch (viewType)
		{
		case GameRankTypeEnum.GAME_RANK_TYPE_ARENA:
			result = ViSealedDB<UITextStruct>.Data(1325).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_LEVEL:
			result = ViSealedDB<UITextStruct>.Data(1326).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_SPACE:
			result = ViSealedDB<UITextStruct>.Data(1327).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_TEAM_FIGHTPOWER:
			result = ViSealedDB<UITextStruct>.Data(1328).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_SERVANT_FIGHTPOWER:
			result = ViSealedDB<UITextStruct>.Data(1329).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_CRAFT:
			result = ViSealedDB<UITextStruct>.Data(1324).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_POPULAR:
			result = ViSealedDB<UITextStruct>.Data(1336).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_WUDAOHUI:
			result = ViSealedDB<UITextStruct>.Data(1338).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_ROUND:
			result = ViSealedDB<UITextStruct>.Data(1345).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_WS_ONCE_HARM:
			result = ViSealedDB<UITextStruct>.Data(3021).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_WS_EXPLOIT:
			result = ViSealedDB<UITextStruct>.Data(3022).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_WS_EXPLOIT_REWARD:
			result = ViSealedDB<UITextStruct>.GetData(104490).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_WS_ONCE_REWARD:
			result = ViSealedDB<UITextStruct>.GetData(104500).Name;
			break;
		case GameRankTypeEnum.GAME_RANK_TYPE_FACTION_COPY_TOTAL:
			result = ViSealedDB<UITextStruct>.GetData(51500).Name;
			break;
		}
		return result;
	}

	/// <summary>
	/// Returns the servant with the highest FightPower.Value. The comparison is strict, so on a tie
	/// the earlier entry wins, and an empty list returns null.
	/// </summary>
	public ReceiveDataServantInPlayerProperty TopFightFowerServant()
	{
		ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty = null;
		foreach (ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> item in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
		{
			if (receiveDataServantInPlayerProperty == null)
			{
				receiveDataServantInPlayerProperty = item.Property;
			}
			else if (item.Property.FightPower.Value > receiveDataServantInPlayerProperty.FightPower.Value)
			{
				receiveDataServantInPlayerProperty = item.Property;
			}
		}
		return receiveDataServantInPlayerProperty;
	}

	public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList)
	{
		// The view switches to the servant window before that window receives the hero list.
		SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
		AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList);
	}
}
