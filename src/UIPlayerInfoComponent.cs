/*
 * Fills the local player's info panel from Player.LocalPlayer.Property and keeps it current. Show
 * writes every label once, then attaches the name, gold, yuanbao and tili handlers to the callback
 * lists of those properties. Hide ends those attachments again. Update counts down whole seconds
 * for tili recovery and redraws the countdown labels from m_tiliRestoreTimer, m_curTili and
 * m_maxTili, which UpdateTili caches. The four buttons open the rename component, a logout
 * confirmation, the settings window, or close the panel.
 */
using UnityEngine;
using System.Collections;

public class UIPlayerInfoComponent : MonoBehaviour
{
	[SerializeField] private UITexture				m_iconSprite;
	[SerializeField] private UILabel				m_playerNameLabel;
	[SerializeField] private UILabel				m_levelLabel;
	[SerializeField] private UIProgressBar			m_expProgress;
	[SerializeField] private UILabel				m_expLabel;
	[SerializeField] private UILabel				m_heroNumLabel;
	[SerializeField] private UILabel				m_heroMaxLevelLabel;
	[SerializeField] private UILabel				m_sociatyLabel;
	[SerializeField] private UIPlayerInfoAssetTemplate	m_jinbi;
	[SerializeField] private UIPlayerInfoAssetTemplate	m_yuanbao;
	[SerializeField] private UIPlayerInfoAssetTemplate	m_tili;
	[SerializeField] private UIPlayerInfoAssetTemplate	m_gouyu;
	[SerializeField] private UILabel				m_remainingTimeLabel;
	[SerializeField] private UILabel				m_totalRemainingTimeLabel;
	[SerializeField] private UIPlayerInfoButton		m_changeNameButton;
	[SerializeField] private UIPlayerInfoButton		m_exitGameButton;
	[SerializeField] private UIPlayerInfoButton		m_systemSettingButton;
	[SerializeField] private UIPlayerInfoButton		m_closeButton;
	[SerializeField] private UIChangeNameComponent	m_changeNameComponent;
	[SerializeField] private UIPanel				m_panel;
    
    /// <summary>
    /// One callback object per watched property. Show attaches each one to the matching property's
    /// CallbackList, and removeAttach calls End on all four.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _playerNameUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object> ();
    private ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack       = new ViAsynCallback<ViReceiveDataNode, object> ();
    private ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack    = new ViAsynCallback<ViReceiveDataNode, object> ();
    private ViAsynCallback<ViReceiveDataNode, object> _actionPointUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object> ();

    private ViAsynCallback<ViReceiveDataNode, object> _tiliRestoreUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object> ();

	/// <summary>
	/// Seconds left until the next tili point, counted down by Update. UpdateTiliInfo clamps it at
	/// 0.
	/// </summary>
	private int					m_tiliRestoreTimer;
	/// <summary>
	/// Accumulates unscaled frame time so that the countdown ticks once per real second, even while
	/// Time.timeScale is changed.
	/// </summary>
	private float				m_secondTimer;
	/// <summary>
	/// Current and maximum tili, cached by UpdateTili so that UpdateTiliInfo can run every second
	/// without rereading the property or the level table.
	/// </summary>
	private int					m_curTili;
	private int					m_maxTili;
	private ulong				m_nextTimeStamp;

	public void Show()
	{
        	// The handlers are called directly with eventID 0. UpdatePlayerName reads that as "not
        	// a change event", so the first fill shows no rename notice.
        	gameObject.SetActive(true);
		UpdatePlayerIcon();
        UpdatePlayerName(0, null, null); 
		UpdateLevel();
		UpdateEXP();
		UpdateHeroNum();
		UpdateHeroMaxLevel();
		UpdateSociaty();
		UpdateJinbi(0, null, null);
		UpdateYuanbao(0, null, null);
		UpdateTili(0, null, null);
		UpdateGouyu();
		UpdateTiliInfo();
        	// The four callback objects are ended before they are attached again, so each Show
        	// re-attaches the same objects rather than adding new ones.
        	removeAttach();
        	Player.LocalPlayer.Property.RoleName.CallbackList.Attach(_playerNameUpdateCallback, UpdatePlayerName);
        	Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_coinUpdateCallBack, UpdateJinbi);
        	Player.LocalPlayer.Property.YuanBao.CallbackList.Attach(_yuanBaoUpdateCallBack, UpdateYuanbao);
        	Player.LocalPlayer.Property.Tili.CallbackList.Attach(_actionPointUpdateCallBack, UpdateTili);
        
