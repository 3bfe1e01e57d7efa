using UnityEngine;

/// <summary>
/// Information panel of the player's union: name, master, members against the hall's cap and the
/// bulletin (lblBulletin; a default text while the union has none).
/// </summary>
public class UIUnionInfoComponent : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblMaster;
    public UILabel lblMemberCount;
    public UILabel lblBulletin;

    private FactionProperty _property;

    public FactionProperty Property
    {
        get { return _property; }
    }

    public void SetData(FactionProperty property)
    {
        _property = property;
        if (property == null)
        {
            return;
        }
        if (lblName != null)
        {
            lblName.text = property.FactionName;
        }
        if (lblMaster != null)
        {
            lblMaster.text = property.MasterName;
        }
        if (lblMemberCount != null)
        {
            lblMemberCount.text = property.MemberCount + "/"
                + AllWndInstance.Instance.UIUnionWndInstance.CaculateMaxMemberCountByProperty(property.TechPropertyList);
        }
        if (lblBulletin != null)
        {
            lblBulletin.text = string.IsNullOrEmpty(property.NoticeMessage)
                ? ViSealedDB<UITextStruct>.Data(106260).Name
                : property.NoticeMessage;
        }
    }
}
