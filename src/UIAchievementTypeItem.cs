using UnityEngine;

/// <summary>
/// A type tab of the achievement list: its type, a "HighLight" child shown while it is the chosen
/// tab, and the callback a click on it reports to.
/// </summary>
public class UIAchievementTypeItem : MonoBehaviour
{
    public enum ACHIEVEMENT_ITEM_TYPE
    {
        ITEM_TYPE_COLLECTABLE,
        ITEM_TYPE_EQUIP,
    }

    public ACHIEVEMENT_ITEM_TYPE itemType;
    public UIDelegate.Dele<ACHIEVEMENT_ITEM_TYPE> onClickFunc;

    public void highLight(bool on)
    {
        Transform mark = transform.Find("HighLight");
        if (mark != null)
        {
            mark.gameObject.SetActive(on);
        }
    }

    private void OnClick()
    {
        if (onClickFunc != null)
        {
            onClickFunc(itemType);
        }
    }

    /// <summary>The tab a task of the given main type is listed under (same number).</summary>
    public static ACHIEVEMENT_ITEM_TYPE tellTaskItemType(TaskMainType mainType)
    {
        return (ACHIEVEMENT_ITEM_TYPE)(int)mainType;
    }
}
