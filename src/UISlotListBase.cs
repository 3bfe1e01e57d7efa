/*
 * Manages a fixed row of slot boxes. AddReference collects the children Box0 to Box(n-1), where n
 * is the container size, shows each one, gives it a 1-based slot number and routes its selection
 * to _OnItemSelected, which forwards a 0-based index to OnItemSelected. InitContainerSize has to
 * be called before AddReference to change how many boxes are collected.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISlotListBase : UIRoleBoardLeftBase
{
    public UIDelegate.Dele<int> OnItemSelected;

    private UIDelegate.BoolDele<int> _IsHaveItemInBAGDele;
    private UIDelegate.BoolDele<int> _IsLevelArrivedDele;

    protected List<UISlotBaseN> _boxList = new List<UISlotBaseN>();

    protected ContainerType _containerType = ContainerType.EQUIP_PANEL;

    protected int _selectedSlotType = 1;
    /// <summary>
    /// Number of Box children collected; it is read when the list is built and when slot types are
    /// checked.
    /// </summary>
    protected int _containerSize = 8;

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
        _InitBoxList();
    }

    public virtual void InitContainerType(ContainerType containerType)
    {
        _containerType = containerType;
    }

    public virtual void InitContainerSize(int size)
    {
        _containerSize = size;
    }

    /// <summary>
    /// Clears the highlight on every box before marking the one at this list index, so at most one
    /// box stays selected.
    /// </summary>
    public virtual void SetSelected(int index)
    {
        foreach (var item in _boxList)
        {
            item.SetSelected(false);
        }
        _boxList[index].SetSelected(true);
        _selectedSlotType = index;
    }

    private void _InitBoxList()
    {
        _boxList.Clear();
        GameObject joinList = transform.gameObject;

        for (int boxIndex = 0; boxIndex < _containerSize; boxIndex++)
        {
            string boxName = "Box" + boxIndex.ToString();
            // A missing BoxN child makes Find return null, and the .gameObject access then throws.
            GameObject go = joinList.transform.Find(boxName).gameObject;
            UISlotBaseN item = _InitSlotBaseN(go);
            item.Show();

            _boxList.Add(item);

            _InitSlot(boxIndex);
        }
    }

    protected virtual UISlotBaseN _InitSlotBaseN(GameObject go)
    {
        UISlotBaseN item = go.GetComponent<UISlotBaseN>();
        return item;
    }

    /// <summary>
    /// 物品数据是以index(1开始）存储
    /// </summary>
    protected virtual void _InitSlot(int index)
    {
        _boxList[index].SetSlotData(index + 1);
        _boxList[index].OnItemSelected = _OnItemSelected;

        _InitSlot(_boxList[index]);
    }

    protected virtual void _InitSlot(UISlotBaseN item)
    {

    }


    /// <summary>
    /// Receives the 1-based slot number; e.g. slot 3 is reported to listeners as index 2.
    /// </summary>
    protected virtual void _OnItemSelected(int index)
    {
        _selectedSlotType = index;

        if (OnItemSelected != null)
            OnItemSelected(index - 1);
    }

    /// <summary>
    /// With the default size 8, slot types 1 through 8 are valid; 0 maps to index -1 and 9 to index
    /// 8, and both are rejected.
    /// </summary>
    protected virtual bool _IsSlotValid(int slotType)
    {
        int index = _SlotIndex(slotType);
        if (index < 0 || index >= _containerSize)
            return false;
        return true;
    }

    protected virtual int _SlotIndex(int slotType)
    {
        return slotType - 1;
    }

    /// <summary>
    /// Dictionary keys are list indices starting at 0; boxes without a key keep their current data.
    /// </summary>
    public void SetDataList(Dictionary<int, ItemDataBase> dic)
    {
        for (int i = 0; i < _boxList.Count; i++)
        {
            if (dic.ContainsKey(i))
            {
                _boxList[i].SetData(dic[i]);
            }
        }
    }

    /// <summary>
    /// Falls back to false when no check delegate has been set.
    /// </summary>
    protected virtual bool _IsHaveItemInBAG(int slotType)
    {
        if (_IsHaveItemInBAGDele != null)
            return _IsHaveItemInBAGDele(slotType);
        return false;
    }

    private void _IconOnClick(ReceiveDataItemProperty data)
    {

    }

    private void _EquipItemOnClickNew(GameObject go)
    {

    }

}
