/*
 * Lists the player's servants that can receive an inheritance from the servant stored in the
 * choose window's servantInPlayerProperty, filtered by hero special type tabs. AddReference builds
 * the tab strip once, and each tab click rebuilds the list through initView. initView skips the
 * source servant and any servant of a different DefinitionType, sorts the rest and hands them to
 * the drag panel. Clicking an item checks DefinitionType against the selected hero, writes the
 * choice into the extend window's component and goes back to the parent window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class UIExtendServantChooseWndComponent : BaseWinPanel
{
	#region variable

	private GameObject CloseBtn;
	private UIDragPanelOptimise _dragPanel;
	private UIGridContainer Grid;

	private GameObject TipContainer;
	private UITabContainerComponent tabContainerComponent;

	/// <summary>
	/// Guards AddReference so the lookups and the AddComponent in initTabContainer run once per
	/// instance; a second run would add another UITabContainerComponent.
	/// </summary>
	private bool isInit = false;
	#endregion

	#region interface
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

		if (isInit)
		{
			return;
		}

		isInit = true;

		CloseBtn = transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
		_dragPanel = transform.Find("AnchorCenter/ScrollView").GetComponent<UIDragPanelOptimise>();
		Grid = transform.Find("AnchorCenter/ScrollView/Grid").GetComponent<UIGridContainer>();
		TipContainer = transform.Find("AnchorCenter/TipContainer").gameObject;

		initTabContainer();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(CloseBtn).onClick = _CloseBtnOnClick;
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	public override void DeleteEventListener()
	{
		base.DeleteEventListener();
	}

	#endregion

	#region 初始化Tab

	public void initTabContainer()
	{
		// Four tabs in this fixed order: SortIndex is the list position and TabIndex is the enum's
		// integer value.
		List<UIFormationWnd.HeroSpecialType> heroSpecialTypeList = new List<UIFormationWnd.HeroSpecialType>();
		heroSpecialTypeList.Add(UIFormationWnd.HeroSpecialType.All);
		heroSpecialTypeList.Add(UIFormationWnd.HeroSpecialType.SpecialType1);
		heroSpecialTypeList.Add(UIFormationWnd.HeroSpecialType.SpecialType2);
		heroSpecialTypeList.Add(UIFormationWnd.HeroSpecialType.SpecialType3);

		List<UITabContainerComponent.TabDataStruct> tabTypeList = new List<UITabContainerComponent.TabDataStruct>();
		for (int i = 0; i < heroSpecialTypeList.Count; i++)
		{
			UITabContainerComponent.TabDataStruct tabData = new UITabContainerComponent.TabDataStruct();
			tabData.SortIndex = i;
			tabData.TabIndex = (int)heroSpecialTypeList[i];
			// Each tab label is the text entry found at 1389 plus the tab's enum value.
			tabData.TabName = _GetTextName(1389 + tabData.TabIndex);

			tabTypeList.Add(tabData);
		}
		GameObject tabContainer = transform.Find("AnchorCenter/TabContainer").gameObject;
		tabContainerComponent = tabContainer.AddComponent<UITabContainerComponent>();
		tabContainerComponent.init(_TabOnClick);
		// The first entry, All, is passed as the initially selected tab.
		tabContainerComponent.SetData(tabTypeList, (int)heroSpecialTypeList[0], true);
	}


	void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
	{
		//更新标签的UI
		Component.UpdateTabSelectView(data);
		initView(data);
	}

	/// <summary>
	/// 初始化可继承的侍从列表
	/// </summary>
	void initView(UITabContainerComponent.TabDataStruct tabData)
	{
		List<ReceiveDataServantInPlayerProperty> servantInPlayerPropertyArr = new List<ReceiveDataServantInPlayerProperty>();
		HeroStruct fromServantHeroStruct = ViSealedDB<HeroStruct>.Data(AllWndInstance.Instance.UIExtendServantChooseWndInstance.servantInPlayerProperty.TemplateID);

		foreach (ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> servantInPlayerPropertyNode in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
		{
			ReceiveDataServantInPlayerProperty servantInPlayerProperty = servantInPlayerPropertyNode.Property;

			// The source servant, matched by TemplateID, is left out of its own target list.
			if (servantInPlayerProperty.TemplateID == AllWndInstance.Instance.UIExtendServantChooseWndInstance.servantInPlayerProperty.TemplateID)
			{
				continue;
			}
			HeroStruct toServantHeroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID.Value);
			// Only servants sharing the source hero's DefinitionType are offered.
			if (fromServantHeroStruct.DefinitionType != toServantHeroStruct.DefinitionType)
			{
				continue;
			}

			// The All tab keeps every remaining servant; other tabs keep only those whose
			// HeroSpecialType equals the tab's enum value.
			if (tabData.TabIndex == (int)UIFormationWnd.HeroSpecialType.All)
			{
				servantInPlayerPropertyArr.Add(servantInPlayerProperty);
			}
			else
			{
				if (toServantHeroStruct.HeroSpecialType == tabData.TabIndex)
				{
					servantInPlayerPropertyArr.Add(servantInPlayerProperty);
				}
			}
		}

		servantInPlayerPropertyArr.Sort(SortData);

		// An empty result hides the scroll view and shows TipContainer instead.
		if (servantInPlayerPropertyArr.Count > 0)
		{
			//更新侍从列表
			TipContainer.SetActive(false);
			_dragPanel.gameObject.SetActive(true);
			// _OnRefreshItemCallback fills each item GameObject the panel supplies; the current
			// tab's index is passed as a string.
			_dragPanel.Begin<ReceiveDataServantInPlayerProperty>(servantInPlayerPropertyArr, _OnRefreshItemCallback, 3, tabContainerComponent.GetCurrentData().TabIndex.ToString());
		}
		else
		{
			TipContainer.SetActive(true);
			_dragPanel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 按照指定的阵营进行排序
	/// </summary>
	int SortData(ReceiveDataServantInPlayerProperty a, ReceiveDataServantInPlayerProperty b)
	{
		//根据指定的阵营，阵营相同的优先排列
		int selectDefinitionType = AllWndInstance.Instance.UIExtendServantChooseWndInstance.heroStruct.DefinitionType;
		// Servants matching the selected hero's DefinitionType score 0 and others 1000, so matches
		// come first. For example, a matching and b not gives 0 against 1000 and returns -1. Equal
		// scores return 0, and List.Sort is not stable, so order inside each group is not kept.
		HeroStruct aHeroStruct = ViSealedDB<HeroStruct>.Data(a.TemplateID.Value);
		HeroStruct bHeroStruct = ViSealedDB<HeroStruct>.Data(b.TemplateID.Value);
		int aNum = aHeroStruct.DefinitionType == selectDefinitionType ? 0 : 1000;
		int bNum = bHeroStruct.DefinitionType == selectDefinitionType ? 0 : 1000;
		if (aNum > bNum)
		{
			return 1;
		}
		else if (aNum < bNum)
		{
			return -1;
		}
		else
		{
			return 0;
		}
	}

	void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		// A GameObject that already carries the item component is only rebound to new data; the
		// component and its click callback are added the first time only.
		ReceiveDataServantInPlayerProperty servant = (ReceiveDataServantInPlayerProperty)dataElement;

		UIExtendServantChooseItemComponent item = go.GetComponent<UIExtendServantChooseItemComponent>();

		if (item == null)
		{
			item = go.AddComponent<UIExtendServantChooseItemComponent>();
			item.init(OnItemClickCallBack);
		}

		item.SetData(servant);
	}

	private void OnItemClickCallBack(GameObject go, ReceiveDataServantInPlayerProperty data)
	{
		int selectDefinitionType = AllWndInstance.Instance.UIExtendServantChooseWndInstance.heroStruct.DefinitionType;

		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(data.TemplateID.Value);

		// A servant of another DefinitionType is refused with a touch notice, and the current
		// choice stays as it was.
		if (heroStruct.DefinitionType != selectDefinitionType)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			string message = ViSealedDB<UITextStruct>.Data(1460).Name;
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, message);
			return;
		}

		// Stores the pick on the extend window. Going back through _CloseBtnOnClick lets
		// UIExtendServantWnd.Back refresh its right-hand head from this value.
		AllWndInstance.Instance.UIExtendServantWndInstance.Comp.extendSrvantProperty = (ServantInPlayerProperty)data;
		_CloseBtnOnClick(null);
	}

	private void _CloseBtnOnClick(GameObject go)
	{
		_GetController().GetParent().Back();
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)RESOURCES.FUNCTION_CLOSE_2], 150, 1.0f);
	}

	#endregion
}
