/*
 * Drives the chat window. AddReference finds widgets by path, builds the channel tabs and loads
 * the current tab's messages into a drag panel. A tab's TabIndex is also its channel number, which
 * _GetChanel turns into a ChatChannelEnum value. Sending passes a series of checks before it calls
 * PlayerCellInvoker.ReqChat and adds the message to UIChatDataManager. The manager's OnChanged
 * callback, bound in AddEventListener, then rebuilds the list. The private tab sends to targetID
 * and targetName.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 聊天组件
/// </summary>

public class UIChatComponent : BaseSubPanelComp
{
    GameObject FriendBtn;
    GameObject FaceBtn;
    GameObject channelTipObj;

    private UIInput _input;

    private int _chanelID;
    private GameObject _sendBtn;
    private GameObject _colseBtn;
    protected UIDragPanelOptimise _dragPanel;
    private GameObject _recordBtn;

    private GameObject _setBtn;

    private float _cdTime;

    private int currentTaskCount = -1;
    private int currentMsgCount = -1;

    private DateTime recordDay = new DateTime(0);

    private GameObject _anchorLeft;

    private GameObject _coverObj;

    private ulong _selectedUser;
	
	private UITabContainerComponent _tabContainerComponent;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();

    public override void AddReference()
    {
        base.AddReference();

        _input = transform.Find("AnchorLeft/Center/Content/Input").GetComponent<UIInput>();
		_targetLabel = transform.Find("AnchorLeft/Center/Content/TargetLabel").GetComponent<UILabel>();

        // The drag panel must be found before _InitTabContainer, which already loads a message
        // list into it.
        _dragPanel = transform.Find("AnchorLeft/Center/Panel").GetComponent<UIDragPanelOptimise>();

        _sendBtn = transform.Find("AnchorLeft/Bottom/Buttons/SendBtn").gameObject;
        _colseBtn = transform.Find("AnchorLeft/Bottom/Buttons/CloseBtn").gameObject;
        _recordBtn = transform.Find("AnchorLeft/Bottom/Buttons/RecordBtn").gameObject;
		_InitTabContainer();


        _setBtn = transform.Find("AnchorLeft/Bottom/Buttons/SettingBtn").gameObject;
        // This runs after the tab container has a current selection, which _SetAttrList reads to
        // choose the channel.
        _SetAttrList();

        FriendBtn = transform.Find("AnchorLeft/Bottom/Buttons/FriendBtn").gameObject;
        FaceBtn = transform.Find("AnchorLeft/Bottom/Buttons/FaceBtn").gameObject;

        _anchorLeft = transform.Find("AnchorLeft").gameObject;
        _SetAnchorBase(_anchorLeft, UIAnchor.Side.Left);
    }
	
	private List<UITabContainerComponent.TabDataStruct> tabList = new List<UITabContainerComponent.TabDataStruct>();
	
	/// <summary>
	/// With a union all four tabs 0 to 3 are built. Without one, tab 2 is skipped, leaving 0, 1 and
	/// 3, each TabIndex still equal to its channel number.
	/// </summary>
	private void _InitTabContainer(int selectIndex = 0)
	{
		GameObject container = transform.Find("AnchorLeft/P_TabContainer").gameObject;
        _tabContainerComponent = container.GetComponent<UITabContainerComponent>();
		_tabContainerComponent.init(_TabOnClick);
		
		tabList.Clear();
		bool showAgiant = AllWndInstance.Instance.UIUnionWndInstance.hasUnion;
		if (showAgiant)
		{
			for (int i = 0; i < 4; i ++)
			{
				UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();

                tabData.SortIndex = i;

				tabData.TabIndex = i;
                tabData.TabName = _GetChannelName(i);
				
				tabList.Add(tabData);
			}
		}
		else
		{
			for (int i = 0; i < 4; i ++)
			{
				if (i == 2)
				{
					continue;
				}
				
				UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
				tabData.SortIndex = i;
				tabData.TabIndex = i;
                tabData.TabName = _GetChannelName(i);
				
				tabList.Add(tabData);
			}
		}
        _tabContainerComponent.SetData(tabList, selectIndex, true);
        // _ChangeChannel reloads from the container's current tab, so SetData must select first.
        _ChangeChannel(selectIndex);

		channelTipObj = gameObject.transform.Find("AnchorLeft/P_TabContainer/PrivateTip").gameObject;
		// TabItems[1] is the private tab (TabIndex 1) in both layouts because only tab 2 is ever
		// skipped. The tip is moved under it at a fixed local offset.
		channelTipObj.transform.parent = _tabContainerComponent.TabItems[1].transform;
		channelTipObj.transform.localPosition = new Vector3(35,28,0);
		channelTipObj.gameObject.SetActive(AllWndInstance.Instance.ChatWndInstance.HasTips);
	}
	
	/// <summary>
	/// Highlights the tab and reloads its messages, then sets up the input area. Tab 1 shows the
	/// target label, tab 3 hides input and send, and the other tabs show a plain input.
	/// </summary>
	private void _TabOnClick(UITabContainerComponent component, UITabContainerComponent.TabDataStruct tabData)
	{
		component.UpdateTabSelectView(tabData);
		_ChangeChannel(tabData.TabIndex);
		
		if(tabData.TabIndex == 1)
		{
			_sendBtn.SetActive(true);
			_input.gameObject.SetActive(true);

            // Opening the private tab clears the pending tip flag and hides the tip.
            AllWndInstance.Instance.ChatWndInstance.HasTips = false;
            channelTipObj.SetActive(AllWndInstance.Instance.ChatWndInstance.HasTips);

			_targetLabel.gameObject.SetActive(true);

          // A remembered private partner replaces the current target. Otherwise the target set by
          // SetPrivateTarget, or none, is kept.
          if (AllWndInstance.Instance.ChatWndInstance.HasLastPrivatePersonData)
           {
               targetID = AllWndInstance.Instance.ChatWndInstance.LastPrivatePersonId;
               targetName = AllWndInstance.Instance.ChatWndInstance.LastPrivatePersonName;
            }

            if (targetName != string.Empty)
            {
                _targetLabel.text = ViSealedDB<UITextStruct>.Data(101540).Name + targetName + ViSealedDB<UITextStruct>.Data(101541).Name;
            }
            else
            {
                _targetLabel.text = ViSealedDB<UITextStruct>.Data(101550).Name;
            }


           int interval = 33;
           // The input text starts just right of the target label and shares a width of 224 with
           // it. For a label 60 wide it sits at x 93 and is 164 wide.
           _input.label.transform.localPosition = new Vector3(_targetLabel.width + interval, 0, 0);
            _input.label.width = 224 - _targetLabel.width;

		}else if(tabData.TabIndex == 3)
		{
            //如果还处于闪烁状态，进入界面时取消高亮提示
            if (channelTipObj != null && channelTipObj.activeInHierarchy)
            {
                AllWndInstance.Instance.ChatWndInstance.HasTips = false;
                channelTipObj.SetActive(AllWndInstance.Instance.ChatWndInstance.HasTips);
            }

			_input.gameObject.SetActive(false);
			_targetLabel.gameObject.SetActive(false);
			_sendBtn.SetActive(false);
		}
		else
		{
			_sendBtn.SetActive(true);
			_input.gameObject.SetActive(true);
			_targetLabel.gameObject.SetActive(false);
			// With no target label, the input text starts at x 45 and uses the full width of 224.
			int interval = 45;
			_input.label.transform.localPosition = new Vector3(interval, 0, 0);
			_input.label.width = 224;
		}
		
	}

    public override void AddEventListener()
    {
        base.AddEventListener();

        // Handlers are assigned, not added, so each replaces any earlier one. The shared manager's
        // OnChanged holds only this callback.
        UIEventListener.Get(_sendBtn).onClick = _SendBtnOnClick;
        UIChatDataManager.Instance.OnChanged = _AppendChatString;
        UIEventListener.Get(_colseBtn).onClick = _CloseBtnOnClick;
        UIEventListener.Get(_recordBtn).onClick = this.RecordBtnOnClick;
        UIEventListener.Get(_setBtn).onClick = _SettingBtnOnclick;
        UIEventListener.Get(FriendBtn).onClick = _FriendBtnOnclick;
        UIEventListener.Get(FaceBtn).onClick = _FaceBtnOnclick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        UIChatDataManager.Instance.OnChanged = null;
    }

    private void _SettingBtnOnclick(GameObject go)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ChatSet);
        _SetSettingText();
        AllWndInstance.Instance.ChatSetWndInstance.SetDele(_OnOKSet, _OnCannelSet);
    }

    private void _OnOKSet(int value)
    {
        // The saved level is also read by UIChatDataManager.GetChatDataList, which hides messages
        // below it.
        PlayerPrefs.SetInt(ViConstValueDefine.ChatFilterLevel, value);
        _GetController().CloseChild();
    }

    private void _OnCannelSet()
    {
        _GetController().CloseChild();
    }

    private void _SetSettingText()
    {
        AllWndInstance.Instance.ChatSetWndInstance.SetDescription(_GetTextName(198));
        AllWndInstance.Instance.ChatSetWndInstance.SetTitle(_GetTextName(199));

        int level = _GetAllowedLevel();
        AllWndInstance.Instance.ChatSetWndInstance.SetValue(level);
    }

    /// <summary>
    /// Gives 1 when nothing is saved; this is only the value shown in the settings dialog.
    /// </summary>
    private int _GetAllowedLevel()
    {
        if (PlayerPrefs.HasKey(ViConstValueDefine.ChatFilterLevel))
        {
            return PlayerPrefs.GetInt(ViConstValueDefine.ChatFilterLevel);
        }
        return 1;
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    private string _GetChatString(UIChatData data)
    {
        string str = _GetTextName(187);
        str = string.Format(str, _GetChannelName(data.ChanelID), data.Speaker, data.Content);
        return "\n" + str;
    }

    private void RecordBtnOnClick(GameObject go)
    {
        _input.value = UIChatRecordDataManager.Instance.GetPrev();
    }

    private void _AppendChatString(UIChatData data)
    {
        // The new message is not used. The list is rebuilt from the manager for the current tab.
        _SetAttrList();
    }

    private string _GetChannelName(int chanelID)
    {
        // Channel names are consecutive texts starting at 391, so channel 2 uses text 393.
        return _GetTextName(391 + chanelID);
    }

    /// <summary>
    /// targetID 0 means no private partner is chosen.
    /// </summary>
    private ulong targetID;
    private string targetName = string.Empty;

	private UILabel _targetLabel;
    #region data deal

    /// <summary>
    /// Switches to the private tab, stores the partner and shows it in the label. A non-empty name
    /// is also saved as the last private target, which _TabOnClick restores. Here the input width
    /// is 320 minus the label width, for example 260 for a label 60 wide.
    /// </summary>
    public void SetPrivateTarget(ulong id, string name)
    {
        _SwitchChannelToPrivate();

        targetID = id;
        targetName = name;
        _targetLabel.gameObject.SetActive(true);

        if (targetName != string.Empty)
        {
            _targetLabel.text = ViSealedDB<UITextStruct>.Data(101560).Name + targetName + ViSealedDB<UITextStruct>.Data(101561).Name;
            AllWndInstance.Instance.ChatWndInstance.SetLastPrivateChatTarget(targetID, targetName);
        }
        else
        {
            _targetLabel.text = ViSealedDB<UITextStruct>.Data(101570).Name;
        }

        int interval = 33;
		_input.label.transform.localPosition = new Vector3(_targetLabel.width + interval, 0, 0);
        _input.label.width = 320 - _targetLabel.width;

    }

    private void _SendBtnOnClick(GameObject go) //发送聊天按钮事件
    {
        if (false == AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_TALK, true))
        {
            return;
        }

        // Players below VIP 3 may send only while SendWordMsgRateLimit is true. Otherwise a notice
        // shows ChatWordCDTime. VIP 3 and above skip this check.
        if (Player.LocalPlayer.Property.VIPLevel.Value < 3 && false == AllWndInstance.Instance.ChatWndInstance.SendWordMsgRateLimit)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(107364).Name, ConstValue.ChatWordCDTime.Value));
            return;
        }

        _SendMSG();
    }

    /// <summary>
    /// The filtered text, not the raw input, is what gets sent, recorded and shown.
    /// </summary>
    private void _SendMSG()
    {
        string words = WordFilterInstance.Instance.Filter(_input.value);
        if (string.IsNullOrEmpty(words))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(232));
            return;
        }

        if (_IsOverFlow(words))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(101580).Name + ConstValue.ChatTextMaxCount.Value + ViSealedDB<UITextStruct>.Data(101581).Name);
            return;
        }

        if (!CanSendMsg())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(107363));
            UIChatRecordDataManager.Instance.Add(words);
            return;
        }

        int tabIndex = _tabContainerComponent.GetCurrentData().TabIndex;
        // The tab index goes through _GetChanel, so tab 2 and any unmapped index are sent as
        // union.
        sbyte chanel = (sbyte)_tabContainerComponent.GetCurrentData().TabIndex;
        string content = words;
        uint heroTempleteID = Player.LocalPlayer.Property.FollowServantId.Value;

        if (tabIndex == 1)
        {
            // The private tab needs a partner. If targetID is 0 or the name is null, notice 231 is
            // shown instead.
            if (targetID == 0 || targetName == null)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(231));
                return;
            }

            PlayerCellInvoker.ReqChat(Player.LocalPlayer, targetID, _GetChanel(chanel), content);
            // The sent message is also added locally with the current time. AddChatData fires
            // OnChanged, which rebuilds the visible list.
            UIChatDataManager.Instance.AddChatData(Player.LocalPlayer.ID, Player.LocalPlayer.Name, content, _GetChanel(chanel), Player.LocalPlayer.Level, Player.LocalPlayer.Property.VIPLevel.Value, heroTempleteID, (ulong)ViTimerInstance.Time1970, targetID, targetName);
        }
        else
        {
            // Only public sends restart the manager's cooldown timer.
            UIChatDataManager.Instance.ResetCDTime();
            PlayerCellInvoker.ReqChat(Player.LocalPlayer, 0, _GetChanel(chanel), content);
            UIChatDataManager.Instance.AddChatData(Player.LocalPlayer.ID, Player.LocalPlayer.Name, content, _GetChanel(chanel), Player.LocalPlayer.Level, Player.LocalPlayer.Property.VIPLevel.Value, heroTempleteID, (ulong)ViTimerInstance.Time1970, 0, string.Empty);
        }

        // The message is recorded before the input is cleared, so the record button can bring it
        // back.
        UIChatRecordDataManager.Instance.Add(words);
        _input.value = string.Empty;
    }

    /// <summary>
    /// 0 gives world, 1 personal and 3 personalService; 2 and every other value give union.
    /// </summary>
    private sbyte _GetChanel(int tabIndex)
    {
        if (tabIndex == 0)
        {
            return (sbyte)ChatChannelEnum.world;
        }
        else if (tabIndex == 1)
        {
            return (sbyte)ChatChannelEnum.personal;
        }
		else if (tabIndex == 3)
		{
			return (sbyte)ChatChannelEnum.personalService;
		}
        else
        {
            return (sbyte)ChatChannelEnum.union;
        }
    }

    /// <summary>
    /// Counts bytes under Encoding.Default, not characters, against twice ChatTextMaxCount. With a
    /// maximum of 50, text over 100 bytes is rejected, so multi-byte characters use up the limit
    /// faster.
    /// </summary>
    private bool _IsOverFlow(string name)
    {
        byte[] s = Encoding.Default.GetBytes(name);
        return s.Length > ConstValue.ChatTextMaxCount * 2;
    }

    private void _SetDefaultText()
    {
        string str = _GetTextName(233);
        str = string.Format(str, ConstValue.ChatEnableTimes.Value, ConstValue.ChatResetTime.Value);
        _input.defaultText = str;
    }

    /// <summary>
    /// Loads the current tab's messages, newest first as the manager returns them, minus
    /// blacklisted senders.
    /// </summary>
    protected virtual void _SetAttrList()
    {
        int channelID = _GetChanel(_tabContainerComponent.GetCurrentData().TabIndex);
        List<UIChatData> list = new List<UIChatData>();
        UIChatDataManager.Instance.GetChatDataList(channelID, ref list);
        List<UIChatData> finalList = new List<UIChatData>();

        foreach (UIChatData kData in list)
        {
            // AddChatData already refuses blacklisted senders. This also hides senders blacklisted
            // after their messages arrived.
            if (BlackListPageComponent.ContainInBlackList(kData.ID))
            {
                continue;
            }
            finalList.Add(kData);
        }

        _InitStrangerList(finalList);
    }

    private void _InitStrangerList(List<UIChatData> list)
    {
        _dragPanel.Begin(list, _OnRefreshItemCallback, _visibleSize, 0, 0, null);
    }

    /// <summary>
    /// Called by the drag panel with an item and its data, which must be a UIChatData. References,
    /// data and listeners are set on every call.
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIChatData data = (UIChatData)dataElement;
        UIChatItemTemplte item = go.GetComponent<UIChatItemTemplte>();
        item.AddReference();
        item.SetData(data);
        item.AddEventListener();
    }

    protected int _visibleSize = 5;

    #endregion

    #region talk limit

    /// <summary>
    /// Returns 10 plus 10 for each received daily task, skipping tasks above the player's level and
    /// detail types 36 and 37. Three qualifying tasks give 40.
    /// </summary>
    private int CheckSendMsgCount()
    {
        int count = 10; //初始值

        List<ReceiveDataTaskProperty> tasks = new List<ReceiveDataTaskProperty>();

        TaskStruct taskStruct = null;


        foreach (var stask in Player.LocalPlayer.Property.DailyTaskPropertyList.Array)
        {
            taskStruct = ViSealedDB<TaskStruct>.Data(stask.Value.Property.TaskID.Value);

            //玩家等级小于任务等级不计数
            if (taskStruct.ClientLevelLimit > Player.LocalPlayer.Property.Level.Value)
            {
                continue;
            }

            if (taskStruct.DetailType.Value == 36 || taskStruct.DetailType.Value == 37)
            {
                continue;
            }

            ReceiveDataTaskProperty info = stask.Value.Property;

            if (info.IsTaskReceived.Value > 0)
            {
                count += 10;
            }
        }

        return count;
    }

    private bool CanSendMsg()
    {
        return true;
    }

    private void AddSendCount()
    {
    }

    /// <summary>
    /// -1 means not yet loaded. The first read loads the value from PlayerPrefs, where a missing
    /// key gives 0. The setter saves only when the value changes.
    /// </summary>
    public int CurrentTaskCount
    {
        get
        {
            if (this.currentTaskCount == -1)
                this.currentTaskCount = PlayerPrefs.GetInt("currentTaskCount");

            if (this.RecordDay != System.DateTime.Today)
            {
            }

            return this.currentTaskCount;
        }
        set
        {
            if (currentTaskCount != value)
            {
                this.currentTaskCount = value;
                PlayerPrefs.SetInt("currentTaskCount", currentTaskCount);
                PlayerPrefs.Save();
            }
        }
    }

    public int CurrentMsgCount
    {
        get
        {
            if (this.currentMsgCount == -1)
                this.currentMsgCount = PlayerPrefs.GetInt("currentMsgCount");

            return this.currentMsgCount;
        }
        set
        {
            if (currentMsgCount != value)
            {
                this.currentMsgCount = value;
                PlayerPrefs.SetInt("currentMsgCount", currentMsgCount);
                PlayerPrefs.Save();
            }
        }
    }

    /// <summary>
    /// DateTime(0) means not loaded, and it stays so when nothing is saved. The setter stores only
    /// yyyy-MM-dd, so the time of day is lost once the value is read back.
    /// </summary>
    public DateTime RecordDay
    {
        get
        {
            if (this.recordDay == new System.DateTime(0))
            {
                string savedDay = PlayerPrefs.GetString("recordDay");

                if (!string.IsNullOrEmpty(savedDay))
                {
                    this.recordDay = DateTime.Parse(savedDay);
                }
            }


            return this.recordDay;
        }
        set
        {
            if (recordDay != value)
            {
                this.recordDay = value;
                PlayerPrefs.SetString("recordDay", recordDay.ToString("yyyy-MM-dd"));
                PlayerPrefs.Save();
            }
        }
    }


    #endregion

    #region 小页面添加

    private void _CloseObjOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Reloads from the container's current tab, so callers must set the selection first.
    /// </summary>
    private void _ChangeChannel(int index)
    {
        _SetAttrList();
    }

    private void _ExecOption(int type)
    {
        if (type == 1)
        {
            _SwitchChannelToPrivate();
        }
    }

    /// <summary>
    /// Selects tab 1, the private tab, on the container and reloads its messages.
    /// </summary>
    private void _SwitchChannelToPrivate()
    {

        int index = 1;
		
		_tabContainerComponent.CurrentSelectedTabIndex = index;
		
        _ChangeChannel(index);
    }

    private void _ChangeSelectedUser(ulong uid)
    {
        _SwitchChannelToPrivate();
    }

    private void _FriendBtnOnclick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(659).Name);
    }

    private void _FaceBtnOnclick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(660).Name);
    }


    #endregion

    private UIChatItemTemplte _templete;
    private UITable _table;
    private List<GameObject> _itemPoolList = new List<GameObject>();
    private List<GameObject> _scrollPollList = new List<GameObject>();

    private void _AddItemTemplete(object data)
    {
    }

    /// <summary>
    /// Adds ten clones of _templete under _table and keeps them in _itemPoolList.
    /// </summary>
    private void _InitPools()
    {
        for (int i = 0; i < 10; i++)
        {
            GameObject obj = NGUITools.AddChild(_table.gameObject, _templete.gameObject);
            _itemPoolList.Add(obj);
        }
    }


}
