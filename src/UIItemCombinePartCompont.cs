/*
 * Shows up to _maxSize ingredient slots for one recipe, taken from PartRoot/Item0 onward when
 * references are set up. SetData fills the slots in list order, hides the unused ones, shifts the
 * grid and turns on the one connector line that matches the ingredient count. Clicking a slot
 * sends an ingredient that has a recipe through OnSelectedItemChanged and one without a recipe
 * through OnSelectedItemGather.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItemCombinePartCompont : BaseSubPanelComp 
{
    public UIDelegate.Dele<object>              OnSelectedItemChanged = null;
    public UIDelegate.Dele<object>              OnSelectedItemGather = null;

    private GameObject                          _gridRoot;
    private List<GameObject>                    _starList = new List<GameObject>() ;
    /// <summary>
    /// Read only in _InitStarList during AddReference, so InitSize must run before AddReference to
    /// change the slot count.
    /// </summary>
    private int                                 _maxSize = 4;
    private int                                 _height = 65;

    override public void AddEventListener()
    {
        base.AddEventListener();
    }

    override public void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    override public void Show()
    {
        base.Show();
    }

    override public void Hide()
    {
        base.Hide();
        // Hiding also switches off every slot's success effect.
        _HideEffect();
    }
    override public void AddReference()
    {
        base.AddReference();

        _gridRoot = transform.Find("PartRoot").gameObject;

        _InitStarList();
    }

    public void ShowSuccessMsg()
    {
        for (int index = 0; index < _starList.Count; ++index)
        {
            // Turning each effect off and then on restarts it on every slot, including hidden
            // ones.
            _starList[index].transform.Find("FX_Item_Comp_1").gameObject.SetActive(false);
            _starList[index].transform.Find("FX_Item_Comp_1").gameObject.SetActive(true);
        }
    }

    private void _HideEffect()
    {
        for (int index = 0; index < _starList.Count; ++index)
        {
            _starList[index].transform.Find("FX_Item_Comp_1").gameObject.SetActive(false);
        }
    }

    private void _InitStarList()
    {
        _starList.Clear();
        for (int index = 0; index < _maxSize; ++index)
        {
            GameObject gameObj = transform.Find("PartRoot/Item" + index.ToString()).gameObject;
            UIItemTempleteWithName uiItem = gameObj.GetComponent<UIItemTempleteWithName>();
            uiItem.transform.Find("FX_Item_Comp_1").gameObject.SetActive(false);
            _starList.Add(gameObj);
        }
    }

    public void InitSize(int size)
    {
        _maxSize = size;
    }

    private void _SetItems(List<ItemDataBase> dataList)
    {
        // Slots beyond dataList.Count are hidden, and entries beyond the slot count are not shown
        // at all.
        for (int index = 0; index < _starList.Count; ++index)
        {
            bool isShow = index < dataList.Count;
            _starList[index].gameObject.SetActive(isShow);
            if(isShow == true)
            {
                CombineItemData data = (CombineItemData)dataList[index];
                UIItemTempleteWithName uiItem = _starList[index].GetComponent<UIItemTempleteWithName>();
                uiItem.AddReference();
                uiItem.SetData(data);
                uiItem.OnIconClick = _OnItemDel;
            }
        }
    }

    private bool _IsHaveCombineRule(CombineItemData data)
    {
        return ItemCombineDLL.Instance.IsHaveCombineRule(data);
    }
    /// <summary>
    /// Uses the same recipe check as the compose button: without a rule the item can only be
    /// gathered, otherwise the parent drills into its recipe.
    /// </summary>
    private void _OnItemDel(object data)
    {
        CombineItemData combineItemData = (CombineItemData)data;
        if(!_IsHaveCombineRule(combineItemData))
        {
            if (OnSelectedItemGather != null)
            {
                OnSelectedItemGather(combineItemData);
            }
            return;
        }

        if (OnSelectedItemChanged != null)
        {
            OnSelectedItemChanged(data);
        }
    }

    public void SetData(List<ItemDataBase> dataList)
    {
        _HideEffect();
        _SetItems(dataList);
        int length = dataList.Count;
        // Shifts the grid 40 units left per ingredient; for 3 ingredients x is -40*3+44 = -76, and
        // for 1 it is 4.
        _gridRoot.transform.localPosition = new Vector3( -40 * length + 44, _gridRoot.transform.localPosition.y, 0);

        // Only Line1 to Line4 can be chosen, so with 0 or more than 4 ingredients no line is
        // shown.
        for (int index = 1; index <= 4; ++index )
        {
            if (index == length)
            {
                this.transform.Find("Line" + index).gameObject.SetActive(true);
            }
            else
            {
                this.transform.Find("Line" + index).gameObject.SetActive(false);
            }
        }

    }
}
