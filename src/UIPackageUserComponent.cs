/*
 * Lists the local player's servants as UIPropUserItem rows, building them once on Start from
 * clones of a template child. It also holds an item ID set by SetItemId and returned by GetItemId,
 * and UpdateServantItem asks every row to refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPackageUserComponent : MonoBehaviour
{
	private GameObject _propUserViewClose = null;
	private GameObject _propUserItem = null;
	private UIGrid propUserGrid;
	/// <summary>
	/// Keyed by servant TemplateID. Dictionary.Add throws if two servants share one.
	/// </summary>
	Dictionary<ulong,UIPropUserItem> _propItems = new Dictionary<ulong, UIPropUserItem>();
	ulong _itemId;
	void Start()
	{
		AddReference();
	}
	public void AddReference()
	{ 
		_propUserItem = transform.Find("PropUserItem").gameObject;
		_propUserViewClose = transform.Find("close").gameObject;
		propUserGrid = transform.Find("PropUserList/Grid").GetComponent<UIGrid>();

		AddEventListener();
		_AddItem();
	}

	public void AddEventListener()
	{
		UIEventListener.Get(_propUserViewClose).onClick = _CloseBtnOnClick;
	}

	private void _CloseBtnOnClick(GameObject go)
	{
		this.gameObject.SetActive(false);
	}

	public void _AddItem()
	{
		for(int i=0;i<Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count;i++)
		{
			ServantInPlayerProperty servantData = (ServantInPlayerProperty)Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property;

			GameObject Servant_Obj = NGUITools.AddChild(propUserGrid.gameObject, _propUserItem.gameObject);

			Servant_Obj.SetActive(true);
			UIPropUserItem Prop_User_Item = Servant_Obj.GetComponent<UIPropUserItem>();
			// Each row receives this component along with the servant's template ID.
			Prop_User_Item.SetData(this,servantData.TemplateID);
			_propItems.Add(servantData.TemplateID, Prop_User_Item);
		}

		// Sets repositionNow so the grid lays out the new rows on its next update.
		propUserGrid.repositionNow = true;
	}

	public void SetItemId(ulong itemId)
	{
		_itemId = itemId;
	}

	public ulong GetItemId()
	{
		return _itemId;
	}
	public void UpdateServantItem()
    {
		foreach(ulong key in _propItems.Keys)
		{
			_propItems[key].UpdataItemData();
		}
    }
}
