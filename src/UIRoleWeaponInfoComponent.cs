/*
 * Shows one weapon, chosen by an index, for the current id. SetData passes the id to both detail
 * panels and binds; SetItem changes the index and binds again. _Bind finds the weapon by (_id,
 * _selectIndex), shows the item, its stars and its note. It then shows the combined panel if the
 * weapon is combined, or the uncombined panel otherwise, and passes the index to the visible one.
 * The uncombined panel's combine delegate is relayed through OnCombinedSend.
 */
using UnityEngine;

public class UIRoleWeaponInfoComponent : UIRoleBoardLeftBase
{
	/// <summary>
	/// Called with no arguments when the uncombined panel reports a combine; when it is null, the
	/// report is dropped.
	/// </summary>
	public UIDelegate.Dele OnCombinedSend;
	
	private UIItemTempleteWithName _item;
	private UILabel _introduceCaption;
	private UILabel _introduceLabel;
	
	private int _selectIndex;
	
	private WeaponUnCombinedDetailComponent _unCombinDetail;
	private UIWeaponCombinedDetailComponent _combinDetail;
	private UIEnitityStarsComponent _starsList;

	public override void AddEventListener ()
	{
		base.AddEventListener();
		_unCombinDetail.AddEventListener();
		// The delegate is assigned, not added, so calling AddEventListener again never makes it
		// fire twice.
		_unCombinDetail.OnComBinDele = _CombinDele;
		_combinDetail.AddEventListener();
	}

	public override void RemoveEventListener ()
	{
		base.RemoveEventListener();
		_unCombinDetail.RemoveEventListener();
		_combinDetail.RemoveEventListener();
	}
	
	public override void Show ()
	{
		base.Show ();
		// Both panels are made visible here; the next _Bind hides whichever one does not match the
		// weapon's combined state.
		_unCombinDetail.Show();
		_combinDetail.Show();
	}
	
	public override void Hide ()
	{
		base.Hide ();
		_unCombinDetail.Hide();
		_combinDetail.Hide();
	}
	
	public override void AddReference ()
	{
		base.AddReference ();
		
		_item = transform.Find("Item").GetComponent<UIItemTempleteWithName>();
		_item.AddReference();
		
		_introduceCaption = transform.Find("RoadTemp/Caption").GetComponent<UILabel>();
		_introduceLabel = transform.Find("RoadTemp/Label").GetComponent<UILabel>();
		_unCombinDetail = transform.Find("DetailNotCombined").GetComponent<WeaponUnCombinedDetailComponent>();
		_unCombinDetail.AddReference();
		
		_combinDetail = transform.Find("DetailCombined").GetComponent<UIWeaponCombinedDetailComponent>();
		_combinDetail.AddReference();
		
		_starsList = transform.Find("Stars").GetComponent<UIEnitityStarsComponent>();
		// Six star slots are set up before AddReference builds them.
		_starsList.InitSize(6);
		_starsList.AddReference();

		_SetCaptions();
	}
	
	public override void SetData (ulong id)
	{
		base.SetData (id);
		
		_unCombinDetail.SetData(id);
		_combinDetail.SetData(id);
		
		_Bind();
	}
	
	private void _SetCaptions()
	{
		_SetIntroduceCaption();
	}
	
	private void _SetIntroduceCaption()
	{
		_introduceCaption.text = _GetTextName(130);
	}
	
	private void _SetIntroduceLabel()
	{
		_introduceLabel.text = _GetWeaponStruct().Note;
	}

	protected virtual ArtiFactStruct _GetWeaponStruct()
	{
		// _selectIndex defaults to 0, so until SetItem is called, index 0 is the weapon shown.
		return LocalPlayerControler.Instance.GetWeaponStruct(_id, _selectIndex);
	}
	
	private void _Bind()
	{
		int templateID=_GetWeaponStruct().ID;
		// The template id is cast to uint for the artifact lookup, the same conversion
		// _IsWeaponGot uses.
		uint id = (uint)templateID;
		WeaponDataBase weaponData=new WeaponDataBase();
		weaponData.ItemTemplate=templateID;
		
		_item.Show();
		_item.SetData(weaponData);
	
		int star=LocalPlayerControler.Instance.GetArtifactProperty(id).Star;
		
		_starsList.SetData(star);
		
		_SetIntroduceLabel();
		
		if (_IsWeaponGot())
		{
			_unCombinDetail.Hide();
			
			_combinDetail.Show();
			_combinDetail.SetItem(_selectIndex);
		}
		else
		{
			_unCombinDetail.Show();
			_unCombinDetail.SetItem(_selectIndex);
			
			_combinDetail.Hide();
		}
	}
	
	public virtual void SetItem(int id)
	{
		_selectIndex = id;
		
		_Bind();
	}
	
	void _CombinDele (int index)
	{
		// The index argument is ignored; listeners only learn that a combine happened.
		if (OnCombinedSend != null)
		{
			OnCombinedSend();
		}
	}
	
	private void _GoGahterTypeOnClic(GameObject go)
	{
	}
	
	private void _CombinBtnOnClick(GameObject go)
	{
		string message = _GetTextName(100);
		string title = string.Empty;
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
		AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, message);
	}
	
	private bool _IsIndexValid()
	{
		// Only indices 0, 1 and 2 count as valid.
		return _selectIndex >= 0 && _selectIndex < 3;
	}

	private bool _IsWeaponGot()
	{
		uint id = (uint) _GetWeaponStruct().ID;
		return LocalPlayerControler.Instance.IsWeaponCombined(id);
	}
}
