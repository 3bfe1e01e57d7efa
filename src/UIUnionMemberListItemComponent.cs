/*
 * Fills one row of the guild member list and handles its management actions. SetData stores the
 * member record, sets the rank label, and shows the manage button only when the viewing player's
 * rank allows managing this row. Clicking that button opens the shared manage dialog from the
 * guild window and binds the dialog's buttons to this row's handlers. Each action closes the
 * dialog and sends a request through the guild window; transfer, appoint and demote then ask for
 * the member list again. Clicking the head icon of any other player requests that player's summary
 * data.
 */
using UnityEngine;

public class UIUnionMemberListItemComponent : MonoBehaviour
{

    #region UI 元素

    public UILabel lblClass;
    public UILabel lblLastLogintime;
    public UILabel lblLevel;
    public UILabel lblVIPLevel;
    public UILabel lblName;
    public UILabel lblContribution;
    public GameObject btnManage;
    #endregion

    /// <summary>
    /// Set by SetData and read by every click handler, so SetData must run before any button or the
    /// head icon is clicked.
    /// </summary>
    private FactionMemberProperty property;
    public UITexture headIcon;
    private void Awake()
    {
        // Bound once in Awake. The handler reads whatever record SetData stored last, so a reused
        // row follows its new data.
        UIEventListener.Get(headIcon.gameObject).onClick = _HeadIconOnClick;
           
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="property"></param>
    /// <param name="index"></param>
    public void SetData(FactionMemberProperty property, int index)
    {
        this.property = property;
        // Ranks 0, 1 and 2 each get their own title text; any other value leaves the previous
        // label text in place.
        switch (property.FactionPositon)
        {
            case 0:
                lblClass.text = ViSealedDB<UITextStruct>.Data(106170).Name;
                break;
            case 1:
                lblClass.text = ViSealedDB<UITextStruct>.Data(106180).Name;
                break;
            case 2:
                lblClass.text = ViSealedDB<UITextStruct>.Data(106190).Name;
                break;
            default:
                break;
        }
        // Button visibility compares the viewer's rank with the row's rank. Rank 0 viewers see no
        // button, rank 1 viewers see it only on rank 0 rows, and rank 2 viewers see it on every
        // row except another rank 2. For example, a deputy viewing another deputy gets no button.
        switch (AllWndInstance.Instance.UIUnionWndInstance.LocalMemberProperty.FactionPositon)
        {
            case 0:
                btnManage.SetActive(false);
                break;
            case 1:
                if (property.FactionPositon < 1)//帮派
                {
                    btnManage.SetActive(true);
                }
                else
                {
                    btnManage.SetActive(false);
                }
                break;
            case 2:
                if (property.FactionPositon == 2)
                {
                    btnManage.SetActive(false);
                }
                else
                {
                    btnManage.SetActive(true);
                }
                break;
            default:
                // A viewer rank outside 0 to 2 clears the class label and leaves the button as it
                // was.
                lblClass.text = string.Empty;
                break;
        }
        lblLastLogintime.text = UIUnionWnd.UnionGetTime(property.LastActicvityTime);
        lblLevel.text = "Lv." + property.PlayerLevel;
        lblVIPLevel.text = "V" + property.VipLevel;
        lblName.text = property.PlayerName;
        // Shows the total, a text entry, the last contribution and a closing parenthesis. For
        // example, a total of 500 and a last contribution of 20 give 500, the text, then 20).
        lblContribution.text = property.TotalContribution + ViSealedDB<UITextStruct>.Data(106200).Name + property.LastContribution + ")";
        // Rebound on each SetData with '=', which replaces the earlier handler rather than adding
        // another.
        UIEventListener.Get(btnManage).onClick = OnClick_btnManage;
        // The portrait texture name is UINPCBIG_ followed by the icon name of the member's shown
        // hero.
        headIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}", "UINPCBIG_", ViSealedDB<HeroStruct>.Data(property.ShowHeroID).IconName));
    }

