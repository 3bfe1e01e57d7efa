/*
 * Keeps a stack of queued alerts and always draws the top one. SetData pushes an alert and
 * redraws. A button click pops the top alert and redraws the next one. When none is left, it backs
 * out of the parent window and destroys the resident alert window. It then calls the popped
 * alert's callback with the pressed button value. initView applies the stored text and button
 * flags and picks the normal or VIP layout. Priority sets the panel depth. AddReference must run
 * before SetData, since every label and button is looked up there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;





// 弹出窗口第二级Panel

public class UIAlertWndCompoent : BaseWinPanel
{
	/// <summary>
	/// The flags are bit values so they can be combined: 3 (1|2) shows confirm and cancel, and 4
	/// shows only skip.
	/// </summary>
	public const int BUTTON_CONFIRM = 1;
	public const int BUTTON_CANCEL = 2;
	public const int BUTTON_SKIP = 4;

	private UIDelegate.Dele<int, ArrayList> _finishCallBack;
	private ArrayList _callBackData;
	private string _title;
	private string _dec;
	private string _explain;
	private int _buttons;
    private string _confirmText;
	private GameObject BtnConfirm;
	private GameObject BtnCancel;
	private GameObject BtnSkip;
	private UILabel LabelContent;
	private UILabel LabelTitle;
	private UILabel LabelExplan;
    private UIGrid Grid;

    #region  通用提示显示方式：VIP购买次数提示框
    /// <summary>
    /// 是否通用二级显示框变成VIP购买次数提示框
    /// </summary>
    public bool needShowVipBuyCountStyle = false;
    //VIP相关提示
    private GameObject vipBuyCountTipsObj;
    //vip相关提示框：描述文本：
    private UILabel LabelContent1;
    private UILabel LabelContent2;
    private UISprite cashIcon;
    /// <summary>
    /// 需要花费货币数目
    /// </summary>
    public int theCostNum
    {
        get;
        private set;
    }
    private UILabel LabelNum;
    /// <summary>
    /// The value is only stored here; it is read when the VIP layout is drawn.
    /// </summary>
    public void SetCostNum(int cost)
    {
        theCostNum = cost;
    }
    #endregion

    public override void AddReference()
    {
        base.AddReference();

        Grid = transform.Find("AnchorCenter/Buttons").GetComponent<UIGrid>();

        BtnConfirm = transform.Find("AnchorCenter/Buttons/BtnConfirm").gameObject;
        BtnCancel = transform.Find("AnchorCenter/Buttons/BtnCancel").gameObject;
        BtnSkip = transform.Find("AnchorCenter/Buttons/BtnSkip").gameObject;

        LabelTitle = transform.Find("AnchorCenter/TitleLabel").GetComponent<UILabel>();
        LabelContent = transform.Find("AnchorCenter/LabelContent").GetComponent<UILabel>();
        LabelExplan = transform.Find("AnchorCenter/Labelexplain").GetComponent<UILabel>();
        
        //两对象位置一样，为了设置显示次序
        this.transform.localPosition = new Vector3(0, 0f, -2000.0f);
        //vip购买次数提示框
        vipBuyCountTipsObj = transform.Find("AnchorCenter/VipBuyCountTIps").gameObject;
        if(vipBuyCountTipsObj != null)
        {
            vipBuyCountTipsObj.SetActive(false);
            LabelContent1 = vipBuyCountTipsObj.transform.Find("LabelContent").GetComponent<UILabel>();
            LabelContent2 = vipBuyCountTipsObj.transform.Find("Labelexplain").GetComponent<UILabel>();
            cashIcon = LabelContent2.transform.Find("Icon").GetComponent<UISprite>();
            LabelNum = LabelContent2.transform.Find("CashCount").GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// Hides the normal labels and shows the VIP block with the description, the explain text and
    /// the cost. It then clears the style flag, so later redraws use the normal layout unless the
    /// VIP path sets the flag again.
    /// </summary>
    private void ContentForVipBuyCountTips()
    { 
        LabelContent.gameObject.SetActive(false);
        LabelExplan.gameObject.SetActive(false);
        vipBuyCountTipsObj.SetActive(true);
        LabelContent1.text = _dec;
        LabelContent2.text = _explain;
        LabelNum.text = theCostNum.ToString();
        needShowVipBuyCountStyle = false;//恢复为变量初始值：后续操作：通过接口将其置为真
    }
	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(BtnConfirm).onClick = OnBtnClick;
		UIEventListener.Get(BtnCancel).onClick = OnBtnClick;
		UIEventListener.Get(BtnSkip).onClick = OnBtnClick;
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	/// <summary>
	/// Runs each time the top alert changes; button visibility is worked out again from _buttons on
	/// every run.
	/// </summary>
	private void initView()
	{
		LabelTitle.text = _title;
		if (_title != null)
		{
			LabelTitle.transform.gameObject.SetActive(true);
		}

		// _dec must not be null, since Replace is called on it; literal backslash-n pairs become
		// real line breaks.
		_dec = _dec.Replace("\\n", "\n");
		LabelContent.text = _dec;
		LabelExplan.text = _explain;
        //确定按钮
        if(_confirmText != null)
        {
            BtnConfirm.transform.Find("Label").GetComponent<UILabel>().text = _confirmText;
           
        }
        else
        {
             // With no confirm text given, the label falls back to UI text entry 183.
             BtnConfirm.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(183).Name;
        }
		
		// With _buttons = 5 (1|4), confirm and skip are shown and cancel is hidden.
		if ((_buttons & BUTTON_CONFIRM) == BUTTON_CONFIRM)
		{
			BtnConfirm.SetActive(true);
		}
		else
		{
			BtnConfirm.SetActive(false);
		}

		if ((_buttons & BUTTON_CANCEL) == BUTTON_CANCEL)
		{
			BtnCancel.SetActive(true);
		}
		else
		{
			BtnCancel.SetActive(false);
		}

		if ((_buttons & BUTTON_SKIP) == BUTTON_SKIP)
		{
			BtnSkip.SetActive(true);
		}
		else
		{
			BtnSkip.SetActive(false);
		}
        // Repositions the grid after the visibility changes so the layout matches the buttons now
        // shown.
        Grid.repositionNow = true;
        Grid.Reposition();

        //VIP购买次数专用提示框
        if(needShowVipBuyCountStyle == true)
        {
            ContentForVipBuyCountTips();
        }
        else
        {
            LabelContent.gameObject.SetActive(true);
            LabelExplan.gameObject.SetActive(true);
            if(vipBuyCountTipsObj != null)
            {
                vipBuyCountTipsObj.SetActive(false);
            }
        }
	}

	private void OnBtnClick(GameObject go)
	{
		// A click from any object other than the three buttons reports cancel.
		int button = BUTTON_CANCEL;
		if (go == BtnConfirm)
		{
			button = BUTTON_CONFIRM;
		}
		else if (go == BtnSkip)
		{
			button = BUTTON_SKIP;
		}
		else if (go == BtnCancel)
		{
			button = BUTTON_CANCEL;
		}

        // Callback and data are copied first, because UpdateAlertContent overwrites these fields
        // with the next alert's values.
        UIDelegate.Dele<int, ArrayList> callBack = _finishCallBack;
        ArrayList callBackData = _callBackData;

        // Pops the answered alert; if others remain, the next one is shown before the callback
        // runs, otherwise the window is closed first.
        _alertStack.RemoveAt( _alertStack.Count - 1 );
        UpdateAlertContent();

		if (callBack != null)
		{
            callBack(button, callBackData);
		}

		
	}

    /// <summary>
    /// Holds one queued alert's arguments until it reaches the top of _alertStack and is drawn.
    /// </summary>
    private class AlertInfo
    {
        public string title;
		public string dec;
		public int buttons;
		public UIDelegate.Dele<int, ArrayList> callBack;
		public ArrayList callBackData;
        public string confirmText;
        public string explain;
        public UIAlertWnd.E_AlertWndPriority priority;
    }

    /// <summary>
    /// The last entry is the visible alert; a newer SetData covers older ones, and they show again
    /// once the newer ones are answered.
    /// </summary>
    private List<AlertInfo> _alertStack = new List<AlertInfo>();

    public void SetData(string title, string dec, int buttons, UIDelegate.Dele<int, ArrayList> callBack = null,
        ArrayList callBackData = null, string confirmText = null, string explain = null,UIAlertWnd.E_AlertWndPriority priority = UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal)
    {

        AlertInfo info = new AlertInfo();
        info.title = title;
        info.dec = dec;
        info.buttons = buttons;
        info.callBack = callBack;
        info.callBackData = callBackData;
        info.confirmText = confirmText;
        info.explain = explain;
        info.priority = priority;


        _alertStack.Add(info);
        UpdateAlertContent();

    }

    /// <summary>
    /// On an empty stack it goes back from the parent controller, if there is one, and destroys the
    /// resident alert window. Otherwise it copies the top entry into the fields and redraws.
    /// </summary>
    private void UpdateAlertContent()
    {
        if( _alertStack.Count == 0 )
        {
            if( _GetController() != null && _GetController().GetParent() != null )
            {
                _GetController().GetParent().Back();
            }
            cWndManager.Instance.OutCallDestoryResidentWnd( WndModuleDefine.WNDMODULE.WND_ALERT );
            return;
        }

        AlertInfo info = _alertStack[ _alertStack.Count - 1 ];

        _title = info.title;
        _dec = info.dec;
        _buttons = info.buttons;
        _finishCallBack = info.callBack;
        _callBackData = info.callBackData;
        _confirmText = info.confirmText;
        _explain = info.explain;

        initView();

        // Top-most alerts get depth 99 and normal ones get 54; the depth is set on each redraw, so
        // popping back restores the earlier alert's priority.
        int depth = 54;
        if( info.priority == UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_TopMost )
        {
            depth = 99;
        }
        
        UIPanel panel = _GetController().WndRootGameobject.GetComponent<UIPanel>();
        panel.depth = depth;
    }
}
