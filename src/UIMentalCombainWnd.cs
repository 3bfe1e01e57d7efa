/*
 * Caches, for each book rank, whether the player holds enough books to combine, and looks up
 * transform costs from a table that is built once when the window binds its component. The window
 * opens inside the shared bottom window, which sends its close button to the component's back
 * handler. GetCombineStateByRank feeds HasTip, which other panels call to show a red dot.
 * GetTransitionCost needs AddReference to have run first, because it reads the two dictionaries
 * that initMccs fills.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// Row model for one book in the combine list; its selection flag notifies one listener, which the
/// row showing it sets.
/// </summary>
public class UIMentalCombineItemData
{
    public MentalBookStruct mentalBookStruct;
    public MentalBookProperty mentalProperty;
    private bool _selected = false;
    public UIMentalCombineItemData.onSelectEventHandler onSelect;

    public delegate void onSelectEventHandler(UIMentalCombineItemData data);

    /// <summary>
    /// The setter fires onSelect on every assignment, even when the value does not change.
    /// </summary>
    public bool isSelected
    {
        get
        {
            return _selected;
        }
        set
        {
            _selected = value;
            if (onSelect != null)
            {
                onSelect(this);
            }
        }
    }

}

public class UIMentalCombainWnd : ViewController
{

    private UIMentalCombain _comp;
    /// <summary>
    /// Starts true, so the first query for each rank is computed; while it is false, cached results
    /// in dictCombineTip are returned unchanged.
    /// </summary>
    private bool _isDirty = true;
    private Dictionary<int, bool> dictCombineTip = new Dictionary<int, bool>();
    

    public UIMentalCombainWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) 
        : base(model, wndName, prefabName, -1)
    {
        
    }

    public UIMentalCombain Comp
    {
        get
        {
            return _comp;
        }
    }

	/// <summary>
	/// The opening buttons set this to combine or transition mode before they call SetData.
	/// </summary>
	public UIMentalCombain.UI_State defaultShowState;

    public override void Open()
    {
        base.Open();
        // Registers this window with the bottom window and gives it a close callback that runs the
        // component's back button handler.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, new UIDelegate.Dele(_OnCloseCallBack), 1615);
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, new UIDelegate.Dele(_OnCloseCallBack), 1615);
        base.Show();
    }

	public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // After a child pops, the bottom window is set one depth above this window's panel, so
        // NGUI keeps drawing it on top.
        AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }
	
	public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    private void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }
	
    public override void AddReference()
    {
        // Reuses the component on the Anchors child, or adds one if the prefab has none, then
        // registers it as a sub panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMentalCombain>();

        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMentalCombain>();
        }
        AddSubPanel(_comp);
        // init builds the cost tables only on the first bind; later binds keep them.
        init();
    }
	
	public void SetData()
    {

        if (_comp != null)
        {
            _comp.SetData();
        }
    }

	
	public bool isCombineStateDirty
    {
        get { return _isDirty; }
        set { _isDirty = value; }
    }

    public bool GetCombineStateByRank(int rank)
    {
        bool cachedState = false;
        // A cached value is used only when one exists and the dirty flag is clear; otherwise the
        // rank is recomputed and stored.
        if (dictCombineTip.TryGetValue(rank, out cachedState) && !_isDirty)
        {
            return cachedState;
        }
        List<MentalBookProperty> list;
        if (!AllWndInstance.Instance.MentalWndInstance.dictRank.TryGetValue(rank, out list))
        {
            dictCombineTip[rank] = false;
        }
        else
        {
            int count = list.Count;
            if (count >= AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT)
            {
                // Counts books with EquipHero below 1000 and StrengthLevel 1. For example, with
                // COMBINE_NEED_COUNT 3 and four books of which one fails a test, three remain and
                // the rank is reported as combinable.
                int unEquipAndLevel1Count = 0;

                for (int i = 0; i < count; i++)
                {
                    if (list[i].EquipHero < 1000u)
                    {
                        if (list[i].StrengthLevel == 1)
                        {
                            unEquipAndLevel1Count++;
                        }
                    }
                }
                if (unEquipAndLevel1Count >= AllWndInstance.Instance.MentalWndInstance.COMBINE_NEED_COUNT)
                {
                    dictCombineTip[rank] = true;
                }
                else
                {
                    dictCombineTip[rank] = false;
                }
            }
            else
            {
                dictCombineTip[rank] = false;
            }
        }
        return dictCombineTip[rank];
    }

    public bool HasTip()
    {
        // Checks ranks from MIN_MENTAL_RANK up to but not including MAX_MENTAL_RANK, and stops at
        // the first combinable one; each call may refresh cache entries.
        for (int i = AllWndInstance.Instance.MentalWndInstance.MIN_MENTAL_RANK; i < AllWndInstance.Instance.MentalWndInstance.MAX_MENTAL_RANK; ++i )
        {
            if (GetCombineStateByRank(i))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Cost for each rank and change count, keyed by GetMccsKey.
    /// </summary>
    private Dictionary<uint, uint> _dictMccsCost = new Dictionary<uint, uint>();
    /// <summary>
    /// Highest change count the table lists for each rank, used to clamp lookups.
    /// </summary>
    private Dictionary<uint, uint> _dictMaxCount = new Dictionary<uint, uint>();
    bool bInited = false;
    private void init()
    {
        if (!bInited)
        {
            initMccs();
            bInited = true;
        }
    }
    private void initMccs()
    {
        _dictMccsCost.Clear();
        _dictMaxCount.Clear();
        List<MentalChangeCostStruct> list = ViSealedDB<MentalChangeCostStruct>.Datas;
        // Reads table entries from index 1, so the entry at index 0 is not loaded.
        for (int i = 1, length = list.Count; i < length; i++)
        {
            MentalChangeCostStruct mccs = list[i];
            uint rank = (uint)mccs.MentalRank;
            uint count = (uint)mccs.MentalChangeCount;
            int cost = mccs.ChangeCost;
            uint key = GetMccsKey(rank, count);
            _dictMccsCost[key] = (uint)cost;
            // Keeps the largest count seen for each rank; for rows of rank 2 with counts 1, 3, 2
            // the stored maximum is 3.
            uint max = 0;
            if (_dictMaxCount.TryGetValue(rank, out max))
            {
                if (count > max)
                {
                    _dictMaxCount[rank] = count;
                }
            }
            else
            {
                _dictMaxCount[rank] = count;
            }
        }
    }

    /// <summary>
    /// Packs rank and count into one key; rank 3 with count 2 gives 302. Keys stay distinct only
    /// while count is below 100.
    /// </summary>
    public uint GetMccsKey(uint rank, uint count)
    {
        return rank * 100 + count;
    }

    /// <summary>
    /// Cost of the next transform of a book's rank. The player's change count for that rank plus
    /// one is clamped to the highest count in the table. For example, with 4 changes done and a
    /// table maximum of 3, the cost for count 3 is used. It returns 0 when itemData is null.
    /// </summary>
    public uint GetTransitionCost(UIMentalCombineItemData itemData)
    {
        if (itemData!=null)
        {
            uint rank = (uint)itemData.mentalBookStruct.MentalRankValue;
            ViStreamUInt32 key = new ViStreamUInt32(rank);
            ReceiveDataUInt32Property count;
            // With no entry for the rank, count stays null and the first change, count 1, is
            // priced.
            Player.LocalPlayer.Property.MentalChangeCountList.TryGetValue(key, out count);
            uint changeCount = 1;
            if (count != null)
            {
                changeCount = (uint)count.Value + 1;
            }
            else
            {
                changeCount = 1;
            }
            // Both dictionary reads use the indexer, so the rank and the clamped count must exist
            // in the loaded table.
            if (changeCount > _dictMaxCount[rank])
            {
                changeCount = _dictMaxCount[rank];
            }
            uint costKey = GetMccsKey(rank, changeCount);
            return _dictMccsCost[costKey];
        }
        return 0;
    }
}
