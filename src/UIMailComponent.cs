/*
 * Drives the mail list sub-panel. AddReference finds the drag panel, the close button and two
 * child components (options and mail detail), then fills the list. AddEventListener wires the
 * data-change, close and detail-panel delegates and subscribes to the local player's mail property
 * list. Any change to that list, or a manager OnChanged, rebuilds the whole list through
 * _SetAttrList, which reads rows from MailDAL and gives them to the drag panel. Each row is bound
 * in _OnRefreshItemCallback, and its delegates come back here to open a mail, run its forward
 * action or hide the options.
 */
using System.Collections.Generic;
using UnityEngine;
using static WndModuleDefine;

public class UIMailComponent : BaseSubPanelComp
{
    protected UIDragPanelOptimise _dragPanel;

    private int _chanelID;
    private GameObject _colseBtn;
    private UIChatRoleOptionsComponent _optionComponent;

    private UIMailDetailComponent _mailDetailComponent;
    private ViAsynCallback<ViReceiveDataNode, object> _levelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Passed to the drag panel's Begin as its visible count; protected so subclasses that override
    /// _SetAttrList can change it.
    /// </summary>
    protected int _visibleSize = 3;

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
        _dragPanel = transform.Find("AnchorCenter/Center/Panel").GetComponent<UIDragPanelOptimise>();
        _colseBtn = transform.Find("AnchorCenter/Center/P_UIPanel/CloseBtn").gameObject;

        _optionComponent = transform.Find("Options").GetComponent<UIChatRoleOptionsComponent>();
        _optionComponent.AddReference();
        _optionComponent.Hide();

        _mailDetailComponent = transform.Find("Content").GetComponent<UIMailDetailComponent>();
        _mailDetailComponent.AddReference();
        _mailDetailComponent.Hide();

        _TestMailData();
        // Runs last because _SetAttrList uses _dragPanel, which is looked up above.
        _SetAttrList();
    }

	public override void AddEventListener()
	{
		base.AddEventListener();

		// Plain assignment replaces any other handler on the shared manager; RemoveEventListener
		// sets it back to null.
		UIMailDataManager.Instance.OnChanged = _AppendChatString;
		
		UIEventListener.Get(_colseBtn).onClick = _CloseBtnOnClick;

		_mailDetailComponent.AddEventListener();
		// Argument order matters: the first hides the detail panel, the second shows rewards, the
		// third runs the mail's forward action.
		_mailDetailComponent.SetDele(_HideMailDetail, _ShowRewards, _DoEvents);

		// Any change to the player's mail property list triggers a full list rebuild through
		// _OnLevelUpdateCallBack.
		Player.LocalPlayer.Property.PlayerEmaiPropertyList.CallbackList.Attach(_levelUpdateCallBack, _OnLevelUpdateCallBack);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();

		UIMailDataManager.Instance.OnChanged = null;

		_mailDetailComponent.RemoveEventListener();
		_mailDetailComponent.SetDele(null, null, null);

		// Pairs with the Attach on the player's mail list in AddEventListener.
		_levelUpdateCallBack.End();
	}

    private void _ShowRewards(object data)
    {
        // The ulong mail ID is cast to uint, keeping only its low 32 bits, and that value is the
        // key for the reward lookup.
        uint templeteID = (uint)((UIMailData)data).ID;
        RewardStruct reward = MailDAL.GetReward(templeteID);

        // The reward window is opened as a child before its data is set.
        _GetController().PopChild(WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(reward, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
    }

	private void _OnLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		_SetAttrList();
	}

    private void _SettingBtnOnclick(GameObject go)
    {
        _GetController().PopChild(WNDMODULE.WND_ChatSet);

        _SetSettingText();

        AllWndInstance.Instance.ChatSetWndInstance.SetDele(_OnOKSet, _OnCannelSet);
    }

    private void _OnOKSet(int value)
    {
        // Stored in PlayerPrefs so _GetAllowedLevel reads it back the next time the setting window
        // opens.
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

        int index = _GetAllowedLevel();
        AllWndInstance.Instance.ChatSetWndInstance.SetValue(index);
    }

    /// <summary>
    /// Returns the stored ChatFilterLevel, or 1 when the key has never been saved; e.g. after
    /// _OnOKSet(3) the next _SetSettingText passes 3 to SetValue.
    /// </summary>
    private int _GetAllowedLevel()
    {
        if (PlayerPrefs.HasKey(ViConstValueDefine.ChatFilterLevel))
        {
            int index = PlayerPrefs.GetInt(ViConstValueDefine.ChatFilterLevel);
            return index;
        }

        return 1;
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        // Closes by going back on the controller's parent, not by hiding this sub-panel.
        _GetController().GetParent().Back();
    }

    private void _AppendChatString(UIMailData data)
    {
        _SetAttrList();
    }

    /// <summary>
    /// Text IDs count up from 188 by channel: channel 2 reads text 190.
    /// </summary>
    private string _GetChannelName(int chanelID)
    {
        return _GetTextName(188 + chanelID);
    }


    /// <summary>
    /// Builds a fresh list each time, so every refresh replaces the drag panel's whole content
    /// instead of appending to it.
    /// </summary>
    protected virtual void _SetAttrList()
    {
        List<UIMailData> list = new List<UIMailData>();
        MailDAL.GetDataList(ref list);

        _InitStrangerList(list);
	
    }

    private void _InitStrangerList(List<UIMailData> list)
    {
        // Begin gets the callback that binds each row and the number of visible rows.
        _dragPanel.Begin(list, _OnRefreshItemCallback, _visibleSize);
    }

    /// <summary>
    /// Called by the drag panel for each row it binds; the same GameObject can be bound again, so
    /// references, data, listeners and delegates are set every time.
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIMailData data = (UIMailData)dataElement;

        var roleItemTemplete = go.GetComponent<UIMailItemTemplete>();

        roleItemTemplete.AddReference();

        roleItemTemplete.SetData(data);

        roleItemTemplete.AddEventListener();

        roleItemTemplete.SetRoleItemDele(_OpenMail, _DoEvents, _HideOptions);
    }

    /// <summary>
    /// Shows the detail panel before sending a type 1 receive request for this mail; the ID is
    /// narrowed to uint as in _ShowRewards.
    /// </summary>
    private void _OpenMail(object data)
    {
        _mailDetailComponent.Show();
        _mailDetailComponent.SetData(data);

        uint templeteID = (uint)((UIMailData)data).ID;
        PlayerCellInvoker.PlayerRequestReceiveItems(Player.LocalPlayer, 1, templeteID);
    }

    /// <summary>
    /// ForwardType 1 opens ForwardValue as a URL, 2 shows it as a message in the touch notice
    /// window, and any other value does nothing.
    /// </summary>
    private void _DoEvents(object data)
    {
        if (((UIMailData)data).ForwardType == 1)
        {
            string url = ((UIMailData)data).ForwardValue;
            Application.OpenURL(url);
        }
        else if (((UIMailData)data).ForwardType == 2)
        {
            string message = ((UIMailData)data).ForwardValue;
            // The resident window is activated before its instance is given the message.
            cWndManager.Instance.OutCallActiveResidentWnd(WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, message);
        }
    }

    private void _HideMailDetail()
    {
        _mailDetailComponent.Hide();
    }

    private void _HideOptions()
    {
        _optionComponent.Hide();
    }

    private void _HideOptionsOnClick(GameObject go)
    {
        _HideOptions();
    }

    private void _ChangeChannel(int index)
    {
        _SetAttrList();
    }

    private void _TestMailData()
    {
        for (int i = 0; i < 20; i++)
        {
        }
    }
}
