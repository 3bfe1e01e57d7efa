/*
 * Fills a union detail dialog from a FactionProperty. It shows the name, master, members over the
 * maximum for the union's level, the notice or a fallback text, a head for the master's hero, and
 * the ID. The apply button appears only when the player has no union, and it sends a join request
 * for the stored FactionID and then closes the dialog. SetData must run before the buttons are
 * clicked, because it stores the property and binds both handlers.
 */
using UnityEngine;

public class UIUnionUnionDetailWndComponent : MonoBehaviour
{
    [Header("是否需要判断，已申请过")]
    public bool needShowAlreadyRequest = false;
    [Header("已经申请过")]
    public UISprite AlreadyRequest;
    [Header("帮派详情标题")]
    public UILabel UnionDetailTitle;
    [Header("帮派名称")]
    public UILabel UnionName;
    [Header("帮派ID")]
    public UILabel UnionID;
    [Header("帮主昵称")]
    public UILabel MasterName;
    [Header("帮派成员数量")]
    public UILabel MemberCount;
    [Header("帮派公告")]
    public UILabel Bulletin;
    [Header("申请加入按钮")]
    public GameObject btnRequestEnter;
    [Header("关闭按钮")]
    public GameObject btnClose;
    [Header("帮派头像")]
    public Transform headContainer;


    FactionProperty property;

    void Awake()
    {
        if (this.UnionDetailTitle != null)
        {
            this.UnionDetailTitle.text = ViSealedDB<UITextStruct>.GetData(52011).Name;
        }
    }
    public void SetData(FactionProperty property)
    {
        this.property = property;
        UnionName.text = property.FactionName;
        MasterName.text = property.MasterName;
        // Shows count over maximum, for example 12/30 when the window reports 30 as the maximum
        // for the union's level.
        MemberCount.text = property.MemberCount + "/" + AllWndInstance.Instance.UIUnionWndInstance.CaculateMaxMemberCountByProperty(property.FactionLevel);
        if (string.IsNullOrEmpty(property.NoticeMessage))
        {
            // An empty or null notice shows a fixed fallback text.
            this.Bulletin.text = ViSealedDB<UITextStruct>.Data(106260).Name;
        }
        else
        {
            this.Bulletin.text = property.NoticeMessage;
        }


        if(!AllWndInstance.Instance.UIUnionWndInstance.hasUnion)
        {
            // Setting onClick replaces any handler bound by an earlier SetData, so repeated calls
            // do not stack requests.
            UIEventListener.Get(btnRequestEnter).onClick = OnClick_RequestEnterUnion;
            btnRequestEnter.SetActive(true);
        }
        else
        {
            btnRequestEnter.SetActive(false);
        }

        UIEventListener.Get(btnClose).onClick = OnClick_CloseDialog;

        // Replaces any earlier head item under the container with a new one.
        for (int i = headContainer.childCount - 1; i >= 0; i--)
        {
            Destroy(headContainer.GetChild(i).gameObject);
        }
        UICommonItemHeadComponent headComponent = UICommonItemHeadComponent.CreateItemGameObject(
            headContainer).GetComponent<UICommonItemHeadComponent>();
        headComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO,(int)property.MasterShowHeroID);
        gameObject.SetActive(true);
        // Shown as "(label:id)", where the label is the same ID header text the list panel uses.
        this.UnionID.text = string.Format("({0}:{1})", ViSealedDB<UITextStruct>.GetData(51901).Name, property.FactionID);
    }

    public void showIsAlreadyRequest(bool need)
    {
        // With no union, the applied badge and the apply button are shown in opposite states; with
        // a union, both stay hidden.
        if(!AllWndInstance.Instance.UIUnionWndInstance.hasUnion)
        {
            this.AlreadyRequest.gameObject.SetActive(need);
            this.btnRequestEnter.gameObject.SetActive(!need);
        }
        else
        {
            this.AlreadyRequest.gameObject.SetActive(false);
            this.btnRequestEnter.gameObject.SetActive(false);
        }
        
    }

    void OnClick_RequestEnterUnion(GameObject go)
    {
        // The request uses the property stored by the last SetData call.
        AllWndInstance.Instance.UIUnionWndInstance.RequestJoinUnionByUnionID(property.FactionID);

        gameObject.SetActive(false);
    }
    void OnClick_CloseDialog(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
