/*
 * Shows one pending join request and lets the player accept or refuse it. Awake binds the agree,
 * refuse and head icon clicks once, and SetData stores the request and fills the name, level, VIP
 * and apply time. Both buttons send the applicant's PlayerID through the guild window. Clicking
 * the head requests the applicant's summary unless the applicant is the local player.
 */
using UnityEngine;

public class UIUnionRequestListItemComponent : MonoBehaviour
{
    #region UI 元素

    public UILabel lblName;

    public UILabel lblVip;

    public UILabel lblLevel;

    public UILabel lblRequestTime;
    public UITexture HeeadIcon;
    public GameObject btnAgree;

    public GameObject btnRefuse;

    #endregion

    /// <summary>
    /// Read by every click handler, so SetData must run before any click.
    /// </summary>
    private FactionApplyProperty property;

    private void Awake()
    {
        UIEventListener.Get(btnAgree).onClick = OnClick_btnAgree;
        UIEventListener.Get(btnRefuse).onClick = Onclick_btnRefuse;
        UIEventListener.Get(HeeadIcon.gameObject).onClick = _HeadIconOnClick;
    }

    public void SetData(FactionApplyProperty property)
    {
        this.property = property;
        lblName.text = property.PlayerName;
        lblLevel.text = string.Format("Lv.{0}", property.PlayerLevel);
        lblVip.text = string.Format("V{0}", property.VipLevel);
        lblRequestTime.text = UIUnionWnd.UnionGetTime(property.ApplyTime);
    }

    public void OnClick_btnAgree(GameObject go)
    {
        AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestAgreeJoinUnion(property.PlayerID);
    }

    public void Onclick_btnRefuse(GameObject go)
    {
        AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestRefuseJoinUnion(property.PlayerID);
    }
    void _HeadIconOnClick(GameObject go)
    {
        if(property.PlayerID==Player.LocalPlayerID)
        {
            return;
        }
        PlayerCellInvoker.PlayerRequestTargetPlayerSimpleData(Player.LocalPlayer, property.PlayerID);
    }
}
