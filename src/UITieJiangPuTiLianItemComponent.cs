/*
 * A selectable row for one mental book in the parent TiLian panel. SetData stores the book and
 * rebuilds the row from its template: the name in a fixed color, an attribute line whose value
 * depends on the strength level, and a freshly created item head with a tip. The select button
 * forwards the row to the parent's TiLianItemOnClickCallBack. The check marker shows whether the
 * parent's dictSelectedMental contains this book's MentalID.
 */
using UnityEngine;

public class UITieJiangPuTiLianItemComponent : MonoBehaviour
{
    UITieJiangTiLianPanelComponent parentControler;

    UILabel NameLabel;
    UILabel DescLabel;
    GameObject ItemHeadContainer;
    UICommonItemHeadComponent itemHeadComponent;

    GameObject SelectBtn;
    GameObject ShowTip;

    /// <summary>
    /// Null until SetData runs. UpdateSelectView dereferences it, so it must not be called before
    /// SetData.
    /// </summary>
    public MentalBookProperty mbp = null;

    public void init(UITieJiangTiLianPanelComponent parentControler)
    {
        SelectBtn = transform.Find("SelectBtn").gameObject;
        ShowTip = SelectBtn.transform.Find("ShowTip").gameObject;
        NameLabel = this.transform.Find("NameLabel").GetComponent<UILabel>();
        DescLabel = this.transform.Find("DescLabel").GetComponent<UILabel>();
        ItemHeadContainer = this.transform.Find("ItemHeadContainer").gameObject;

        this.parentControler = parentControler;

        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(SelectBtn).onClick = new UIEventListener.VoidDelegate(_SelectBtnOnClick);
    }

    public void RemoveEventListener()
    {
        removePropertyListener();
    }

    private void addPropertyListener()
    {
        removePropertyListener();
    }

    private void removePropertyListener()
    { }

    public void SetData(MentalBookProperty m)
    {
        mbp = m;
        initView(mbp);
    }

    private void initView(MentalBookProperty mbp)
    {
        MentalBookStruct mbs = ViSealedDB<MentalBookStruct>.Data(mbp.TemplateID);

        // Unlike the other rows, the name color is the fixed string "00ff00" and not derived from
        // a rank.
        NameLabel.text = string.Format("[{0}]{1}[-]", "00ff00", mbs.Name);
        // The attribute value is computed from the template and this book's strength level, then
        // truncated to int before formatting.
        DescLabel.text = string.Format("{0}:{1}", AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)mbs.PropertyID), AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString((int)mbs.PropertyID, (int)AllWndInstance.Instance.UIServantWndInstance.GetMentalAttrValue(mbs, mbp.StrengthLevel)));

        // The previous head is destroyed so that repeated SetData leaves a single head under the
        // container.
        if (itemHeadComponent != null)
        {
            NGUITools.Destroy(itemHeadComponent.gameObject);
            itemHeadComponent = null;
        }
        GameObject itemHeadGameObject = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
        itemHeadGameObject.SetActive(true);
        itemHeadGameObject.transform.localScale = Vector3.one;
        itemHeadGameObject.transform.localPosition = Vector3.zero;
        itemHeadComponent = itemHeadGameObject.GetComponent<UICommonItemHeadComponent>();
        // The head is shown with count 1, and the strength level is passed in the same argument
        // slot the equipment rows use for StrengthLevel.
        itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, mbs.ID, true, -1, 1, 0, mbp.StrengthLevel, false, false, 0);
        UIItemTipPanelComponent itemTipComponent = itemHeadGameObject.GetComponent<UIItemTipPanelComponent>();
        if (itemTipComponent != null)
        {
            itemTipComponent.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, mbs.ID, 0, 0);
        }
    }

    private void _SelectBtnOnClick(GameObject go)
    {
        parentControler.TiLianItemOnClickCallBack(this);
    }

    public void UpdateSelectView()
    {
        // Keyed by MentalID, matching the key the parent uses in dictSelectedMental.
        ShowTip.SetActive(parentControler.dictSelectedMental.ContainsKey(mbp.MentalID));
    }
}
