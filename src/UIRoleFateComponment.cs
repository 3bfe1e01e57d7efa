/*
 * Rebuilds a list of fate entries each time an id arrives. SetData runs _InitFate, which clears
 * the stored info, destroys the item objects spawned earlier, fills the info, and then hides the
 * template and has the UIGrid lay out its children. _SetFateItemBg gives the passed item the
 * selected background sprites and every other item the unselected ones. UIRoleFateInfo caches its
 * name, state and five star labels on Awake. Its back handler hides the panel and destroys the
 * star objects it has tracked.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRoleFateComponment : UIRoleBoardLeftBase
{
	GameObject _fateItem;
	GameObject _gridRoot;
	GameObject _fateItemInfo;
	GameObject _closeBtn;

	List<FateItemInfo> fateInfo = new List<FateItemInfo>();
	List<FateItemBase> fateItem = new List<FateItemBase>();
	FateItemInfo _curFateItemInfo;
	
	public override void AddEventListener ()
	{
		base.AddEventListener();
	}

	public override void RemoveEventListener ()
	{
		base.RemoveEventListener();
	}

	public override void Show ()
	{
		base.Show ();
	}
	
	public override void Hide ()
	{
		base.Hide ();
	}
	
	public override void AddReference ()
	{
		base.AddReference ();
		_gridRoot = transform.Find("Board/AnchorsRight/FateList/AnchorCenter/Panel/BloodRoot").gameObject;
		_fateItem = transform.Find("Board/AnchorsRight/FateList/AnchorCenter/Panel/Template").gameObject;
		_fateItemInfo = transform.Find("Board/FateInfo").gameObject;
		_closeBtn = transform.Find("Board/AnchorsRight/CloseBtn").gameObject;
		
		transform.localPosition = new Vector3(0,0,-1000);
	}
	
	public override void SetData (ulong id)
	{
		base.SetData (id);
		_InitFate();
	}

	void _InitFate()
	{
		// Clearing first keeps repeated SetData calls from piling up entries and GameObjects from
		// earlier ids.
		_Destroy();
		_SetFateInfo();
		_AddItems();
	}

	void _Destroy()
	{
		fateInfo.Clear();
		
		// Each spawned entry's GameObject is destroyed before the list is emptied, so no scene
		// objects are left unreferenced.
		foreach(var v in fateItem)
			Destroy(v.gameObject);
		
		fateItem.Clear();
	}
	
	void _SetFateInfo()
	{
	}
	
	void _AddItems()
	{
		// The template is deactivated so it never shows as an entry itself; the grid then arranges
		// whatever children remain.
		_fateItem.SetActive(false);
		_gridRoot.GetComponent<UIGrid>().repositionNow = true;
		_gridRoot.GetComponent<UIGrid>().Reposition();
	}

	void _SetFateItemBg( FateItemBase fateItemBase)
	{
		foreach(FateItemBase item in fateItem)
		{
			// Items are matched by reference, so only the exact instance passed in gets the
			// selected sprites.
			if(item == fateItemBase)
			{
				item.SetItemBgSpriteName("XuanZhongDiBan","XuanZhongDiBanDiGuang");
			}
			else
			{
				item.SetItemBgSpriteName("WeiXuanZhongDiBan","WeiXuanZhongDiBanDiGuang");
			}
		}
	}
}

public class UIRoleFateInfo : MonoBehaviour
{
	UILabel _heroName;
	GameObject HeadContainer;
	FateItemInfo _fateItemInfo;
	UILabel _fateStateLabel;
	List<UILabel> _starDec = new List<UILabel>();
	List<GameObject> _starList = new List<GameObject>();
	
	void Awake()
	{
		HeadContainer = transform.Find("HeadContainer").gameObject;
		_heroName = transform.Find("Text/Name").GetComponent<UILabel>();
		_fateStateLabel = transform.Find("Text/State").GetComponent<UILabel>();
		// The loop runs for index 1 through 5 and caches the labels under StarItem1 to StarItem5.
		for(int index = 1; index < 6;++index)
		{
			_starDec.Add(transform.Find("Star/StarItem" + index + "/Label").GetComponent<UILabel>());
		}
	}
	
	void _BackBtnOnClick(GameObject go)
	{
		gameObject.SetActive(false);
		foreach(GameObject obj in _starList)
		{
			Destroy(obj);
		}
		
		_starList.Clear();
	}
}
