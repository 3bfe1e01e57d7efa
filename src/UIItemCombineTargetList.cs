/*
 * Draws the recipe trail as a row of items joined by arrows, one item per chain entry, with the
 * last entry marked by its ItemBG. Item and arrow objects are cloned under ItemTarget from hidden
 * templates the first time an index is needed, then reused. SetData hides the whole pool before
 * showing what the new list needs. Clicking an item forwards its data through
 * OnSelectedItemChanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItemCombineTargetList : BaseSubPanelComp 
{
    public UIDelegate.Dele<object>              OnSelectedItemChanged = null;

    private GameObject                          _gridRoot;
    private UIItemTempleteWithName              _itemTemplete;
    private GameObject                          _arrowTemplete;
    private List<UIItemTempleteWithName>        _starList = new List<UIItemTempleteWithName>();
    private List<GameObject>                    _arrawList = new List<GameObject>();
    private int                                 _maxSize = 3;
    /// <summary>
    /// Horizontal spacing between trail items, also used to place each arrow midway between two
    /// items.
    /// </summary>
    private int                                 _width = 100 ;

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
    }

    override public void AddReference()
    {
        base.AddReference();

        _gridRoot = transform.Find("ItemTarget").gameObject;

        _itemTemplete = transform.Find("ItemTarget/Item").GetComponent<UIItemTempleteWithName>();
        _itemTemplete.gameObject.SetActive(false);
        _arrowTemplete = transform.Find("ItemTarget/Icon").gameObject;
        _arrowTemplete.gameObject.SetActive(false);
    }

    private void _InitStarList()
    {
        for (int index = 0; index < _starList.Count; ++index)
        {
            _starList[index].gameObject.SetActive(false);
        }

        for (int index = 0; index < _arrawList.Count; ++index)
        {
            _arrawList[index].SetActive(false);
            
        }
    }

    private void _SwitchItemData(object data)
    {
        if (OnSelectedItemChanged != null)
        {
            OnSelectedItemChanged(data);
        }
    }

    private UIItemTempleteWithName _GetItem(int index)
    {
        if (_starList.Count > index)
        {
            return _starList[index];
        }

        // New items copy the template's scale and have their click handler wired once here, so
        // reused items keep that handler.
        UIItemTempleteWithName uiItem = NGUITools.AddChild(_gridRoot, _itemTemplete.gameObject).GetComponent<UIItemTempleteWithName>();
        uiItem.transform.localScale = _itemTemplete.transform.localScale;
        uiItem.OnIconClick = _SwitchItemData;
        _starList.Add(uiItem);

        return uiItem;
    }

    private GameObject _GetArrow(int index)
    {
        if (_arrawList.Count > index)
        {
            return _arrawList[index];
        }

        GameObject gameObj = NGUITools.AddChild(_gridRoot, _arrowTemplete).gameObject;
        _arrawList.Add(gameObj);

        return gameObj;
    }


    public void SetData(List<ItemDataBase> dataList)
    {
        _InitStarList();

        for (int index = 0; index < dataList.Count;++index )
        {
            // isRare is true only for the last entry, the item currently shown in the panel.
            bool isRare = (index == dataList.Count - 1);

            UIItemTempleteWithName uiItem = _GetItem(index);
            uiItem.gameObject.SetActive(true);

            uiItem.AddReference();
            // Names the item by its template ID padded to six digits, so 1234 becomes 001234.
            uiItem.name = dataList[index].ItemTemplate.ToString("D6");
            
            
            // Items sit at index * 100, giving 0, 100 and 200 for a three-entry trail.
            uiItem.transform.localPosition = new Vector3(index* _width, 0, 0);

            uiItem.SetData(dataList[index]);

            uiItem.transform.Find("ItemBG").gameObject.SetActive(isRare);


            // Arrows start at the second item; the arrow before item 1 sits at (1-1)*100 - 3 + 50
            // = 47, between item 0 at 0 and item 1 at 100.
            if(index > 0)
            {
                GameObject arrow = _GetArrow(index);
                arrow.SetActive(true);

                arrow.transform.localPosition = new Vector3((index-1) * _width - 3 + _width/2  , 0, 0);


                arrow.GetComponent<UISprite>().width = 30;
                arrow.GetComponent<UISprite>().height = 40;
            }

        }
    }

}
