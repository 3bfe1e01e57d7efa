using UnityEngine;

/// <summary>
/// Head of a team mate in the arena result: the hero (template id Idx) shown by its icon on
/// "Icon" and its name on "Name".
/// </summary>
public class UIFriendItemBase : MonoBehaviour
{
    public uint Idx;

    /// <summary>
    /// Shows the hero of Idx; an id without a hero row leaves the head as it is.
    /// </summary>
    public void SetDate()
    {
        HeroStruct hero = ViSealedDB<HeroStruct>.GetData((int)Idx);
        if (hero == null)
        {
            return;
        }
        Transform icon = transform.Find("Icon");
        if (icon != null)
        {
            icon.GetComponent<UISprite>().spriteName = hero.IconName;
        }
        Transform name = transform.Find("Name");
        if (name != null)
        {
            name.GetComponent<UILabel>().text = hero.Name;
        }
    }
}
