/*
 * Sell dialog for one inventory item. Awake caches labels and buttons and wires their clicks, and
 * SetData loads a stack and its unit sale price. The buttons then move a quantity between 1 and
 * the stack size, refreshing the count and total labels each time. The sale button passes the item
 * ID and chosen quantity to PlayerCellInvoker.SaleItem for the local player and hides the dialog.
 */
using UnityEngine;

///出售物品的组件
public class SalePropComponent : MonoBehaviour
{

	private int _propMaxNum;
	private int _propCurNum;
	private int _propPrice;

	private UILabel _priceLabel;
	private UILabel numLabel;
	private UILabel _gainLabel;
	private UILabel _itemName;

	private GameObject _closeBtn;
	private GameObject _plusBtn;
	private GameObject _addBtn;
	private GameObject _maxNumBtn;
	private GameObject _saleBtn;

	private PackageItemDataBase _data;

	private void Awake()
	{
		_priceLabel = transform.Find("Info/PriceInfo/Price").GetComponent<UILabel>();
		numLabel = transform.Find("Info/NumInfo/Num").GetComponent<UILabel>();
		_gainLabel = transform.Find("Info/GainInfo/Gain").GetComponent<UILabel>();
		_itemName = transform.Find("Item/NameLabel").GetComponent<UILabel>();

		_closeBtn = transform.Find("P_UIPanel/CloseBtn").gameObject;
		_plusBtn = transform.Find("Buttons/PlusPropNum").gameObject;
		_addBtn = transform.Find("Buttons/AddPropNum").gameObject;
		_maxNumBtn = transform.Find("Buttons/MaxNum").gameObject;
		_saleBtn = transform.Find("Buttons/Sale").gameObject;

		_AddListener();
	}

	/// <summary>
	/// Each call resets the quantity to 1 and takes the maximum from the stack's Num; with Num 0
	/// the label reads 1/0 and the add button does nothing, since 1 &gt;= 0.
	/// </summary>
	public void SetData(PackageItemDataBase data)
	{
		_data = data;
		_propCurNum = 1;
		_propMaxNum = data.Num;

		ItemStruct its = ViSealedDB<ItemStruct>.Data(data.ItemTemplate);


		_propPrice = its.m_SoldPrice;
		_itemName.text = its.Name;

		_SetPrice();
		_SetGain();
		_SetNum();


	}

	private void _AddListener()
	{
		UIEventListener.Get(_closeBtn).onClick = _CloseOnClick;
		UIEventListener.Get(_plusBtn).onClick = _PlusOnClick;
		UIEventListener.Get(_addBtn).onClick = _AddOnClick;
		UIEventListener.Get(_saleBtn).onClick = _SaleOnClick;
		UIEventListener.Get(_maxNumBtn).onClick = _MaxOnClick;
	}

	private void _SetPrice()
	{
		_priceLabel.text = _propPrice.ToString();
	}

	private void _SetGain()
	{
		// The total is quantity times unit price, e.g. 3 × 25 = 75.
		_gainLabel.text = (_propCurNum * _propPrice).ToString();
	}

	private void _SetNum()
	{
		numLabel.text = string.Format("{0}/{1}", _propCurNum, _propMaxNum);
	}

	private void _PlusOnClick(GameObject go)
	{
		// Lower bound: the quantity never drops below 1.
		if (_propCurNum <= 1)
		{
			return;
		}

		_propCurNum--;
		_SetNum();
		_SetGain();
	}

	private void _CloseOnClick(GameObject go)
	{
		gameObject.SetActive(false);
	}

	private void _MaxOnClick(GameObject go)
	{
		_propCurNum = _propMaxNum;
		_SetNum();
		_SetGain();
	}

	private void _SaleOnClick(GameObject go)
	{
		PlayerCellInvoker.SaleItem(Player.LocalPlayer, _data.ID, _propCurNum);
		gameObject.SetActive(false);
	}

	private void _AddOnClick(GameObject go)
	{
		// Upper bound: the quantity stops at the stack size.
		if (_propCurNum >= _propMaxNum)
		{
			return;
		}

		_propCurNum++;
		_SetNum();
		_SetGain();
	}


}
