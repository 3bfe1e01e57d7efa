using UnityEngine;

/// <summary>
/// One server of the server list: shows its data's name in the "Name" label (when the prefab has
/// one), and visible shows or hides the row.
/// </summary>
public class ServerItem : MonoBehaviour
{
    private UILabel _nameLabel;
    private ServerItemData _data;

    public void init()
    {
        Transform name = transform.Find("Name");
        _nameLabel = name != null ? name.GetComponent<UILabel>() : null;
    }

    public ServerItemData data
    {
        get { return _data; }
        set
        {
            _data = value;
            if (_nameLabel != null)
            {
                _nameLabel.text = value != null ? value.serverName : string.Empty;
            }
        }
    }

    public bool visible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }
}
