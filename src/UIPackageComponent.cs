using UnityEngine;

/// <summary>
/// Panel of the package (bag) window. Holds the item info panel ("AnchorCenter/ItemInfo") and the
/// sale panel ("AnchorCenter/SalePanel"), and remembers which request (sale or compose) waits for
/// the server's answer in OpTypeEnum.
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

    private UIPackageItemInfoComponent _itemInfo;
    private UIPackageItemSaleComponent _itemSale;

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
    }

    public override void Hide()
    {
        OpTypeEnum = PackageItemOpEnum.NONE;
        base.Hide();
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
