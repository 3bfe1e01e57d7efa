/*
 * Drives the hang screen. It reads the current and next floors from HangStruct rows, shows rewards
 * scaled from their JinBi/YuanBao/XianYu values, shows fight statistics, and shows a count of
 * pending random events. Two timers run it. _tipTimerNode repeatedly asks the server for the next
 * fight list until the receive interval since HangLastReceiveTime has passed. _tipTimerNode1 plays
 * back one entry of HangRewardItem.HangFightResultList per tick. Each entry starts a coroutine
 * that drains the boss HP slider and updates the counters. SetData must arrive before the gain and
 * statistics labels can be filled. RemoveEventListener stops both timers, the event-list callback
 * and all coroutines.
 */
using System;
using UnityEngine;
using System.Collections;

public class GuaJiViewComponent : BaseWinPanel
{
	private GameObject _backBtn;
	private GameObject _ruleExplainBtn;
	private GameObject _eventBtn;
	private GameObject _fightBtn;
	private GameObject _hpObject;
	/// <summary>
	/// Row for the floor after the current one, used for the "next floor" labels and as the fight
	/// target.
	/// </summary>
	private HangStruct _nextHangStruct;
	/// <summary>
	/// 下一层UI
	/// </summary>
	private UISprite _bossIconSprite;
	private UILabel _bossLevelLabel;
	private UILabel _needLevelLabel;
	private UILabel _needPowerLabel;
	private UILabel _nextYinBiNumLabeByHourl;
	private UILabel _nextYuanBaoLabelByHour;
	private UILabel _nextXianYuLabelByHour;

	/// <summary>
	/// 当前层UI
	/// </summary>
	private HangStruct _hangStruct;
	private UILabel _successNumLabel;
	private UILabel _failNumLabel;
	private UILabel _sucessRateLabel;
	private UILabel _yinbiLabel;
	private UILabel _yuanbaoLabel;
	private UILabel _xianyuLabel;

	private UILabel _yinbiLabelByHour;
	private UILabel _yuanbaoLabelByHour;
	private UILabel _xianyuLabelByHour;

	private UISlider _boosSlider;

	private UILabel _guaJiEventNumLabel;
	private GuaJiEventViewComponent _guaJiEventViewCompoment;

	/// <summary>
	/// Attached to HangRandomEventList so the event button count tracks list changes.
	/// </summary>
	ViAsynCallback<ViReceiveDataNode, object> _guaJiEventUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	/// <summary>
	/// 定时器
	/// </summary>
	ViTimeNode1 _tipTimerNode = new ViTimeNode1();

	/// <summary>
	/// Fight playback timer, re-armed each tick until every fight result has been played.
	/// </summary>
	ViTimeNode1 _tipTimerNode1 = new ViTimeNode1();

	/// <summary>
	/// Index of the next entry in HangFightResultList to play back.
	/// </summary>
	private int _playTime = 0;
	private HangRewardItem _hangRewardItem;

	/// <summary>
	/// Wins and losses played back since the last SetData. They are added on top of the totals
	/// stored in _hangRewardItem.
	/// </summary>
	private int successTimes = 0;
	private int failTimes = 0;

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
		_backBtn = transform.Find("Buttons/BackBtn").gameObject;
		_ruleExplainBtn = transform.Find("Buttons/RuleExplainBtn").gameObject;
		_eventBtn = transform.Find("Buttons/EventBtn").gameObject;
		_guaJiEventNumLabel = _eventBtn.transform.Find("Num").GetComponent<UILabel>();
		Transform _topRight = transform.Find("TopRight");
		_SetAnchorBase(_topRight.gameObject, UIAnchor.Side.TopRight);
		_fightBtn = _topRight.Find("NextFloor/FightBtn").gameObject;
		_bossIconSprite = _topRight.Find("NextFloor/BossIcon").GetComponent<UISprite>();
		_bossLevelLabel = _topRight.Find("NextFloor/BossLevel").GetComponent<UILabel>();
		_needLevelLabel = _topRight.Find("NextFloor/Level").GetComponent<UILabel>();
		_needPowerLabel = _topRight.Find("NextFloor/Power").GetComponent<UILabel>();
		_nextYinBiNumLabeByHourl = _topRight.Find("NextFloor/YinBi").GetComponent<UILabel>();
		_nextYuanBaoLabelByHour = _topRight.Find("NextFloor/YuanBao").GetComponent<UILabel>();
		_nextXianYuLabelByHour = _topRight.Find("NextFloor/XianYu").GetComponent<UILabel>();

