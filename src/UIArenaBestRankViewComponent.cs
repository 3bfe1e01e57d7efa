/*
 * Shows the result panel after an arena challenge: two rank cards, a reward tip, and a close
 * button that ends the settlement. AddReference caches children, prepares both
 * UIArenaRankComponent cards, then calls SetData. SetData reads the result stored on the arena
 * best-rank window instance, so that window's SetData must run before this panel is built. Closing
 * during settlement either shows a gold reward first or leaves straight to space 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIArenaBestRankViewComponent : BaseWinPanel
{
	private GameObject TipLabel;

	private GameObject _backBtn;

	private UIArenaRankComponent _upRank;

	private UIArenaRankComponent _downRank;

	public UIDelegate.Dele OnHide;

	private ArenaBattleResultProperty arenaBattleResultProperty;

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void AddReference()
	{
		base.AddReference();
		this._backBtn = base.transform.Find("Cover/Close").gameObject;
		this._upRank = base.transform.Find("Board/Info/UpInfo").GetComponent<UIArenaRankComponent>();
		this._upRank.AddReference();
		this._downRank = base.transform.Find("Board/Info/DownInfo").GetComponent<UIArenaRankComponent>();
		this._downRank.AddReference();
		this.TipLabel = base.transform.Find("Board/TipLabel").gameObject;
		this.SetData();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(this._backBtn).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
		this._upRank.AddEventListener();
		this._downRank.AddEventListener();
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		this._upRank.RemoveEventListener();
		this._downRank.RemoveEventListener();
	}

	/// <summary>
	/// Needs at least two extra messages, one per card. With fewer it returns early and leaves both
	/// cards and the tip label as they were.
	/// </summary>
	private void SetData()
	{
		this.arenaBattleResultProperty = AllWndInstance.Instance.ArenaBestRankViewInstance.arenaBattleResultProperty;
		List<ArenaExtraMessge> arenaExtraMessgeList = this.arenaBattleResultProperty.ArenaExtraMessgeList;
		if (arenaExtraMessgeList.Count < 2)
		{
			return;
		}
		// The upper card gets entry 0 as a win and the lower card gets entry 1 as a loss. When Ret
		// is 0, both cards are told that ranks did not change.
		this._upRank.SetData(arenaExtraMessgeList[0], true, this.arenaBattleResultProperty.Ret == 0);
		this._downRank.SetData(arenaExtraMessgeList[1], false, this.arenaBattleResultProperty.Ret == 0);
		// A smaller rank number is better, so the tip shows only when the new rank beats the
		// previous best (e.g. ToRank 30, FromBestRank 50).
		this.TipLabel.SetActive(this.arenaBattleResultProperty.ToRank < this.arenaBattleResultProperty.FromBestRank);
		if (DoubleActivityManger.Instance.hasDoubleRewardActivity())
		{
			// During a double-reward activity, the honour shown is twice
			// ConstValue.ArenaWinRewardHonour; for example, 10 becomes 20.
			this.TipLabel.GetComponent<UILabel>().text = string.Format(ActivityHelper.GetStrFromUITextStruct(1655), ConstValue.ArenaWinRewardHonour.Value * 2);
		}
		else
		{
			this.TipLabel.GetComponent<UILabel>().text = string.Format(ActivityHelper.GetStrFromUITextStruct(1655), ConstValue.ArenaWinRewardHonour.Value);
		}
	}

	/// <summary>
	/// Opens a one-second waiting window, waits half a second, then calls PopChild with
	/// WND_GETARENAREWARD and fills the reward-show window.
	/// </summary>
	private IEnumerator ShowEnumerator(int rewardGold, int ToRank, int FromBestRank)
	{
		UIWaitingResponseWnd.OpenResponseWnd(1f, false, string.Empty);
		yield return new WaitForSeconds(0.5f);
		this._GetController().PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
		List<RewardItems> rewardItems = new List<RewardItems>();
		// The reward list holds one entry, item ID 2 with type 1, whose count is the gold value
		// passed in.
		RewardItems item = default(RewardItems);
		item.ItemID = 2u;
		item.ItemCount = (uint)rewardGold;
		item.ItemType = 1;
		rewardItems.Add(item);
		// The text gets the new rank and the number of places gained; for example, from best 50 to
		// rank 30 gives 30 and 20.
		AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardItems, string.Format(this._GetTextName(1289), ToRank, FromBestRank - ToRank), UIRewardShowViewComponent.TipType.ArenaSuccess, 0);
		yield return null;
	}

	private ArenaExtraMessge _CreateData(int idx)
	{
		return new ArenaExtraMessge
		{
			ArenaRank = idx + 1,
			PlayerLevel = idx + 10,
			RoleName = idx.ToString(),
			TemplateID = (uint)(idx + 1001)
		};
	}

	private void _BackBtnOnClick(GameObject go)
	{
		// Acts only in the challenge-settle state; in any other state it just logs an error and
		// the panel stays open.
		if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE)
		{
			// A reward is shown only when the best rank improved and RewardMoney is positive.
			// Otherwise the panel is destroyed and the player is sent to space 1 at once.
			if (this.arenaBattleResultProperty.ToRank < this.arenaBattleResultProperty.FromBestRank && this.arenaBattleResultProperty.RewardMoney > 0)
			{
				base.StartCoroutine(this.ShowEnumerator(this.arenaBattleResultProperty.RewardMoney, this.arenaBattleResultProperty.ToRank, this.arenaBattleResultProperty.FromBestRank));
			}
			else
			{
				cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ARENABESTRANK);
				PlayerCellInvoker.GotoSpace(Player.LocalPlayer, 1u);
			}
		}
		else
		{
			HayDebug.LogError("非结算模式强行退出");
		}
	}
}
