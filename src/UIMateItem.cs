using UnityEngine;

/// <summary>
/// A mate (hero) of the mate list: the mate it shows, whether it is in the battle line-up, and
/// the handler a click on it reports to.
/// </summary>
public class UIMateItem : MonoBehaviour
{
    public delegate void ShowInfo(MateCommonInfo info, UIMateItem item);

    public MateCommonInfo MateInfo;
    public bool IsBattle;
    public ShowInfo ShowLeftInfo;

    /// <summary>Shows or hides the "Selected" child, when the prefab has one.</summary>
    public bool IsSelected
    {
        get { return _selected; }
        set
        {
            _selected = value;
            SetChildActive("Selected", value);
        }
    }

    /// <summary>Shows or hides the "Locked" child, when the prefab has one.</summary>
    public bool IsLock
    {
        get { return _lock; }
        set
        {
            _lock = value;
            SetChildActive("Locked", value);
        }
    }

    private bool _selected;
    private bool _lock;

    private void SetChildActive(string name, bool active)
    {
        Transform child = transform.Find(name);
        if (child != null)
        {
            child.gameObject.SetActive(active);
        }
    }

    /// <summary>The object that flies to the battle line-up: the "Icon" child, or the item itself.</summary>
    public GameObject GetFlyItem()
    {
        Transform icon = transform.Find("Icon");
        return icon != null ? icon.gameObject : gameObject;
    }

    private void OnClick()
    {
        if (ShowLeftInfo != null)
        {
            ShowLeftInfo(MateInfo, this);
        }
    }
}
