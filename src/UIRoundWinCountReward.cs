/*
 * Shows one weekly win-count chest as empty, full or opened. The state comes from the player's
 * weekly win count compared with the reward's ID, and from the claimed list. A click opens the
 * reward window and attaches a one-shot listener, which shows the obtained reward once the claim
 * appears and then refreshes the chest.
 */
using UnityEngine;

public class UIRoundWinCountReward : MonoBehaviour
{
	public enum State
	{
		empty,
		full,
		opened,
	}

	public UISprite sprite;
	public string[] spriteNameList;
	public GameObject RewardEffect;
	public UILabel countLabel;

	private WuDaoFightStruct weekReward;
	private State state = State.empty;
	
	ViAsynCallback<ViReceiveDataNode, System.Object> _WudaoWeekWinCallback = new ViAsynCallback<ViReceiveDataNode, System.Object>();
	
	bool HasReceived()
	{
		foreach(var it in Player.LocalPlayer.Property.WudaoWeekWinRewardList.Array)
		{
			int id = (int)it.Key;
			int claimValue = (int)it.Value.Property.Value;

			if(id == weekReward.ID)
			{
				return claimValue > 0;
			}
		}
		return false;
	}

	//获奖条件
	bool HasAchived()
	{
		// The reward's ID serves as the required number of weekly wins.
		return (int)Player.LocalPlayer.Property.WudaoWeekWinCount >= weekReward.ID;
	}

	public void SetData(int idx, WuDaoFightStruct _weekReward)
	{
		if (spriteNameList.Length <= 0)
			return;

		weekReward = _weekReward;
		countLabel.text = weekReward.ID.ToString();

		// An out-of-range index is clamped: with 3 sprites, idx 7 uses sprite 2.
		idx = Mathf.Clamp(idx, 0, spriteNameList.Length - 1);
		sprite.spriteName = spriteNameList[idx];

		CheckState();
	}

	void CheckState()
	{
		state = State.empty;
		if (HasAchived())
		{
			state = HasReceived() ? State.opened : State.full;
		}

		// The glow effect shows only while the reward is earned but not yet claimed.
		RewardEffect.SetActive(state == State.full);
	}

	void OnDisable()
	{
		_WudaoWeekWinCallback.End();
	}

	public void OnClicked()
	{
		AllWndInstance.Instance.WuDaoHuiWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_WUDAO_REWARD);

		Player.LocalPlayer.Property.WudaoWeekWinRewardList.CallbackList.Attach(_WudaoWeekWinCallback, _WudaoWeekWinUpdated);
	}
	
	void _WudaoWeekWinUpdated(uint eventID, ViReceiveDataNode node, System.Object oldValue)
	{
		// Ends the callback first, so it fires at most once per click.
		_WudaoWeekWinCallback.End();
		if(!HasReceived()) return;
		
		ViForeignKey32<RewardStruct> st = weekReward.WeekWinReward;

		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
		AllWndInstance.Instance.RewardShowViewWndInstance.SetData(st, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
		CheckState();
	}
}
