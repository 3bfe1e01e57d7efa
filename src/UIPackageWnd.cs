using System.Collections.Generic;
using Assets.Script.Common;

/// <summary>
/// Package (bag) window controller. Also answers, for the red dots of other windows, whether some
/// equipment can be composed from the fragments in the bag, and keeps the bag's item counts by
/// kind and template (the drops of a battle result are looked up in it and added to it).
/// </summary>
public class UIPackageWnd : ViewController
{
    public enum PackageType
    {
        PACKAGE = 0,
    }

    /// <summary>
    /// Tabs the package-style views show (the relation window builds its tabs from these).
    /// </summary>
    public enum PackageItemViewTypeEnum
    {
        Servant_AtkType_YUANCHENG = 0,
        RalationSolder,
        RalationStrory,
        SolderTab_Solder,
        SolderTab_Property,
    }

    private UIPackageComponent _comp;
    private PackageType _packageType = PackageType.PACKAGE;
    // Bag items by kind and template; null until the bag has taken the local player's items.
    private Dictionary<long, ItemInGame> _bagItems = null;

    public UIPackageWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIPackageComponent Comp
    {
        get { return _comp; }
    }

    public PackageType CurrentPackageType
    {
        get { return _packageType; }
    }

    public override void Open()
    {
        base.Open();
        // Open and Show both attach the shared bottom bar, whose back returns to the window that opened the bag.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        base.Show();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    private void _OnCloseCallBack()
    {
        GetParent().Back();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPackageComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPackageComponent>();
        }

        AddSubPanel(_comp);
    }

    public void SetData(PackageType packageType)
    {
        _packageType = packageType;
    }

    public void OnResponeEquipComposeSuccess(uint equipTemplateID)
    {
        if (_comp != null)
        {
            _comp.OnOperationDone();
        }
    }

    /// <summary>
    /// True when the bag holds an equipment fragment stack big enough for its equipment's first
    /// compose requirement.
    /// </summary>
    public bool EquipComposeEnable()
    {
        if (Player.LocalPlayer == null)
        {
            return false;
        }
        foreach (var node in Player.LocalPlayer.Property.ItemPropertyList.Array)
        {
            ItemStruct item = ViSealedDB<ItemStruct>.GetData((int)node.Property.TemplateID);
            if (item == null || item.m_ItemType.Value != (int)ItemType.ITEM_TYPE_EQUIP_CHIP)
            {
                continue;
            }
            EquipStruct equip = ViSealedDB<EquipStruct>.GetData(item.m_ComposeID);
            if (equip != null && equip.ComposeNeedList[0].NeedCount <= (int)node.Property.StackCount)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True once the bag holds the local player's items (they arrive with the player); the first
    /// call after that fills the bag from the player's item list.
    /// </summary>
    public bool isInit
    {
        get
        {
            if (_bagItems == null && Player.LocalPlayer != null)
            {
                _bagItems = new Dictionary<long, ItemInGame>();
                foreach (var node in Player.LocalPlayer.Property.ItemPropertyList.Array)
                {
                    getItem(GameItemType.GAME_ITEM_TYPE_ITEM, node.Property.TemplateID, node.Property.StackCount);
                }
            }
            return _bagItems != null;
        }
    }

    static long _BagKey(GameItemType itemKind, uint itemTmplID)
    {
        return ((long)itemKind << 32) | itemTmplID;
    }

    /// <summary>
    /// The bag's own entry for a dropped item when the bag already holds its kind and template,
    /// else the dropped item itself.
    /// </summary>
    public ItemInGame getDropItem(ItemInGame dropItem, GameItemType itemKind, uint itemTmplID, int itemCount)
    {
        ItemInGame bagItem;
        if (_bagItems != null && _bagItems.TryGetValue(_BagKey(itemKind, itemTmplID), out bagItem))
        {
            return bagItem;
        }
        return dropItem;
    }

    /// <summary>
    /// Adds a count of an item to the bag.
    /// </summary>
    public void getItem(GameItemType itemKind, uint itemTmplID, int itemCount)
    {
        if (_bagItems == null)
        {
            _bagItems = new Dictionary<long, ItemInGame>();
        }
        long key = _BagKey(itemKind, itemTmplID);
        ItemInGame bagItem;
        if (_bagItems.TryGetValue(key, out bagItem))
        {
            bagItem.ItemCount += itemCount;
        }
        else
        {
            bagItem = new ItemInGame(itemKind, itemTmplID, itemCount);
            _bagItems.Add(key, bagItem);
        }
    }

    /// <summary>
    /// Takes a count of an item out of the bag; the entry goes when nothing is left.
    /// </summary>
    public void removeItemByItemKind(GameItemType itemKind, uint itemTmplID, int itemCount)
    {
        long key = _BagKey(itemKind, itemTmplID);
        ItemInGame bagItem;
        if (_bagItems == null || !_bagItems.TryGetValue(key, out bagItem))
        {
            return;
        }
        bagItem.ItemCount -= itemCount;
        if (bagItem.ItemCount <= 0)
        {
            _bagItems.Remove(key);
        }
    }
}
