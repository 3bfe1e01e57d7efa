using UnityEngine;

/// <summary>
/// Info tip of a martial tournament rival: name ("Name"), level ("Level") and fight power
/// ("Power").
/// </summary>
public class UIWuDaoHuiRivalInfo : MonoBehaviour
{
    private WuDaoEnemyProperty _property;

    public WuDaoEnemyProperty Property
    {
        get { return _property; }
    }

    public void SetData(WuDaoEnemyProperty property)
    {
        _property = property;
        if (property == null)
        {
            return;
        }
        _SetLabel("Name", property.PlayerName);
        _SetLabel("Level", property.PlayerLevel.ToString());
        _SetLabel("Power", property.FightPower.ToString());
    }

    private void _SetLabel(string path, string text)
    {
        Transform trans = transform.Find(path);
        if (trans != null)
        {
            trans.GetComponent<UILabel>().text = text;
        }
    }
}
