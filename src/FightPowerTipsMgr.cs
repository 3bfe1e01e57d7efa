/*
 * Shows a tip window with a cancel button, a confirm button and a row of entry cells built from a
 * flat config list. A caller passes in a confirm callback through SetCallBack, which also shows
 * the window. Awake fills the labels from the text table, prepares the template, clones it into
 * the grid and wires the click handlers. Confirm runs the stored callback once and then clears it,
 * so later clicks do nothing until SetCallBack is called again. Cancel only hides the window and
 * leaves any callback stored.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightPowerTipsMgr : MonoBehaviour {

	public GameObject CancelBtnObj;
	public GameObject SureFightBtnObj;
	public UILabel CancelBtnLb;
	public UILabel SureFightLb;
	public UILabel TipsLb;
	public UIGrid CenterEnterGrid;
	public UISettleSystemTemplate _template;

	/// <summary>
	/// Pending confirm callback; null means there is nothing to run.
	/// </summary>
	UIDelegate.Dele _onSureFight;
	GameObject mGameObj;
	/// <summary>
	/// Entry cells cloned from _template, kept so _DestroyWnds can remove them before a rebuild.
	/// </summary>
	List<GameObject> _wndList = new List<GameObject>();
	void Awake()
	{
		TipsLb.text = _GetTextName (53009);
		CancelBtnLb.text = _GetTextName (184);
		SureFightLb.text = _GetTextName (53010);
		// The template gets its references set before _InitWnds clones it.
		_template.AddReference ();
		_InitWnds ();
		UIEventListener.Get (CancelBtnObj).onClick = CancelBtnOnClick;
		UIEventListener.Get (SureFightBtnObj).onClick = SureBtnOnClick;
	}

	public void SetCallBack(UIDelegate.Dele callBack)
	{
		_onSureFight = callBack;
		Show ();
	}

	void CancelBtnOnClick(GameObject go)
	{
		Hide ();
	}

	void SureBtnOnClick(GameObject go)
	{
		if (_onSureFight != null) {
			_onSureFight ();
			// Cleared after the call so a second click cannot run it again.
			_onSureFight = null;
		}
	}

	void _InitWnds()
	{
		_DestroyWnds ();
		var configList = ConstValue.Value_FightPowerTipsGoToConfig.Value;
		int totalCount = configList.Count;
		// The config list is read in groups of four strings: icon, name, config text and a module
		// number. cellCount is the number of full groups, so 9 strings give 2; a trailing
		// incomplete group never adds a cell.
		int cellCount = totalCount / 4; int module = 0; string config = string.Empty; 
		string icon = string.Empty; string name = string.Empty;
		for(int i = 0; i < totalCount; i++)
		{
			int configIndex = i % 4; string configValue = configList[i];
			if (configIndex == 0) 
			{
				icon = configValue;
			} 
			else if (configIndex == 1) 
			{
				name = configValue;
			} 
			else if (configIndex == 2) 
			{
				config = configValue;
			} 
			else if (configIndex == 3) 
			{
				// int.Parse throws on a non-numeric fourth string, which stops the rest of the
				// build.
				module = int.Parse(configValue);
				// The index is i + 1, so the first group (i = 3) gets 4 and the second gets 8. The
				// arguments land in _AddWnd's icon, name and description parameters in that order.
				_AddWnd(i + 1, module, config, icon, name, cellCount);
			}
		}
		CenterEnterGrid.Reposition();
		// The template is hidden after cloning so only the clones show.
		_template.gameObject.SetActive(false);
	}

	void _AddWnd(int index, int module, string icon, string name, string description, int count)
	{
		float center = count / 2f;
		UISettleSystemTemplate template = NGUITools.AddChild(CenterEnterGrid.gameObject, _template.gameObject).GetComponent<UISettleSystemTemplate>();
		template.name = index.ToString();
		template.AddReference();
		template.AddEventListener();
		template.SetData(module,icon,name,description);
		template.IsFightPowerTipsEnter = true;
		// The icon's collider is switched on so the clone receives clicks.
		template.transform.Find("Root/Icon").GetComponent<BoxCollider>().enabled = true;
		// x is the index times the grid cell width; for example, index 4 with cellWidth 100 gives
		// 400. The Reposition in _InitWnds runs after every cell is added.
		template.transform.localPosition = new Vector3(index * CenterEnterGrid.cellWidth, 0 , 0);
		_wndList.Add(template.gameObject);
	}

	protected virtual string _GetTextName(int id)
	{
		return ViSealedDB<UITextStruct>.Data(id).Name;
	}
	
	protected virtual string _GetTextNote(int id)
	{
		return ViSealedDB<UITextStruct>.Data(id).Note;
	}



	void _DestroyWnds()
	{
		// Each clone is destroyed before the list is cleared, so none is left in the grid.
		for(int i = _wndList.Count - 1; i >= 0; i--)
		{
			NGUITools.Destroy(_wndList[i]);
		}
		_wndList.Clear();
	}

	public void Show()
	{
		MyGameObj.SetActive(true);
	}

	public void Hide()
	{
		MyGameObj.SetActive(false);
	}

	public GameObject MyGameObj
	{
		// Caches gameObject on first access.
		get { if(mGameObj == null) { mGameObj = gameObject; } return mGameObj; }
	}
}