    #region 弹出管理窗口

    /// <summary>
    /// The dialog is one shared object, so its buttons are rebound on every open to point at this
    /// row's record.
    /// </summary>
    private void OnClick_btnManage(GameObject go)
    {
        // 显示管理面板
        GameObject dialogGo = AllWndInstance.Instance.UIUnionWndInstance.comp.UnionFullPanelMgr.ManageDialog;
        // Returns silently when the guild window has no manage dialog.
        if (dialogGo == null)
        {
            return;
        }
        dialogGo.SetActive(true);
        AllWndInstance.Instance.UIUnionWndInstance.comp.SetPrepareTabTypeUseInMemberManageDialog();
        UIEventListener.Get(dialogGo.transform.Find("Mask").gameObject).onClick = OnClick_CloseMemberManageDialog;

        switch (property.FactionPositon)
        {
            case 0: // 普通成员
                // A master viewer gets transfer, appoint and remove bound. A deputy viewer gets
                // only remove bound, and the other two buttons are given the alternate background
                // sprite.
                if (AllWndInstance.Instance.UIUnionWndInstance.LocalMemberProperty.FactionPositon == 2)//帮主
                {
                    UIEventListener.Get(dialogGo.transform.Find("btnDonation").gameObject).onClick = OnClick_btnDonationUnion;
                    UIEventListener.Get(dialogGo.transform.Find("btnAppoint").gameObject).onClick = OnClick_btnAppoint;
                    UIEventListener.Get(dialogGo.transform.Find("btnRemove").gameObject).onClick = OnClick_btnRemove;
                    dialogGo.transform.Find("btnDonation/Background").GetComponent<UISprite>().spriteName = "LanSeAnNiu166";
                    dialogGo.transform.Find("btnAppoint/Background").GetComponent<UISprite>().spriteName = "LanSeAnNiu166";
                    dialogGo.transform.Find("btnAppoint/Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(106210).Name;
                }
                else if (AllWndInstance.Instance.UIUnionWndInstance.LocalMemberProperty.FactionPositon == 1)//副帮
                {
                    dialogGo.transform.Find("btnDonation/Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";
                    dialogGo.transform.Find("btnAppoint/Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";
                    UIEventListener.Get(dialogGo.transform.Find("btnRemove").gameObject).onClick = OnClick_btnRemove;
                }
                break;
            case 1: // 副帮
                // On a deputy row only a master binds any actions, and the appoint button is
                // relabelled and bound to demote instead. A deputy viewing a deputy row binds
                // nothing.
                if (AllWndInstance.Instance.UIUnionWndInstance.LocalMemberProperty.FactionPositon == 2)
                {
                    UIEventListener.Get(dialogGo.transform.Find("btnDonation").gameObject).onClick = OnClick_btnDonationUnion;
                    UIEventListener.Get(dialogGo.transform.Find("btnAppoint").gameObject).onClick = OnClick_btnDemoted;
                    UIEventListener.Get(dialogGo.transform.Find("btnRemove").gameObject).onClick = OnClick_btnRemove;
                    dialogGo.transform.Find("btnDonation/Background").GetComponent<UISprite>().spriteName = "LanSeAnNiu166";
                    dialogGo.transform.Find("btnAppoint/Background").GetComponent<UISprite>().spriteName = "LanSeAnNiu166";
                    dialogGo.transform.Find("btnAppoint/Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(106220).Name;
                }
                break;
            case 2: // 帮主
                // A master row can't be managed, so both the row's button and the dialog are
                // hidden.
                btnManage.SetActive(false);
                dialogGo.SetActive(false);
                break;
            default:
                break;
        }
        // These two labels are set after the switch on every open, including the master case where
        // the dialog has already been hidden.
        dialogGo.transform.Find("btnDonation/Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(106250).Name;
        dialogGo.transform.Find("btnRemove/Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(51950).Name;
    }

    /// <summary>
    /// 关闭管理界面
    /// </summary>
    /// <param name="go"></param>
    private void OnClick_CloseMemberManageDialog(GameObject go)
    {
        AllWndInstance.Instance.UIUnionWndInstance.comp.ClearPrepareState();
        AllWndInstance.Instance.UIUnionWndInstance.comp.UnionFullPanelMgr.ManageDialog.SetActive(false);
    }

    /// <summary>
    /// 点击转赠帮主
    /// </summary>
    /// <param name="go"></param>
    private void OnClick_btnDonationUnion(GameObject go)
    {
        HayDebug.LogError("转赠帮派");
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(106230).Name, ViSealedDB<UITextStruct>.Data(106240).Name + property.PlayerName + ViSealedDB<UITextStruct>.Data(106241).Name, 3, (actionId, args) =>
            {
                // Only actionId 1 proceeds; any other result leaves the dialog open and sends
                // nothing.
                if (actionId == 1)
                {
                    AllWndInstance.Instance.UIUnionWndInstance.comp.UnionFullPanelMgr.ManageDialog.SetActive(false);
                    AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestResetUnionMaster(property.PlayerID);
                    AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestUnionMemberList(AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionID);
                }
            }
            , null, ViSealedDB<UITextStruct>.Data(106250).Name, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);
    }

    /// <summary>
    /// 点击任命副帮
    /// </summary>
    /// <param name="go"></param>
    private void OnClick_btnAppoint(GameObject go)
    {

        System.Collections.Generic.List<FactionMemberProperty> list = AllWndInstance.Instance.UIUnionWndInstance.mFactionMemberPropertyList;
        // With three or fewer members the deputy count is not checked. For example, five members
        // with two deputies are blocked with a notice, while three members with any number of
        // deputies are not.
        if (list.Count > 3) //只有大于3才可能出现副帮主
        {
            int count = 0;
            foreach (FactionMemberProperty item in list)
            {
                if (item.FactionPositon == 1) //统计副帮数量
                {
                    count++;
                }
            }
            if (count >= 2)//副帮主已达2个 提示不能再任命
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string strWarp = ViSealedDB<UITextStruct>.GetData(52006).Name;
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strWarp);
                return;
            }
        }
        
        HayDebug.LogError("任命副帮");
        AllWndInstance.Instance.UIUnionWndInstance.comp.UnionFullPanelMgr.ManageDialog.SetActive(false);
        // Sets the member to rank 1, then asks for the member list again so the change shows.
        AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestSetUnionPostion(property.PlayerID, 1);
        AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestUnionMemberList(AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionID);
    }

    /// <summary>
    /// 点击降为成员
    /// </summary>
    /// <param name="go"></param>
    private void OnClick_btnDemoted(GameObject go)
    {
        HayDebug.LogError("降为成员");
        AllWndInstance.Instance.UIUnionWndInstance.comp.UnionFullPanelMgr.ManageDialog.SetActive(false);
        // Rank 0 turns the deputy back into an ordinary member.
        AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestSetUnionPostion(property.PlayerID, 0);
        AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestUnionMemberList(AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionID);
    }

    /// <summary>
    /// 点击踢出帮派
    /// </summary>
    /// <param name="go"></param>
    private void OnClick_btnRemove(GameObject go)
    {
        HayDebug.LogError("踢出帮派");
        AllWndInstance.Instance.UIUnionWndInstance.comp.UnionFullPanelMgr.ManageDialog.SetActive(false);
        // Unlike the other actions, kicking a member asks for no member list refresh here.
        AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestKickMember(property.PlayerID);
    }
    #endregion
    void _HeadIconOnClick(GameObject go)
    {
        // Clicking one's own row does nothing.
        if (property.PlayerID == Player.LocalPlayerID)
        {
            return;
        }
        PlayerCellInvoker.PlayerRequestTargetPlayerSimpleData(Player.LocalPlayer, property.PlayerID);
    }
}
