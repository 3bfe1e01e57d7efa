/*
 * Panel of the servant level-up window. Its right-hand container slides in on Show and out on
 * close, holds one row per configured experience card, and has a button that levels the servant by
 * one. Rows are built on the first SetData and are only rebound to the new servant afterwards.
 * Item-list updates from the local player make every row reread its card count. Closing waits for
 * the slide-out, then backs out of the parent window and, when the back button was used, its
 * parent too.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
///  经验卡升级武将界面
/// </summary>
public class UIServantLevelUpWndComponent : BaseWinPanel
{
    ServantInPlayerProperty servantInPlayerProperty;
	private GameObject BackBtn;
    private GameObject Background;
	private UILabel LevelLimitLabel;

	private GameObject Container;
	private Vector3 mHidePos;
	private Vector3 mShowPos;

	private GameObject LevelUpBtn;

	private GameObject ExpContainer;
	private bool isShowMove;
	private bool isHideMove;

    //经验卡列表
    private List<UIServantLevelUpItemComponent> ServantLevelUpItemComponents = new List<UIServantLevelUpItemComponent>();

    public override void Show()
    {
        base.Show();
		mShowPos = new Vector3(Container.transform.localPosition.x, Container.transform.localPosition.y, 0);
		// The hidden position is 600 units to the right of wherever the container sits when Show
		// runs. The container starts there and tweens back over 0.2 seconds. Example: if it is
		// shown at x=120, it starts at x=720.
		mHidePos = mShowPos + new Vector3(600f, 0f, 0f);

		Container.transform.localPosition = mHidePos;
		// Blocks closing until the tween's oncomplete calls showMoveCmp, which is found by method
		// name.
		isShowMove = true;
        iTween.MoveTo(Container, iTween.Hash("position", mShowPos, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true,"oncompletetarget", this.gameObject, "oncomplete", "showMoveCmp"));
    }

    public override void Hide()
    {
        base.Hide();
    }

	public override void AddReference ()
	{
        base.AddReference();

		Container = transform.Find("AnchorTopRight/Container").gameObject;  //右边整个容器

		BackBtn = transform.Find("AnchorTopLeft/BackBtn").gameObject;
        Background = transform.Find("Cover/Background").gameObject;
		LevelLimitLabel = Container.transform.Find("LevelLimitLabel").GetComponent<UILabel>();

		LevelUpBtn = Container.transform.Find("LevelUpBtn").gameObject;
		ExpContainer = Container.transform.Find("ExpContainer").gameObject;

        transform.localPosition = new Vector3(0, 0, -1000);
	}


	public override void AddEventListener ()
	{
		base.AddEventListener ();

		UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(Background).onClick = _BackBtnOnClick;
        UIEventListener.Get(LevelUpBtn).onClick = _LevelUpBtnOnClick;
        // Item-list changes are routed to _OnItemListUpdateCallBack until RemoveEventListener ends
        // the callback.
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_ItemListUpdateCallBack, _OnItemListUpdateCallBack);
	}

    private ViAsynCallback<ReceiveDataItemProperty> _ItemListUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ItemListUpdateCallBack.End();
        // Clearing the list makes the next initView rebuild row bindings instead of only rebinding
        // the servant.
        ServantLevelUpItemComponents.Clear();
    }


	//赋值
    public void SetData(ServantInPlayerProperty servantInPlayerProperty)
	{
        this.servantInPlayerProperty = servantInPlayerProperty;
		initView();
	}

	private void initView()
	{
        // Rebinding only swaps the servant. Card counts are refreshed by the item-list callback,
        // not here.
        if (ServantLevelUpItemComponents.Count > 0)
        {
            for (int i = 0; i < ServantLevelUpItemComponents.Count; i++)
            {
                ServantLevelUpItemComponents[i].UpdateData(servantInPlayerProperty);
            }
        }
        else
        {

            for (int i = 0; i < ConstValue.ExpShopItemIDList.Value.Count; i++)
            {

                int itemTemplateId = ConstValue.ExpShopItemIDList.Value[i];
                // Rows are matched to the config by child names ItemPrefab_0, ItemPrefab_1 and so
                // on, so the container needs one child per configured card ID. A missing child
                // makes Find return null and this line throws.
                GameObject Go = ExpContainer.transform.Find("ItemPrefab_" + i).gameObject;
                UIServantLevelUpItemComponent com = Go.GetComponent<UIServantLevelUpItemComponent>();
                // The component is added and initialised only once per child, so init is not
                // repeated when rows are rebuilt.
                if (com == null)
                {
                    com = Go.AddComponent<UIServantLevelUpItemComponent>();
                    com.init();
                }

                com.SetData(servantInPlayerProperty, (uint)itemTemplateId, i);
                ServantLevelUpItemComponents.Add(com);
            }
        }

        LevelLimitLabel.text = string.Format(_GetTextName(557), Player.LocalPlayer.Property.Level.Value);
	}


	private void _BackBtnOnClick(GameObject go)
	{
		// Clicks are ignored while either slide runs, so only one close starts.
		if(isShowMove)
		{
			return;
		}
		if(isHideMove)
		{
			return;
		}

		isHideMove = true;

        bool closeParent = false;
        // The back button also closes the parent, while a background tap closes only this window.
        // This choice depends on the button object's name.
        if(go.name == "BackBtn")
        {
            closeParent = true;
        }

		StartCoroutine(CloseEnumerator(closeParent));
	}

    IEnumerator CloseEnumerator(bool closeParent)
	{
		float effectTime = 0.2f;
        iTween.MoveTo(Container, iTween.Hash("position", mHidePos, "time", effectTime, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        // Waits the tween time plus 0.1 seconds so the slide finishes before any window is closed.
        yield return new WaitForSeconds(effectTime + 0.1f);
        isHideMove = false;

        ViewController parentController = _GetController().GetParent();
        if (parentController != null)
        {
            parentController.Back();

            if (closeParent)
            {
                // If a grandparent exists, it steps back. Otherwise the parent is a top window and
                // is destroyed.
                if (parentController.GetParent() != null)
                {
                    parentController.GetParent().Back();
                }
                else
                {
                    cWndManager.Instance.OutCallDestoryResidentWnd(parentController.mWndModule);
                }
            }
        }
        else
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(_GetController().mWndModule);
        }

		yield return null;

	}

    void showMoveCmp()
    {
        isShowMove = false;
    }

    private void _LevelUpBtnOnClick(GameObject go)
    {
        bool CanUse = false;
        // GetComponentsInChildren without includeInactive skips inactive rows, so only active rows
        // count toward stock.
        UIServantLevelUpItemComponent[] comArr = ExpContainer.GetComponentsInChildren<UIServantLevelUpItemComponent>();
        foreach (UIServantLevelUpItemComponent com in comArr)
        {
            if (com.itemCount > 0)
            {
                CanUse = true;
                break;
            }
        }

        if (!CanUse)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(558));
            return;
        }

        // Same level cap as the rows. It is checked after stock, so when there are no cards the
        // stock message is shown instead.
        if (servantInPlayerProperty.HeroLevel >= Player.LocalPlayer.Property.Level.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(560));
            return;
        }

        // Sends a one-level request naming only the servant. No card is named here.
        PlayerCellInvoker.LevelUpServantOneLevel(Player.LocalPlayer, servantInPlayerProperty.TemplateID);
    }


    private void _OnItemListUpdateCallBack(UInt32 eventID, ReceiveDataItemProperty node)
    {
        // Any change in the player's items makes every row reread its count, so buy overlays and
        // icons stay current.
        for (int i = 0; i < ServantLevelUpItemComponents.Count; i++)
        {
            UIServantLevelUpItemComponent com = ServantLevelUpItemComponents[i];
            com.initView();
        }

    }
}
