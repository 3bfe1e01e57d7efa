using UnityEngine;

/// <summary>
/// Main information block of the selected mate: icon ("Icon"), name and level ("Name"); the
/// "Model" part is shown only when asked for.
/// </summary>
public class UIMateInfo : MonoBehaviour
{
    private MateCommonInfo _info;

    public MateCommonInfo Info
    {
        get { return _info; }
    }

    public void SetData(MateCommonInfo info, bool showModel)
    {
        _info = info;
        gameObject.SetActive(true);
        Transform icon = transform.Find("Icon");
        if (icon != null)
        {
            icon.GetComponent<UISprite>().spriteName = info.Icon;
        }
        Transform name = transform.Find("Name");
        if (name != null)
        {
            // Level 0 reads as level 1, as on the basic info block.
            name.GetComponent<UILabel>().text = string.Format("{0} Lv.{1}", info.Name, info.Level == 0 ? 1 : info.Level);
        }
        Transform model = transform.Find("Model");
        if (model != null)
        {
            model.gameObject.SetActive(showModel);
        }
    }
}
