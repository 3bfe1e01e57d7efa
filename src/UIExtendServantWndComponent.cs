/*
 * Inheritance screen. The left head shows the source servant from SetData, and the right side
 * opens the choose window and then shows the chosen target held in extendSrvantProperty. Confirm
 * requires a target and enough YuanBao for ConstValue.HeroInheritCost, and a servant that
 * IsInitialServant rejects needs a confirmation alert first. ExtendServant records chip and ZhenQi
 * counts, sends the request and waits for the next YuanBao change. That change opens the result
 * window as a child of the servant window, passes it the recorded counts and destroys this
 * resident window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Security;

public class UIExtendServantWndComponent : BaseWinPanel
{
	private GameObject CloseBtn;
	private UILabel CostLabel;
	private GameObject ConfirmBtn;
	private UISprite ConfirmBtnBackground;

	private GameObject LeftHeadContainer;
	private GameObject RightContainer;
	private GameObject RightHeadContainer;
	private GameObject DefaultHeadContainer;
	private UILabel DescLabel;

	/// <summary>
	/// Set by the choose window when a target is picked. Null means nothing is picked yet, which
	/// shows the grey button and makes confirm show a notice.
	/// </summary>
	public ServantInPlayerProperty extendSrvantProperty = null;
	private ServantInPlayerProperty servantInPlayerProperty;
    /// <summary>
    /// Snapshots taken in ExtendServant and passed on to the result window.
    /// </summary>
    private int chipCount;
    private int zhenQiCount;
	#region interface
	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

    /// <summary>
    /// One-shot hook on YuanBao changes. It is ended before each attach and on the first change, so
    /// at most one attachment is live.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, System.Object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, System.Object>();

	public override void AddReference()
	{
		// Once the controller is initialised, the existing references are kept and the lookups are
		// skipped.
		if (_GetController() != null && _GetController().IsInit)
		{
			return;
		}

		base.AddReference();

		CloseBtn = transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
		ConfirmBtn = transform.Find("AnchorCenter/ConfirmBtn").gameObject;
		CostLabel = transform.Find("AnchorCenter/ConfirmBtn/CostLabel").GetComponent<UILabel>();
		ConfirmBtnBackground = transform.Find("AnchorCenter/ConfirmBtn/Background").GetComponent<UISprite>();


		LeftHeadContainer = transform.Find("AnchorCenter/LeftContainer/HeadContainer").gameObject;
		RightContainer = transform.Find("AnchorCenter/RightContainer").gameObject;
		RightHeadContainer = transform.Find("AnchorCenter/RightContainer/HeadContainer").gameObject;
		DefaultHeadContainer = transform.Find("AnchorCenter/RightContainer/DefaultHeadContainer").gameObject;
		DescLabel = transform.Find("AnchorCenter/DescLabel").GetComponent<UILabel>();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(CloseBtn).onClick = _CloseBtnOnClick;
		UIEventListener.Get(RightContainer).onClick = _RightContainerOnClick;
		UIEventListener.Get(ConfirmBtn).onClick = _ConfirmBtnOnClick;
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	public override void DeleteEventListener()
	{
		base.DeleteEventListener();
        _yuanBaoUpdateCallBack.End();
	}
	#endregion

	private void initView()
	{
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data((int)servantInPlayerProperty.TemplateID);

        GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject();
		itemHead.transform.parent = LeftHeadContainer.transform;
		itemHead.transform.localScale = Vector3.one;
		itemHead.transform.localPosition = Vector3.zero;
		UICommonItemHeadComponent servantHead = itemHead.transform.GetComponent<UICommonItemHeadComponent>();
		servantHead.SetData(GameItemType.GAME_ITEM_TYPE_HERO, heroStruct.ID, true,
            servantInPlayerProperty.HeroRank, 1, servantInPlayerProperty.HeroStar, servantInPlayerProperty.HeroLevel);

		// The cost shown is the same constant that _ConfirmBtnOnClick checks YuanBao against.
		CostLabel.text = "" + ConstValue.HeroInheritCost.Value;

		DescLabel.text = ViSealedDB<UITextStruct>.Data(3046).Name;

        UpdateExtendView();

	}

    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty)
	{
        this.servantInPlayerProperty = (ServantInPlayerProperty)servantInPlayerProperty;
		initView();
	}

	private void _CloseBtnOnClick(GameObject go)
	{
		_GetController().GetParent().Back();
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)RESOURCES.FUNCTION_CLOSE_2], 150, 1.0f);
	}

	private void _RightContainerOnClick(GameObject go)
	{
		// The choose window gets the source servant before it opens, so it can exclude it and
		// filter by its DefinitionType.
		AllWndInstance.Instance.UIExtendServantChooseWndInstance.SetData(servantInPlayerProperty);
		AllWndInstance.Instance.UIExtendServantWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_CHOOSE_WND);
    }

	private void _ConfirmBtnOnClick(GameObject go)
    {
		if (extendSrvantProperty == null)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			string message = _GetTextName(102270);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, message);
			return;
		}
        // When YuanBao is short, opens the VIP tip with the next VIP level and the shortfall; for
        // example, 30 YuanBao against a cost of 100 passes level+1 and 70.
        if (Player.LocalPlayer.Property.YuanBao.Value < ConstValue.HeroInheritCost.Value)
        {
            int vipNeedLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
            AllWndInstance.Instance.UIExtendServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
            AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD,
                                                                    vipNeedLevel,
                                                                    ConstValue.HeroInheritCost.Value - (int)Player.LocalPlayer.Property.YuanBao.Value);
            return;
        }

		//提示出战英雄
		if (!AllWndInstance.Instance.UIServantWndInstance.IsInitialServant(extendSrvantProperty))
		{
			// For a servant IsInitialServant returns false for, an alert is shown first; only
			// action 1 in its callback goes on to ExtendServant.
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
			AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), _GetTextName(1701), 3, OnConfirmCallBack);    //提示

		}
		else
		{
			ExtendServant(); 
		}
    }

	private void OnConfirmCallBack(int action, ArrayList callBackData = null)
	{
		if (action == 1)
		{
		    ExtendServant();
		}
	}
   
    private void ExtendServant()
    {

		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data((int)servantInPlayerProperty.TemplateID);

		// Counts the source hero's chips before the request, so the result window can show the
		// difference.
		chipCount = LocalPlayerControler.Instance.GetItemCount((uint)heroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
		zhenQiCount = Player.LocalPlayer.Property.ZhenQi.Value;

		PlayerCellInvoker.PlayerRequestHeroInherit(Player.LocalPlayer,
		                                           servantInPlayerProperty.TemplateID,
		                                           extendSrvantProperty.TemplateID);

		UIWaitingResponseWnd.OpenResponseWnd(2f);

        // Ending first keeps repeated confirms from stacking callbacks. The result screen is
        // triggered by the YuanBao change, not by a direct reply.
        _yuanBaoUpdateCallBack.End();
        Player.LocalPlayer.Property.YuanBao.CallbackList.Attach(_yuanBaoUpdateCallBack, _OnYuanBaoUpdateCallBack);

    }

    private void _OnYuanBaoUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        _yuanBaoUpdateCallBack.End();
        // Cancels any pending ShowResultWnd so that only one result window opens.
        StopAllCoroutines();
        StartCoroutine(ShowResultWnd());
    }

    IEnumerator ShowResultWnd()
	{
		// Yielding a plain integer resumes on the next frame, so the window switch runs outside
		// the YuanBao callback.
		yield return 5;

		AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_RESULT_WND);
		AllWndInstance.Instance.UIExtendServantResultWndInstance.SetData(servantInPlayerProperty, extendSrvantProperty, chipCount, zhenQiCount);


		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_WND);

		yield return null;
	}


	public void OnExtendServantChoose()
	{
        UpdateExtendView();
	}
    private void UpdateExtendView()
    {
        if (extendSrvantProperty == null)
        {
            DefaultHeadContainer.SetActive(true);
            RightHeadContainer.SetActive(false);
			ConfirmBtnBackground.spriteName = "HuiSeAnNiu204";
        }
        else
        {
            DefaultHeadContainer.SetActive(false);
            RightHeadContainer.SetActive(true);
			ConfirmBtnBackground.spriteName = "DaAnNiu204";
            // Clears the previous target's head before creating the new one, so repeated picks do
            // not stack heads.
            while(RightHeadContainer.transform.childCount>0)
            {
                NGUITools.Destroy(RightHeadContainer.transform.GetChild(0));
            }
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data((int)extendSrvantProperty.TemplateID);
            GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject();
            itemHead.transform.parent = RightHeadContainer.transform;
            itemHead.transform.localScale = Vector3.one;
            itemHead.transform.localPosition = Vector3.zero;
            UICommonItemHeadComponent servantHead = itemHead.transform.GetComponent<UICommonItemHeadComponent>();
            servantHead.SetData(GameItemType.GAME_ITEM_TYPE_HERO, heroStruct.ID, true,
                extendSrvantProperty.HeroRank, 1, extendSrvantProperty.HeroStar, extendSrvantProperty.HeroLevel);
        }
    }

}
