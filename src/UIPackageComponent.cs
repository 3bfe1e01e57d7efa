using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel of the package (bag) window. Lists the local player's bag by kind (tabs "AnchorLeft/Tabs/
/// Tab0..Tab2": items, equipment, mental books; rows in "AnchorLeft/ItemList/Grid"), holds the item
/// info panel ("AnchorCenter/ItemInfo") that a tapped row opens and the sale panel
/// ("AnchorCenter/SalePanel"), and remembers which request (sale or compose) waits for the
/// server's answer in OpTypeEnum.
/// </summary>
public class UIPackageComponent : BaseWinPanel
{
    public enum PackageItemOpEnum
    {
        NONE = 0,
        SALE,
        COMPOSE,
    }

    public PackageItemOpEnum OpTypeEnum = PackageItemOpEnum.NONE;

    public enum PackageTab
    {
        ITEM = 0,
        EQUIP,
        MENTAL,
    }

    private UIPackageItemInfoComponent _itemInfo;
    private UIPackageItemSaleComponent _itemSale;
    private UIGrid _listGrid;
    private GameObject[] _tabs = new GameObject[3];
    private PackageTab _tab = PackageTab.ITEM;
    private ViAsynCallback<ViReceiveDataNode, object> _itemListCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _equipListCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _mentalListCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddReference()
    {
        base.AddReference();
        _itemInfo = _FindPanel<UIPackageItemInfoComponent>("AnchorCenter/ItemInfo");
        _itemSale = _FindPanel<UIPackageItemSaleComponent>("AnchorCenter/SalePanel");
        if (_itemInfo != null)
        {
            _itemInfo.init();
            _itemInfo.SetShow(false);
        }
        if (_itemSale != null)
        {
            _itemSale.init();
            _itemSale.SetShow(false);
        }
        _listGrid = transform.Find("AnchorLeft/ItemList/Grid").GetComponent<UIGrid>();
        for (int i = 0; i < _tabs.Length; i++)
        {
            _tabs[i] = transform.Find("AnchorLeft/Tabs/Tab" + i).gameObject;
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        for (int i = 0; i < _tabs.Length; i++)
        {
            UIEventListener.Get(_tabs[i]).onClick = _TabOnClick;
        }
        Player.LocalPlayer.Property.ItemPropertyList.CallbackList.Attach(_itemListCallBack, _OnListUpdate);
        Player.LocalPlayer.Property.EquipPropertyList.CallbackList.Attach(_equipListCallBack, _OnListUpdate);
        Player.LocalPlayer.Property.MentalBookPropertyList.CallbackList.Attach(_mentalListCallBack, _OnListUpdate);
    }

    public override void RemoveEventListener()
    {
        _itemListCallBack.End();
        _equipListCallBack.End();
        _mentalListCallBack.End();
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
        ShowTab(_tab);
    }

    public override void Hide()
    {
        OpTypeEnum = PackageItemOpEnum.NONE;
        base.Hide();
    }

    private void _TabOnClick(GameObject go)
    {
        ShowTab((PackageTab)System.Array.IndexOf(_tabs, go));
    }

    /// <summary>
    /// Lists the tab again; an item shown in the info panel is drawn with its new count, or the panel
    /// hides once the item has left the bag.
    /// </summary>
    private void _OnListUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        ShowTab(_tab);
        ItemProperty shown = _itemInfo != null ? _itemInfo.data as ItemProperty : null;
        if (shown == null) return;
        foreach (var entry in Player.LocalPlayer.Property.ItemPropertyList.Array)
        {
            if (entry.Property.ID.Value == shown.ID)
            {
                _itemInfo.OnItemCountUpdateCallBack(entry.Property);
                return;
            }
        }
        _itemInfo.UpdateData(shown, true);
    }

    /// <summary>
    /// Lists the bag's entries of one kind, one item head a row; a tapped row opens the item info.
    /// </summary>
    public void ShowTab(PackageTab tab)
    {
        _tab = tab;
        for (int i = 0; i < _tabs.Length; i++)
        {
            _tabs[i].transform.Find("Selected").gameObject.SetActive(i == (int)tab);
        }
        for (int i = _listGrid.transform.childCount - 1; i >= 0; --i)
        {
            NGUITools.Destroy(_listGrid.transform.GetChild(i).gameObject);
        }
        List<object> entries = new List<object>();
        if (tab == PackageTab.ITEM)
        {
            foreach (var node in Player.LocalPlayer.Property.ItemPropertyList.Array)
            {
                entries.Add((ItemProperty)node.Property);
            }
        }
        else if (tab == PackageTab.EQUIP)
        {
            foreach (var node in Player.LocalPlayer.Property.EquipPropertyList.Array)
            {
                entries.Add((EquipProperty)node.Value.Property);
            }
        }
        else
        {
            foreach (var node in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
            {
                entries.Add((MentalBookProperty)node.Value.Property);
            }
        }
        for (int i = 0; i < entries.Count; i++)
        {
            object entry = entries[i];
            GameObject row = UICommonItemHeadComponent.CreateItemGameObject(_listGrid.transform);
            row.name = "Item" + i;
            row.SetActive(true);
            UICommonItemHeadComponent head = row.GetComponent<UICommonItemHeadComponent>();
            if (entry is ItemProperty)
            {
                head.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, (int)((ItemProperty)entry).TemplateID, true, -1, ((ItemProperty)entry).StackCount, 0, 0, true);
            }
            else if (entry is EquipProperty)
            {
                EquipProperty equip = (EquipProperty)entry;
                head.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, (int)equip.TemplateID, true, -1, 1, equip.StarLevel, equip.StrengthLevel, false, false, equip.UpgradeLevel);
            }
            else
            {
                head.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, (int)((MentalBookProperty)entry).TemplateID, true, -1, 1, 0, ((MentalBookProperty)entry).StrengthLevel);
            }
            object rowData = entry;
            UIEventListener.Get(row).onClick = delegate (GameObject go) { ShowItemInfo(rowData); };
        }
        _listGrid.repositionNow = true;
        _listGrid.Reposition();
    }

    public void ShowItemInfo(object data)
    {
        if (_itemInfo != null)
        {
            _itemInfo.SetData(data);
        }
    }

    /// <summary>
    /// Opens the sale panel for the item (an ItemProperty; other data is ignored by the panel).
    /// </summary>
    public void ShowSalePanel(object data)
    {
        if (_itemSale != null)
        {
            _itemSale.SetData(data);
        }
    }

    /// <summary>
    /// The server finished the pending request: the item info shown is drawn again.
    /// </summary>
    public void OnOperationDone()
    {
        OpTypeEnum = PackageItemOpEnum.NONE;
        if (_itemInfo != null && _itemInfo.data != null)
        {
            _itemInfo.UpdateData(_itemInfo.data);
        }
    }

    private T _FindPanel<T>(string path) where T : MonoBehaviour
    {
        Transform trans = transform.Find(path);
        if (trans == null)
        {
            return null;
        }
        T panel = trans.GetComponent<T>();
        if (panel == null)
        {
            panel = trans.gameObject.AddComponent<T>();
        }
        return panel;
    }
}
