using UnityEngine;

/// <summary>
/// A goods row of the union shop: the shop item it shows, its count in the "Count" label when the
/// prefab has one.
/// </summary>
public class UnionStoreItem : MonoBehaviour
{
    private StoreItemProperty _data;

    public void SetData(StoreItemProperty data)
    {
        _data = data;
        Reflesh();
    }

    /// <summary>Shows the held item's count again.</summary>
    public void Reflesh()
    {
        Transform count = transform.Find("Count");
        if (count != null)
        {
            count.GetComponent<UILabel>().text = _data.ItemCount.ToString();
        }
    }
}