		Transform _bottomRight = transform.Find("BottomRight");
		_SetAnchorBase(_bottomRight.gameObject, UIAnchor.Side.BottomRight);
		_successNumLabel = _bottomRight.Find("FightInfo/SuccessNum").GetComponent<UILabel>();
		_failNumLabel = _bottomRight.Find("FightInfo/FailNum").GetComponent<UILabel>();
		_sucessRateLabel = _bottomRight.Find("FightInfo/SuccessRate").GetComponent<UILabel>();
		_yinbiLabel = _bottomRight.Find("GainInfo/YinBiNum").GetComponent<UILabel>();
		_yuanbaoLabel = _bottomRight.Find("GainInfo/YuanBaoNum").GetComponent<UILabel>();
		_xianyuLabel = _bottomRight.Find("GainInfo/XianYuNum").GetComponent<UILabel>();
		_yinbiLabelByHour = _bottomRight.Find("RewardInfo/YinBiNum").GetComponent<UILabel>();
		_yuanbaoLabelByHour = _bottomRight.Find("RewardInfo/YuanBaoNum").GetComponent<UILabel>();
		_xianyuLabelByHour = _bottomRight.Find("RewardInfo/XianYuNum").GetComponent<UILabel>();

		_boosSlider = transform.Find("Center/Hp/Slider").GetComponent<UISlider>();
		_hpObject = transform.Find("Center").gameObject;
		_guaJiEventViewCompoment = transform.Find("GuanJiEventView").GetComponent<GuaJiEventViewComponent>();
		// _Bind writes to the labels found above, so it must run after every lookup.
		_Bind();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
		UIEventListener.Get(_ruleExplainBtn).onClick = _RuleExplainBtnOnClick;
		UIEventListener.Get(_eventBtn).onClick = _EventBtnOnClick;
		UIEventListener.Get(_fightBtn).onClick = _FightBtnOnClick;

