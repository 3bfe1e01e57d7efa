using UnityEngine;

/// <summary>
/// One tab of a UITabContainerComponent: its data, its name on "Label" and a red "Point" mark
/// the owner can show.
/// </summary>
public class UITabItemComponent : MonoBehaviour
{
    private UITabContainerComponent.TabDataStruct _data;

    public UITabContainerComponent.TabDataStruct Data
    {
        get { return _data; }
    }

    public void SetData(UITabContainerComponent.TabDataStruct data)
    {
        _data = data;
        Transform label = transform.Find("Label");
        if (label != null)
        {
            label.GetComponent<UILabel>().text = data.TabName;
        }
        ShowPoint(false);
    }

    public void ShowPoint(bool show)
    {
        Transform point = transform.Find("Point");
        if (point != null)
        {
            point.gameObject.SetActive(show);
        }
    }
}
