using UnityEngine;

/// <summary>
/// One union of the union list: name, level and member count, and a join button for a player
/// without a union ("btnApply"), which turns into the "requested" mark once the request is sent.
/// theIndexInScrollView is the row's place in the scroll list.
/// </summary>
public class UIUnionListItemComponent : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblMemberCount;
    public GameObject btnApply;
    public GameObject requestedMark;
    public int theIndexInScrollView;

    private UIUnionTitlePanel.UnionInfoStruct _info;

    public UIUnionTitlePanel.UnionInfoStruct Info
    {
        get { return _info; }
    }

    public void SetData(UIUnionTitlePanel.UnionInfoStruct info, bool hasUnion)
    {
        _info = info;
        FactionRankProperty property = info.property;
        if (lblName != null)
        {
            lblName.text = property.FactionName;
        }
        if (lblLevel != null)
        {
            lblLevel.text = property.FactionLevel.ToString();
        }
        if (lblMemberCount != null)
        {
            lblMemberCount.text = property.MemberCount.ToString();
        }
        if (btnApply != null)
        {
            btnApply.SetActive(!hasUnion && !info.isRequest);
            UIEventListener.Get(btnApply).onClick = _ApplyOnClick;
        }
        if (requestedMark != null)
        {
            requestedMark.SetActive(!hasUnion && info.isRequest);
        }
    }

    /// <summary>
    /// The join request of this row was sent.
    /// </summary>
    public void ShowIsRequested()
    {
        if (_info != null)
        {
            _info.isRequest = true;
        }
        if (btnApply != null)
        {
            btnApply.SetActive(false);
        }
        if (requestedMark != null)
        {
            requestedMark.SetActive(true);
        }
    }

    private void _ApplyOnClick(GameObject go)
    {
        AllWndInstance.Instance.UIUnionWndInstance.comp.UnionTitlePanelMgr.CurrRequestUnionItem = this;
        AllWndInstance.Instance.UIUnionWndInstance.RequestJoinUnionByUnionID(_info.property.FactionID);
    }
}
