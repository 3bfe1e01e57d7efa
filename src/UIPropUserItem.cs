using UnityEngine;

/// <summary>
/// A hero row of the package's "use on" list: the hero it stands for and its level in the "Level"
/// label, when the prefab has one.
/// </summary>
public class UIPropUserItem : MonoBehaviour
{
    private uint _templateID;

    public void SetData(UIPackageUserComponent owner, uint templateID)
    {
        _templateID = templateID;
        UpdataItemData();
    }

    /// <summary>Shows the hero's current level again.</summary>
    public void UpdataItemData()
    {
        Transform level = transform.Find("Level");
        if (level == null)
        {
            return;
        }
        ReceiveDataServantInPlayerProperty servant = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)_templateID);
        level.GetComponent<UILabel>().text = servant != null ? servant.HeroLevel.Value.ToString() : string.Empty;
    }
}
