/*
 * SetData turns an item template's attribute list into label text. AddReference must run first to
 * find the label; until then, or for null data, SetData changes nothing. Show and Hide only toggle
 * the GameObject.
 */
using UnityEngine;

/// <summary>
/// Attribute list of the item info panel: for an item with attributes, one line per attribute
/// ("name: value"), otherwise the item's description, written on "AttrLabel".
/// </summary>
public class UIItemAttrbuteList : MonoBehaviour
{
    private UILabel _attrLabel;

    public void AddReference()
    {
        Transform label = transform.Find("AttrLabel");
        _attrLabel = label != null ? label.GetComponent<UILabel>() : null;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetData(ItemDataBase data)
    {
        if (_attrLabel == null || data == null)
        {
            return;
        }
        ItemStruct item = ViSealedDB<ItemStruct>.GetData(data.ItemTemplate);
        if (item == null)
        {
            // For an unknown template the label is cleared rather than left with the previous
            // item's text.
            _attrLabel.text = string.Empty;
            return;
        }
        string text = string.Empty;
        for (int i = 0; i < item.m_kAttrList.Length; i++)
        {
            ItemStruct.AttrNode node = item.m_kAttrList[i];
            // Entries with no attribute ID or a zero value produce no line.
            if (node.AttrID <= 0 || node.AttValue == 0)
            {
                continue;
            }
            if (text.Length > 0)
            {
                text += "\n";
            }
            // Each line is the attribute name, UI text 105680, the value as AttributeDicManager
            // formats it, then UI text 105681.
            text += AttributeDicManager.Instance().GetAttrName(node.AttrID) + ViSealedDB<UITextStruct>.Data(105680).Name
                + AttributeDicManager.Instance().GetAttValue(node.AttrID, node.AttValue) + ViSealedDB<UITextStruct>.Data(105681).Name;
        }
        // If no line was written, the item's description is shown instead.
        _attrLabel.text = text.Length > 0 ? text : item.m_Describe;
    }
}
