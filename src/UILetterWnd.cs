/*
 * Hosts the letter panel and picks which letter to show by level ID. AddReference finds or adds
 * the panel component. SetData looks up the letter whose ShowLevelID matches, marks it as shown
 * and fills the panel. Shown letters are tracked in a dictionary held in memory, and helper
 * methods report whether a letter exists, is still valid and should show automatically.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class UILetterWnd : ViewController
{
	private UILetterComonent _comp = null;
	/// <summary>
	/// Level IDs whose letter this window object has shown; entries are only ever set to true.
	/// </summary>
	private Dictionary<uint, bool> _dictLetter = new Dictionary<uint, bool>();
	public UILetterWnd( WndModuleDefine.WNDMODULE model, string wndName, string prefabName ):
		base( model, wndName, prefabName, -1 )
	{
		
	}
	
	public UILetterComonent comp
	{
		get { return _comp; }
	}
	public override void Show()
	{
		base.Show();
	}

	public override void Hide ()
	{
		base.Hide();
    }
	
	public override void Open()
	{
		base.Open();

	}

	public override void Back()
	{
        base.Back();
	}
	
	public override void AddEventListener ()
	{
		base.AddEventListener ();

	}
	
	public override void AddReference ()
	{
		base.AddReference();

        // If the Anchors child lacks the component, one is added, so _comp is set whenever Anchors
        // exists.
        _comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UILetterComonent>();
		if (null == _comp)
			_comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILetterComonent>();

        AddSubPanel(_comp);
	}

    public void SetData(uint levelID)
    {
        // Init re-resolves the panel's references before each fill.
        _comp.Init();
        LetterStruct ls = getLetterStruct(levelID);
        if (null != ls)
        {
            // A letter is marked shown only when it is found; a missing one is logged and leaves
            // the panel unchanged.
            MarkLetterDisplayed(levelID);
            _comp.SetData(ls);
        }
        else
        {
            HayDebug.LogError(string.Format("can't find the letter id = {0}'s LetterStruct!", levelID));
        }
    }

    LetterStruct getLetterStruct(uint levelID)
    {
        List<LetterStruct> listStructs = ViSealedDB<LetterStruct>.Datas;
        // The scan starts at index 1, so the table's first entry is never returned. The first
        // later entry with a matching ShowLevelID wins, and no match gives null.
        int index = 1;
        while ((index < listStructs.Count) && (listStructs[index].ShowLevelID != levelID))
        {
            index++;
        }
        if (index < listStructs.Count)
        {
            return listStructs[index];
        }
        return null;
    }

    public bool isLetterDisplayed(uint levelID)
    {
        bool isDisplayed = false;
        // An unknown level ID counts as not displayed.
        if (_dictLetter.TryGetValue(levelID, out isDisplayed))
        {
            return isDisplayed;
        }
        return false;
    }

    public bool isLetterExistAndValid(uint levelID)
    {
        LetterStruct ls = getLetterStruct(levelID);
        if (null == ls)
        {
            return false;
        }
        // A letter stays valid only until its HideLevelID space is open.
        bool isValid = !LocalPlayerControler.Instance.IsSpaceOpen((uint)ls.HideLevelID, false);
        return isValid;
    }

    public bool isLetterAutoShow(uint levelID)
    {
        LetterStruct ls = getLetterStruct(levelID);
        if (null == ls)
        {
            return false;
        }
        // Any nonzero AutoShow value means the letter shows automatically.
        return ls.AutoShow != 0;
    }

    public void MarkLetterDisplayed(uint levelID)
    {
        _dictLetter[levelID] = true;
    }

    
}
