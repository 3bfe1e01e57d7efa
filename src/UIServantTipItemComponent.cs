/*
 * One hero entry in the servant tip list: a head icon, a name coloured by the hero's display rank,
 * and a click that opens the item track window for that hero's chips. init resolves the children
 * and the click handler, and SetData stores the servant and builds the view. initView must have
 * run before a click, because the click reads the template that initView loads.
 */
using UnityEngine;

public class UIServantTipItemComponent : MonoBehaviour
{
    private ServantInPlayerProperty servantInPlayerProperty;
    private HeroStruct heroStruct;

    private GameObject HeadContainer;

    private UILabel NameLabel;


    public void init()
    {
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        HeadContainer = transform.Find("HeadContainer").gameObject;

        // The click handler is attached to the whole item object, not to a child.
        UIEventListener.Get(this.gameObject).onClick = _OnItemClick;
    }

    public void
    SetData(ServantInPlayerProperty servantInPlayerProperty)
    {
        this.servantInPlayerProperty = servantInPlayerProperty;
        initView();
    }

    public void initView()
    {
        heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        // A new head object is created and parented on every initView call, so calling SetData
        // again on the same item adds another head.
        var itemObj = UICommonItemHeadComponent.CreateItemGameObject(null);
        itemObj.transform.parent = HeadContainer.transform;
        itemObj.transform.localScale = new Vector3(1, 1, 1);
        itemObj.transform.localPosition = new Vector3(0, 0, 0);
        var headCtrl = itemObj.transform.GetComponent<UICommonItemHeadComponent>();
        // A positive ID marks a servant the player owns. Placeholders built from the template
        // alone have ID 0 and are shown as not owned.
        var hasGot = servantInPlayerProperty.ID > 0;
        headCtrl.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)servantInPlayerProperty.TemplateID,
                         hasGot, servantInPlayerProperty.HeroRank, 1, servantInPlayerProperty.HeroStar,
                         servantInPlayerProperty.HeroLevel, false, false);
        // The star value is turned into a display rank and then a colour rank, and that colour's
        // format string goes into the name markup.
        var colorStruct =
            ViSealedDB<ColorStruct>.Data(
                UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance
                                                                         .ServantShowRank(
                                                                           servantInPlayerProperty
                                                                              .HeroStar)));
        // NGUI colour markup wraps the name, with [-] closing the colour.
        NameLabel.text = string.Format("[{0}]{1}[-]",
                                       colorStruct.ColorFormatStr,
                                       heroStruct.Name);
    }

    private void _OnItemClick(GameObject go)
    {
        // Opens the item track window as a child of this tip window's parent, then fills it with a
        // hero-chip item using the chip ID from the hero template.
        AllWndInstance.Instance.UIServantTipWndInstance.GetParent().PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        RewardItems items;
        items = new RewardItems();
        items.ItemID = (uint)heroStruct.ChipID.Value;
        items.ItemType = (int)GameItemType.GAME_ITEM_TYPE_HEROCHIP;
        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(items);
    }

}
