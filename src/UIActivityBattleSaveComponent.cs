using UnityEngine;

/// <summary>
/// Top panel of a escort (save) activity battle: shows the name of the activity space being fought
/// on its "NameLabel".
/// </summary>
public class UIActivityBattleSaveComponent : MonoBehaviour
{
    private UILabel _nameLabel;

    public void init()
    {
        Transform label = transform.Find("NameLabel");
        _nameLabel = label != null ? label.GetComponent<UILabel>() : null;
    }

    public void setData()
    {
        ActivitySpace space = GameWorld.Instance.activitySpace;
        if (_nameLabel != null && space != null)
        {
            _nameLabel.text = space.Name;
        }
    }
}
