/*
 * Sale dialog for one stacked plain item. SetData accepts only an ItemProperty, reads its stack
 * size, item ID and sold price, then draws the icon and labels and shows the dialog. The buttons
 * move the chosen quantity between 1 and the stack size and refresh the quantity and total labels.
 * The sale button sends the request for that quantity and closes. init must run first to cache the
 * widgets and hook up the buttons.
 */
using UnityEngine;

public class UIPackageItemSaleComponent : MonoBehaviour
{
	object data;
	ItemStruct itemStruct;
	/// <summary>
	/// The chosen quantity _propCurNum is kept between 1 and this value by the step handlers.
	/// </summary>
	private int _propMaxNum = 0;
	private int _propCurNum = 0;
	private int _propPrice = 0;
	private uint _saleId ;

	private UILabel NameLabel;
	private UILabel PriceLabel;
	private UILabel NumLabel;
	private UILabel CountLabel;
	private GameObject SaleBtn; //出售
	private GameObject PlusBtn;
	private GameObject AddBtn;
	private GameObject MaxBtn;

	private GameObject CloseBtn;
	private GameObject ItemContainer;

	public virtual void init()
	{
		NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
		PriceLabel = transform.Find("PriceInfo/PriceLabel").GetComponent<UILabel>();
		NumLabel = transform.Find("NumInfo/NumLabel").GetComponent<UILabel>();
		CountLabel = transform.Find("CountLabel").GetComponent<UILabel>();
		SaleBtn = transform.Find("Buttons/SaleBtn").gameObject;
		PlusBtn = transform.Find("Buttons/PlusBtn").gameObject;
		AddBtn = transform.Find("Buttons/AddBtn").gameObject;
		MaxBtn = transform.Find("Buttons/MaxBtn").gameObject;

		CloseBtn = transform.Find("P_UIPanel/CloseBtn").gameObject;
		ItemContainer = transform.Find("ItemContainer").gameObject;


		UIEventListener.Get(SaleBtn).onClick = _SaleBtnOnClick;
		UIEventListener.Get(PlusBtn).onClick = _PlusBtnOnClick;
		UIEventListener.Get(AddBtn).onClick = _AddBtnOnClick;
		UIEventListener.Get(MaxBtn).onClick = _MaxBtnOnClick;
		UIEventListener.Get(CloseBtn).onClick = _CloseBtnOnClick;
	}

	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetData(object value)
	{
		data = value;
		// Both counts are reset before the type check, so a rejected call still leaves them at 1.
		_propCurNum = 1;
		_propMaxNum = 1;

		int itemTempID = 0;
		
		if (data is ItemProperty)
		{
			itemTempID = (int)((ItemProperty)data).TemplateID;
			_propMaxNum = ((ItemProperty)data).StackCount;
			_saleId = ((ItemProperty)data).ID;
		}
		else
		{
			// Any other data kind returns without rendering or showing, so the dialog keeps its
			// previous state.
			return ;
		}

		itemStruct = ViSealedDB<ItemStruct>.Data(itemTempID);

			_propPrice = itemStruct.m_SoldPrice;

		initView();
		SetShow(true);
	}
	public void SetShow(bool bShow)
	{
		gameObject.SetActive(bShow);
	}

	void initView()
	{
		if (itemObj != null)
		{
			NGUITools.Destroy(itemObj);
		}
		// The previous icon is destroyed before a new one is made for this item's template.
		itemObj = UICommonItemHeadComponent.CreateItemGameObject(ItemContainer.transform,GameItemType.GAME_ITEM_TYPE_ITEM,itemStruct.ID);
		itemObj.SetActive(true);
		itemObj.transform.localScale = new Vector3(1f, 1f, 1f);
		itemObj.transform.localPosition = new Vector3(0f, 0f, 0f);

		NameLabel.text = itemStruct.Name;

		UpdateNumLabel();
		CountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(623).Name.ToString(), _propMaxNum);
	}

	private void UpdateNumLabel()
	{
		NumLabel.text = string.Format("{0}/{1}", _propCurNum, _propMaxNum);
		// The total is quantity times unit price; for example, 3 × 50 shows 150.
		PriceLabel.text = (_propCurNum * _propPrice).ToString();
	}

	private void _SaleBtnOnClick (GameObject go)
	{
		SoundManager.Instance.PlayUISound (CommonResourceName.UISoundNames [2], 150, 1.0F);
		 
		// Sends the sale by item ID and chosen quantity, marks SALE as the package's pending
		// operation, then closes the dialog.
		PlayerCellInvoker.SaleItem(Player.LocalPlayer,_saleId, _propCurNum);
		AllWndInstance.Instance.PackageInstance.Comp.OpTypeEnum = UIPackageComponent.PackageItemOpEnum.SALE;
		_CloseBtnOnClick(null);
	}
		
	private void _AddBtnOnClick (GameObject go)
	{
		// Incrementing stops at the stack size.
		if (_propCurNum < _propMaxNum)
		{
			_propCurNum++;
			UpdateNumLabel();
		}
	}

	private void _PlusBtnOnClick (GameObject go)
	{
		// Decrementing stops at 1, so a sale never asks for zero.
		if (_propCurNum > 1)
		{
			_propCurNum--;
			UpdateNumLabel();
		}
	}
	private void _MaxBtnOnClick (GameObject go)
	{		
		
			// Jumps straight to the full stack.
			_propCurNum = _propMaxNum;
			UpdateNumLabel();
		
	}
		

	private void _CloseBtnOnClick (GameObject go)
	{
		SetShow(false);
	}
	private GameObject itemObj = null;
}
