using UnityEngine;

/// <summary>
/// A goods row of the union shop: the shop item it shows, with its count in the "Count" label, the goods' name in
/// "Name" and the first price in "Price" when the prefab has them, and a "BuyBtn" that asks the union shop to buy the
/// row's slot while it is not bought.
/// </summary>
public class UnionStoreItem : MonoBehaviour
{
    private StoreItemProperty _data;

    public void SetData(StoreItemProperty data)
    {
        _data = data;
        Reflesh();
    }

    /// <summary>Shows the held item's count, name, price and buy button again.</summary>
    public void Reflesh()
    {
        Transform count = transform.Find("Count");
        if (count != null)
        {
            count.GetComponent<UILabel>().text = _data.ItemCount.ToString();
        }
        Transform name = transform.Find("Name");
        if (name != null)
        {
            name.GetComponent<UILabel>().text = _data.MarketShopData.Name;
        }
        Transform price = transform.Find("Price");
        if (price != null && _data.CostNeedNodeList.Count > 0)
        {
            price.GetComponent<UILabel>().text = _data.CostNeedNodeList[0].ItemCount.ToString();
        }
        Transform buy = transform.Find("BuyBtn");
        if (buy != null)
        {
            buy.gameObject.SetActive(_data.BuyState == 0);
            UIEventListener.Get(buy.gameObject).onClick = _OnBuyClick;
        }
    }

    private void _OnBuyClick(GameObject go)
    {
        AllWndInstance.Instance.UIUnionShopWndInstance.RequestBuyUnionShopItem(_data.SlotID);
    }
}