        	// Button callbacks are reassigned on every Show. Whether this replaces or adds
        	// handlers depends on UIPlayerInfoButton.SetCallback.
        	m_changeNameButton.SetCallback (OnClickChangeName);
        	m_exitGameButton.SetCallback (OnClickExitGame);
        	m_systemSettingButton.SetCallback (OnClickSystemSetting);  
        	m_closeButton.SetCallback (OnClickClose);
    	}

	public void Hide()
	{
		// Deactivating the object also stops Update. The tili countdown then resumes from its
		// stored value on the next Show, which recomputes it through UpdateTili.
		gameObject.SetActive(false);
        	removeAttach();
	}

    	/// <summary>
    	/// Ends the four property callbacks that Show attaches. Hide and Show both call this.
    	/// </summary>
    	void removeAttach() {
        	_playerNameUpdateCallback.End();
        	_coinUpdateCallBack.End();
        	_yuanBaoUpdateCallBack.End();
        	_actionPointUpdateCallBack.End();
    	}
    
	void Update()
	{
		m_secondTimer += Time.unscaledDeltaTime;
        
		if(m_secondTimer >= 1)
		{
			m_secondTimer--;
			m_tiliRestoreTimer--;
		
			// When the countdown runs out, tili is reread. That refreshes m_curTili and recomputes
			// the timer from the server's next recovery time, rather than counting into negatives.
			if(m_tiliRestoreTimer <= 0)
			{
				UpdateTili(0, null, null);
			}

			UpdateTiliInfo();
		}
	}
    
	// 刷新头像
	void UpdatePlayerIcon()
	{
		// Fallback portrait id, used while FollowServantId is 0 or less.
		int heroID = 1001;

		if(Player.LocalPlayer.Property.FollowServantId.Value > 0)
		{
			heroID = (int)Player.LocalPlayer.Property.FollowServantId.Value;
		}

		m_iconSprite.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(heroID,"UINPCFANG_");
	}

	void UpdatePlayerName(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// The player ID packs a 16-bit server number above bit 40 and a 40-bit player number below
		// it. The player number is zero-padded to at least five digits: server 3 with player 42
		// gives digits 2, zeroStr "000", and the label reads "ID:300042".
		int serverID = (int)(Player.LocalPlayer.ID >> 40) & 0xFFFF;
		long playerID = (long)(Player.LocalPlayer.ID) & 0xFFFFFFFFFF;

		int digits = playerID.ToString().Length;
		string zeroStr = string.Empty;

		for (int i = 5 - digits; i > 0; i--)
		{
			zeroStr += "0";
		}

        m_playerNameLabel.text = FontColor.Golden + (string)Player.LocalPlayer.Property.RoleName + "\r\n(ID:" + serverID.ToString() + zeroStr + playerID.ToString() + ")";

        // A nonzero eventID means the call came from the RoleName property callback, not from
        // Show. The touch-notice window is activated and shows UI text 103750.
        if (eventID > 0) {
	    	cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(103750).Name); 
	}
    	}

	void UpdateLevel()
	{
		m_levelLabel.text = FontColor.White + "Lv." + Player.LocalPlayer.Property.Level.Value.ToString();
	}

	void UpdateEXP()
	{
		// Level row used for the experience needed at the current level. With Exp 50 and TeamExp
		// 200, the label reads "50/200" and the bar value is 0.25.
		LevelStruct levelData = ViSealedDB<LevelStruct>.Data(Player.LocalPlayer.Property.Level.Value);

		m_expLabel.text = Player.LocalPlayer.Property.Exp.Value.ToString() + "/" + levelData.TeamExp.ToString();
		m_expProgress.value = Player.LocalPlayer.Property.Exp.Value / (float)levelData.TeamExp;
	}

	void UpdateHeroNum()
	{
		m_heroNumLabel.text = Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count.ToString();
	}
    
	void UpdateHeroMaxLevel()
	{
		// The displayed hero level cap is the player level, but never below 15: level 9 shows 15,
		// level 20 shows 20.
		int playerLevel = (int)Player.LocalPlayer.Property.Level;
		int heroLevel = 0;
        
		if(playerLevel < 15)
		{
			heroLevel = 15;
		}
		else
		{
			heroLevel = playerLevel;
		}

		m_heroMaxLevelLabel.text = heroLevel.ToString();
	}

	void UpdateSociaty()
	{
		m_sociatyLabel.text = ViSealedDB<UITextStruct>.GetData(103760).Name;
	}

	/// <summary>
	/// Also attached to JinBi's callback list, so the signature matches the callback, and the
	/// arguments are ignored.
	/// </summary>
	void UpdateJinbi(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		m_jinbi.SetLabelContent(Player.LocalPlayer.Property.JinBi.Value.ToString());
	}

	void UpdateYuanbao(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		m_yuanbao.SetLabelContent(Player.LocalPlayer.Property.YuanBao.Value.ToString());
	}

	/// <summary>
	/// Called from Show with zeros, from the Tili property callback, and from Update when the
	/// countdown reaches 0.
	/// </summary>
	void UpdateTili(uint eventID, ViReceiveDataNode node, object oldObject)
	{

		if(Player.LocalPlayer == null)
		{
			return;
		}

		LevelStruct levelData = ViSealedDB<LevelStruct>.Data(Player.LocalPlayer.Property.Level.Value);

		m_curTili = Player.LocalPlayer.Property.Tili.Value;
		m_maxTili = levelData.StrengthMax;

		m_tili.SetLabelContent(m_curTili.ToString() + "/" + m_maxTili.ToString());

		if(m_curTili < m_maxTili)
		{
			// Time until the next recovery, TiliNextRecoverTime minus ViTimerInstance.Time1970, is
			// divided by 100 to get the whole seconds that Update counts down. A difference of
			// 12345 gives 123. At or above the maximum there is nothing to count, so the timer is
			// 0.
			m_tiliRestoreTimer = (int)(Player.LocalPlayer.Property.TiliNextRecoverTime.Value - ViTimerInstance.Time1970) / 100;
		}
		else
		{
			m_tiliRestoreTimer = 0;
		}

		UpdateTiliInfo();
	}
    
	void UpdateGouyu()
	{
		m_gouyu.SetLabelContent(Player.LocalPlayer.Property.XianYu.Value.ToString());
	}

	/// <summary>
	/// Formats seconds as hh:mm:ss with each part padded to two digits. 3725 gives hour 1, minute
	/// 2, second 5, so "01:02:05". Hours are not wrapped at 24, so 100 hours prints "100".
	/// </summary>
	string TimeFormat(int totalSeconds)
	{
		int hour = 0;
		int minute = 0;
		int second = 0;

		second = totalSeconds % 60;
		minute = totalSeconds / 60;
		hour   = minute / 60;
		minute = minute % 60;

		string secondStr = string.Empty;
		string minuteStr = string.Empty;
		string hourStr = string.Empty;

		if(second < 10)
		{
			secondStr = "0" + second.ToString();
		}
		else
		{
			secondStr = second.ToString();
		}

		if(minute < 10)
		{
			minuteStr = "0" + minute.ToString();
		}
		else
		{
			minuteStr = minute.ToString();
		}

		if(hour < 10)
		{
			hourStr = "0" + hour.ToString();
		}
		else
		{
			hourStr = hour.ToString();
		}
    
		return hourStr + ":" + minuteStr + ":" + secondStr;
	}

	void UpdateTiliInfo()
	{
		// Clamps to 0 so that a recovery time already in the past never formats as a negative
		// time.
		if(m_tiliRestoreTimer < 0)
		{
			m_tiliRestoreTimer = 0;
		}

		// UI texts 103770 and 103771 wrap the time to the next point, as prefix and suffix.
		m_remainingTimeLabel.text = ViSealedDB<UITextStruct>.GetData(103770).Name + TimeFormat(m_tiliRestoreTimer) + ViSealedDB<UITextStruct>.GetData(103771).Name;

		if(m_maxTili > m_curTili)
		{
			// The time until tili is full is the current countdown plus 300 seconds for each
			// further missing point. With timer 120, cur 5 and max 8: 120 + 300 × 2 = 720, shown
			// as "00:12:00".
			m_totalRemainingTimeLabel.text = ViSealedDB<UITextStruct>.GetData(103780).Name + TimeFormat(m_tiliRestoreTimer + 300 * (m_maxTili - m_curTili - 1)) + ViSealedDB<UITextStruct>.GetData(103781).Name;
		}
		else
		{
			m_totalRemainingTimeLabel.text = ViSealedDB<UITextStruct>.GetData(103790).Name + TimeFormat(m_tiliRestoreTimer) + ViSealedDB<UITextStruct>.GetData(103791).Name;
		}
	}

	//button callback
	void OnClickExitGame(){
		// The alert window is pushed as a child of the main window, then filled with UI texts 1363
		// and 1364, button layout 3, and OnConfirmLogout as its callback.
		UIAlertWnd _wnd = (UIAlertWnd)AllWndInstance.Instance.GetWinController (WndModuleDefine.WNDMODULE.WND_ALERT);
		UIMainWnd _mainWnd = (UIMainWnd)AllWndInstance.Instance.GetWinController (WndModuleDefine.WNDMODULE.WND_MAIN);
		_mainWnd.PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
		_wnd.SetData (ActivityHelper.GetStrFromUITextStruct(1363), ActivityHelper.GetStrFromUITextStruct(1364),
			3, OnConfirmLogout, null, null, null
		);
		SoundManager.Instance.PlayUISound (CommonResourceName.UISoundNames[(int)cSoundIndexs.Button], 150, 1f);
		
	}

	void OnConfirmLogout(int action, System.Collections.ArrayList callbackData)
	{
		// Only the confirm button logs out; any other button just closes the alert.
		if (action == (int)UIAlertWnd.E_AlertButtonPress.E_AlertButtonPress_Confirm) 
		{
			// Neutral characters are released before the game's main state switches to logout.
			cCharacterManager.Instance.ReleaseAllNeutralCharacter();
			cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGOUTSTATE);
		}
	}


	void OnClickSystemSetting(){
		// Settings open under the JiangHu lobby window when the player is in JiangHu space,
		// otherwise under the main window.
		ViewController vCtr = GameWorld.Instance.IsJiangHuSpace()?AllWndInstance.Instance.GetWinController (WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN):AllWndInstance.Instance.GetWinController (WndModuleDefine.WNDMODULE.WND_MAIN);
		vCtr.SwitchToChild(WndModuleDefine.WNDMODULE.WND_PLAYERSET);
		SoundManager.Instance.PlayUISound (CommonResourceName.UISoundNames[(int)cSoundIndexs.Button], 150, 1f);
	}

	void OnClickChangeName(){
		m_changeNameComponent.Show ();
	}

	void OnClickClose(){
		// A short 0.1 s block is started on the lobby main window, then Hide ends the property
		// callbacks.
		AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(0.1f);
		Hide();
	}

	public UIChangeNameComponent ChangeNameComponent
	{
		get { return m_changeNameComponent; }
	}
}
