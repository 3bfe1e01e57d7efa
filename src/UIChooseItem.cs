using UnityEngine;

/// <summary>
/// The selection mark of a choosable list item: a "Selected" child shown while it is chosen.
/// </summary>
public class UIChooseItem : MonoBehaviour
{
    private GameObject _selected;

    /// <summary>The item's UIChooseItem, added on first use.</summary>
    public static UIChooseItem Get(GameObject go)
    {
        UIChooseItem item = go.GetComponent<UIChooseItem>();
        if (item == null)
        {
            item = go.AddComponent<UIChooseItem>();
        }
        return item;
    }

    public void AddReference()
    {
        Transform selected = transform.Find("Selected");
        _selected = selected != null ? selected.gameObject : null;
    }

    public void SetSelect(bool select)
    {
        if (_selected != null)
        {
            _selected.SetActive(select);
        }
    }
}
