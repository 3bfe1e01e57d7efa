using UnityEngine;

/// <summary>
/// Detail block of the mind power book being strengthened: its name ("NameLabel"), strength
/// level ("LevelLabel") and icon ("Icon").
/// </summary>
public class UIMentalDetailPanel : MonoBehaviour
{
    private UILabel _nameLabel;
    private UILabel _levelLabel;
    private UISprite _icon;

    public void init()
    {
        Transform name = transform.Find("NameLabel");
        _nameLabel = name != null ? name.GetComponent<UILabel>() : null;
        Transform level = transform.Find("LevelLabel");
        _levelLabel = level != null ? level.GetComponent<UILabel>() : null;
        Transform icon = transform.Find("Icon");
        _icon = icon != null ? icon.GetComponent<UISprite>() : null;
    }

    /// <summary>
    /// null (no book chosen) clears the block.
    /// </summary>
    public void SetData(MentalBookProperty property)
    {
        MentalBookStruct book = property != null ? ViSealedDB<MentalBookStruct>.GetData((int)property.TemplateID) : null;
        if (_nameLabel != null)
        {
            _nameLabel.text = book != null ? book.Name : string.Empty;
        }
        if (_levelLabel != null)
        {
            _levelLabel.text = property != null ? property.StrengthLevel.ToString() : string.Empty;
        }
        if (_icon != null)
        {
            _icon.spriteName = book != null ? book.IconName : string.Empty;
        }
    }
}
