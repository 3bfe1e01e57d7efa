using UnityEngine;

/// <summary>
/// One tab of a UITabContainerComponent: its data, its name on "Label" (raised by offSetY), its
/// "Background" sprite when the data names one, and a red "Point" mark the owner can show.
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
            Vector3 pos = label.localPosition;
            label.localPosition = new Vector3(pos.x, pos.y + data.offSetY, pos.z);
        }
        Transform background = transform.Find("Background");
        if (background != null && !string.IsNullOrEmpty(data.SpriteName))
        {
            background.GetComponent<UISprite>().spriteName = data.SpriteName;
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
