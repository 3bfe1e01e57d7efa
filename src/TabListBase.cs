/*
 * Keeps a set of tab children named Tab0, Tab1 and so on under this object, and keeps one of them
 * selected. InitContainerSize must run first: it rebuilds _boxList from those children and wires
 * each tab's references, listeners and selection callback. It then gives subclasses a per-tab hook
 * through _InitSlot. A tab click routes back into SetSelected, which clears every tab, marks the
 * chosen one and forwards the index through OnItemSelected. SetDataList fills the built tabs in
 * order.
 */
using System.Collections.Generic;
using UnityEngine;

public class TabListBase : BaseSubPanelComp
{

    #region setdata part
    /// <summary>
    /// Raised with the new index after the tabs' visuals are updated; null means nobody is
    /// listening.
    /// </summary>
    public UIDelegate.Dele<int> OnItemSelected = null;

    protected int _selectedSlotType = 0;
    
    protected int _containerSize = 8;
    
    protected List<BaseTab> _boxList = new List<BaseTab>();



    #endregion

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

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
    }

    /// <summary>
    /// Rebuilds the whole list, so calling it again discards the previous BaseTab entries; for
    /// example, size 3 binds Tab0, Tab1 and Tab2.
    /// </summary>
    public virtual void InitContainerSize(int size)
    {
        _containerSize = size;
        _InitBoxList();
    }


    public virtual void SetSelected(int index)
    {
        for (int i = 0; i < _boxList.Count; i++)
        {
            _boxList[i].SetSelected(false);
        }

        // index must be a valid tab position; an out-of-range value throws here, after every tab
        // has already been deselected.
        _boxList[index].SetSelected(true);

        _selectedSlotType = index;

        if (OnItemSelected != null)
        {            
            OnItemSelected(index);
        }

    }

    /// <summary>
    /// Entries past the built tab count are ignored, and tabs with no matching entry keep their old
    /// data: 5 items over 3 tabs fill only tabs 0 to 2.
    /// </summary>
    public virtual void SetDataList(List<BaseTabData> dataList)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            if (i < _boxList.Count)
            {
                _boxList[i].SetData(dataList[i]);
            }
        }
    }
    
    private void _InitBoxList()
    {
        _boxList.Clear();
        
        GameObject listGo =transform.gameObject;
        
        for (int i = 0; i < _containerSize; i++)
        {
            string boxNamePath = "Tab" + (i).ToString();
            // Transform.Find returns null for a missing child, so every TabN up to
            // _containerSize-1 must exist, or .gameObject throws.
            GameObject boxGo = listGo.transform.Find(boxNamePath).gameObject;
            
            BaseTab itembase = _InitSlotBaseN(boxGo);   

            itembase.AddReference();
            itembase.AddEventListener();
            // Tab clicks route into this list's SetSelected, so deselecting the others and
            // notifying OnItemSelected happen together.
            itembase.OnItemSelected = SetSelected;
            _boxList.Add(itembase);
            
            _InitSlot(i);
        }
    }
    
     /// <summary>
     /// Override to fetch a BaseTab subtype; the default returns whatever BaseTab component the
     /// child carries, or null.
     /// </summary>
     protected virtual BaseTab _InitSlotBaseN(GameObject go)
    {
        BaseTab uisb =go.GetComponent<BaseTab>();
        return uisb;
    }

    protected virtual void _InitSlot(int index)
    {
        _InitSlot(_boxList[index]);
    }

    /// <summary>
    /// Empty hook, called once per tab after that tab is added to _boxList; subclasses customise a
    /// single tab here.
    /// </summary>
    protected virtual void _InitSlot(BaseTab item)
    {
    }

}