		Player.LocalPlayer.Property.HangRandomEventList.CallbackList.Attach(_guaJiEventUpdateCallBack, _GuaJiEventUpdateCallBack);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		_tipTimerNode.Detach();
		_tipTimerNode1.Detach();
		_guaJiEventUpdateCallBack.End();
		StopAllCoroutines();
	}

	private void _Bind()
	{
		_hangStruct = ViSealedDB<HangStruct>.Data((int)Player.LocalPlayer.Property.CurrentHangID);
        // A FightSpace of 0 hides the HP area and starts no fight-list polling.
        if (_hangStruct.FightSpace == 0)
        {
			_hpObject.SetActive(false);
        }
        else
        {
			_hpObject.SetActive(true);
			_boosSlider.value = 1;

			// Starts the polling timer, then asks for the first fight list right away instead of
			// waiting for the first tick.
			_RefleshCDTimes();
			PlayerCellInvoker.PlayerRequestNextShowFightList(Player.LocalPlayer);
		}
		_nextHangStruct = ViSealedDB<HangStruct>.Data((int)_hangStruct.NextHangID);
		_SetGuaJiEventNum();
		_SetNextGuaJiInfo(_nextHangStruct);
		_SetRewardInfoBtHour(_hangStruct);
	}
	private void _SetGuaJiEventNum()
    {
        // The button shows only when events are pending; its label is the pending count.
        if (Player.LocalPlayer.Property.HangRandomEventList.Count>0)
        {
			_eventBtn.SetActive(true);
			_guaJiEventNumLabel.text = Player.LocalPlayer.Property.HangRandomEventList.Count.ToString();
        }
        else
        {
			_eventBtn.SetActive(false);
        }
	}
	/// <summary>
	/// 设置下一层上UI的一些显示
	/// </summary>
	/// <param name="hangStruct"></param>
	private void _SetNextGuaJiInfo(HangStruct hangStruct)
	{
		// Each value is scaled by 0.36 and floored, e.g. JinBi 1000 shows "360" and JinBi 7 shows
		// "2".
		float timeRatio = 0.36f;
		_nextYinBiNumLabeByHourl.text = Mathf.FloorToInt(hangStruct.JinBi * timeRatio).ToString();
		_nextYuanBaoLabelByHour.text = Mathf.FloorToInt(hangStruct.YuanBao * timeRatio).ToString();
		_nextXianYuLabelByHour.text = Mathf.FloorToInt(hangStruct.XianYu * timeRatio).ToString();

		_needLevelLabel.text = hangStruct.LevelLimit.ToString();
		_needPowerLabel.text = hangStruct.FightPower.ToString();
		// The boss level comes from the row referenced by the floor's BossIcon field.
		_bossLevelLabel.text = string.Format("Lv.{0}", hangStruct.BossIcon.Data.Level.ToString());
	}
	private void _SetRewardInfoBtHour(HangStruct hangStruct)
    {
		// Same 0.36 scaling as the next-floor labels, applied to the current floor.
		float timeRatio = 0.36f;
		_yinbiLabelByHour.text = Mathf.FloorToInt(hangStruct.JinBi * timeRatio).ToString();
		_yuanbaoLabelByHour.text = Mathf.FloorToInt(hangStruct.YuanBao * timeRatio).ToString();
		_xianyuLabelByHour.text = Mathf.FloorToInt(hangStruct.XianYu * timeRatio).ToString();
	}

	/// <summary>
	/// Needs _hangRewardItem, so it only works after SetData.
	/// </summary>
	private void _SetGainInfo(int successTimes)
	{
		// Adds the stored totals to 0.001 of the current floor's value per win. E.g. stored JinBi
		// 500, floor JinBi 2000 and 3 wins show 500 + floor(6) = "506".
		float timeRatio = 0.001f;
		_yinbiLabel.text = (_hangRewardItem.JinBi + Mathf.FloorToInt(_hangStruct.JinBi * successTimes * timeRatio)).ToString();
		_yuanbaoLabel.text = (_hangRewardItem.YuanBao + Mathf.FloorToInt(_hangStruct.YuanBao * successTimes * timeRatio)).ToString();
		_xianyuLabel.text = (_hangRewardItem.XianYu + Mathf.FloorToInt(_hangStruct.XianYu * successTimes * timeRatio)).ToString();
	}

	private void _SetSuccessInfo(int successTimes, int failTimes)
	{
		_successNumLabel.text = (_hangRewardItem.WinCount + successTimes).ToString();
		_failNumLabel.text = (_hangRewardItem.FailCount + failTimes).ToString();

		// Rate over stored plus played results, e.g. 7 wins and 3 losses stored, plus 2 wins
		// played back, gives floor(900 / 12) = "75%".
		_sucessRateLabel.text = Mathf.FloorToInt((_hangRewardItem.WinCount + successTimes) * 100.0f / (_hangRewardItem.WinCount + _hangRewardItem.FailCount + successTimes + failTimes)) + "%";
	}

	/// <summary>
	/// 处理点击事件
	/// </summary>
	/// <param name="go"></param>
	private void _EventBtnOnClick(GameObject go)
    {
        if (Player.LocalPlayer.Property.HangRandomEventList.Count>0)
        {
			_guaJiEventViewCompoment.gameObject.SetActive(true);
			_guaJiEventViewCompoment._SetData();
        }
        else
        {
			// With no events, activates the resident notice window and shows UI text 100090
			// instead.
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(100090).Name);
		}
	}

	/// <summary>
	/// 打开规则资料
	/// </summary>
	/// <param name="go"></param>
	private void _RuleExplainBtnOnClick(GameObject go)
	{
		_GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
		// Opens the rule view as a child window, then fills it with the three rule text IDs.
		AllWndInstance.Instance.RuleViewWndInstance.SetData(801, 802, 808);
	}

	/// <summary>
	/// 返回按钮
	/// </summary>
	/// <param name="go"></param>
	private void _BackBtnOnClick(GameObject go)
	{
		// Sets the settle mode before the window is deactivated and the player is sent to space 1.
		cGameChiefDispatcher.mSellteMode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_GUAJI;
		cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GUAJIVIEW);
		PlayerCellInvoker.GotoSpace(Player.LocalPlayer, 1);
	}

	/// <summary>
	/// 战斗按钮，点击开始战斗
	/// </summary>
	/// <param name="go"></param>
	private void _FightBtnOnClick(GameObject go)
	{
        // -1 here marks the current floor as the last one, so there is nothing more to
        // challenge.
        if (_hangStruct.NextHangID ==-1)
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(810).Name);
			return;
		}
        // The player's level is checked against the next floor's LevelLimit, not the current
        // one's.
        if (Player.LocalPlayer.Property.Level < ViSealedDB<HangStruct>.Data((int)_hangStruct.NextHangID).LevelLimit)
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(355).Name);
			return;
		}
		// Switches the main state first, then sets up the formation with the next floor's fight
		// space, then shows the formation window.
		cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE);
		AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_LEVEL_GUAJI, _nextHangStruct.FightSpace);
		_GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
	}

	/// <summary>
	/// Runs 11 steps 0.9 s apart, each lowering the slider by 0.1. The 1.1 total drains the slider
	/// fully. After roughly 9.9 s it reports the boss death and refills the bar.
	/// </summary>
	private System.Collections.IEnumerator FightWin()
    {
		int count = 0;
        while (true)
        {
            if (count > 10)
            {
				LevelMainLogicModule.GuaJiBossDeath();
				_boosSlider.value = 1;
				break;
            }
            else
            {
				yield return new WaitForSeconds(0.9f);
				_boosSlider.value -= 0.1f;
				count++;
			}
		}
    }

	/// <summary>
	/// Same 11 steps at 0.09 each, which lowers the slider by 0.99 from full. It refills the bar
	/// without reporting a death.
	/// </summary>
	private System.Collections.IEnumerator FightFail()
	{
		int count = 0;
		while (true)
		{
			if (count > 10)
			{
				_boosSlider.value = 1;
				break;
			}
			else
			{
				yield return new WaitForSeconds(0.9f);
				_boosSlider.value -= 0.09f;
				count++;
			}
		}
	}

	/// <summary>
	/// 挂机成功后继续计时
	/// </summary>
	/// <param name="HangId"></param>
	public void StarGuaJi(uint HangId)
    {
		// Restarts the server fight-list polling timer.
		_RefleshCDTimes();
    }

	/// <summary>
	/// 战斗界面设置数据
	/// </summary>
	/// <param name="item"></param>
	public void SetData(HangRewardItem item)
	{
		_hangRewardItem = item;

		// Clears the played-back counters so the new item's stored totals are shown without
		// leftovers.
		successTimes = 0;
		failTimes = 0;
		_playTime = 0;
		_SetGainInfo(successTimes);
		// The timer is armed before the first playback, so the first result plays immediately and
		// each later one plays on a tick.
		_RefleshCDTimes1();
		_StarFight();
	}

	private void _StarFight()
	{
		// Once every result has been played, the playback timer is detached and the chain stops.
		if (_playTime >= _hangRewardItem.HangFightResultList.Count)
		{
			_tipTimerNode1.Detach();
			return;
		}

		// Only a value of 1 counts as a win; any other value is played back as a loss.
		if (_hangRewardItem.HangFightResultList[_playTime].Value == 1)
		{
			successTimes++;
			StartCoroutine(FightWin());
			_SetGainInfo(successTimes);
		}
		else
		{
			StartCoroutine(FightFail());
			failTimes++;
		}
		_SetSuccessInfo(successTimes, failTimes);

		_playTime++;
	}

	/// <summary>
	/// 刷新Boss时间
	/// </summary>
	private void _RefleshCDTimes()
	{
		// Single-shot arm with interval 100; OnStartTime re-arms it while polling should continue.
		ViTimerInstance.SetTime(_tipTimerNode, 100, OnStartTime);
	}

	private void OnStartTime(ViTimeNodeInterface node)
	{
		// Unix epoch converted to local time, so the difference below counts seconds since the
		// epoch using local clocks on both sides.
		System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));    //需要该领域的静态方法TimeZone.CurrentTimeZone。然后是要使用ToLocalTime方法
		long value = (long)(DateTime.Now - startTime).TotalSeconds;   //特定时间与时间戳相差的秒数
		// Polling stops once now reaches the last receive time plus the maximum interval. E.g.
		// interval 10 adds 600, HangLastReceiveTime 100000 counts as 1000, and polling stops from
		// value 1600 on.
		if (ConstValue.MaxHangReveiveInterval.Value * 60 + Player.LocalPlayer.Property.HangLastReceiveTime / 100 <= value)
		{
			_tipTimerNode.Detach();
			return;
		}
		else
		{
			// Re-arms first, then sends the request, so one timer chain keeps running.
			_RefleshCDTimes();
			PlayerCellInvoker.PlayerRequestNextShowFightList(Player.LocalPlayer);
		}
	}

	private void OnStartTime1(ViTimeNodeInterface node)
    {
		// Re-arms before playing the next result. _StarFight detaches the timer when the list is
		// exhausted.
		_RefleshCDTimes1();
		_StarFight();
	}

	/// <summary>
	/// 刷新战斗时间
	/// </summary>
	private void _RefleshCDTimes1()
	{
		ViTimerInstance.SetTime(_tipTimerNode1, 10, OnStartTime1);
	}

	private void _GuaJiEventUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		_SetGuaJiEventNum();
	}
}
