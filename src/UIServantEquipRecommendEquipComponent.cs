/*
 * Shows one recommended piece of equipment for a slot as a rank-coloured name and an item head
 * icon. If the equipment's first compose requirement names an item, the entry shows that item
 * instead, along with a held/needed counter; otherwise it shows the equipment itself. init must
 * run before SetData, because it looks up the child widgets that initView writes to. Each SetData
 * stores its inputs and rebuilds the view.
 */
using UnityEngine;


public class UIServantEquipRecommendEquipComponent : MonoBehaviour
{
    //
    // 成员变量
    //

    /// <summary>
    /// 获得数据
    /// </summary>
    private ReceiveDataServantInPlayerProperty servantInPlayerProperty;
    /// <summary>
    /// Configuration row for the recommended equipment; only the first entry of its ComposeNeedList
    /// is read.
    /// </summary>
    private EquipStruct equipStruct;
    private int solt;

    private UILabel NameLabel;

    //Item
    private GameObject ItemHeadContainer;
    private UICommonItemHeadComponent itemHeadComponent;

    private GameObject SuiPianContainer;
    private UILabel SuiPianLabel;

    //
    // 方法
    //
    public void init()
    {
        this.NameLabel = this.transform.Find("NameLabel").GetComponent<UILabel>();

        this.SuiPianContainer = this.transform.Find("SuiPianContainer").gameObject;
        this.SuiPianLabel = this.transform.Find("SuiPianContainer/CountLabel").GetComponent<UILabel>();

        this.ItemHeadContainer = this.transform.Find("ItemHeadContainer").gameObject;

        this.AddEventListener();
    }

    public void AddEventListener()
    {
    }

    public void RemoveEventListener()
    {
    }

    private void addPropertyListener()
    {
        this.removePropertyListener();
    }

    public void removePropertyListener()
    {
    }

    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty, EquipStruct equipStruct, int solt)
    {
        this.servantInPlayerProperty = servantInPlayerProperty;
        this.equipStruct = equipStruct;
        this.solt = solt;

        this.initView();
    }

    public void initView()
    {
        // The counter is hidden up front so that it stays hidden when the equipment-only branch
        // runs.
        this.SuiPianContainer.SetActive(false);
        ItemStruct itemStruct = null;
        // An ItemID of zero or less means no material item is required, so the equipment itself is
        // displayed.
        int requireItemId = this.equipStruct.ComposeNeedList[0].ItemID.Value;
        if (requireItemId > 0)
        {
            itemStruct = ViSealedDB<ItemStruct>.Data(requireItemId);
            // The name is wrapped in NGUI colour markup "[colour]text[-]", with the colour taken
            // from the item rank after it is converted to a colour rank.
            this.NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(itemStruct.m_ItemRank)).ColorFormatStr, itemStruct.Name);
        }
        else
        {
            this.NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr, equipStruct.Name);
        }

        // The previous icon is destroyed before a new one is created, so repeated SetData calls
        // leave only one head in the container.
        if (this.itemHeadComponent != null)
        {
            NGUITools.Destroy(this.itemHeadComponent.gameObject);
            this.itemHeadComponent = null;
        }
        if (itemStruct != null)
        {
            // The held count comes from the local player's inventory, so holding 3 against a
            // NeedCount of 10 shows "3/10".
            int count = LocalPlayerControler.Instance.GetItemCount((uint)requireItemId, GameItemType.GAME_ITEM_TYPE_ITEM);
            GameObject goItemHead = UICommonItemHeadComponent.CreateItemGameObject(this.ItemHeadContainer.transform);
            goItemHead.SetActive(true);
            goItemHead.transform.localScale = Vector3.one;
            goItemHead.transform.localPosition = Vector3.zero;
            this.itemHeadComponent = goItemHead.GetComponent<UICommonItemHeadComponent>();
            this.itemHeadComponent.SetEnableTips(true);
            this.itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemStruct.ID, true, -1, count, 0, 0, false, false, 0);

            this.SuiPianContainer.SetActive(true);
            int needCount = this.equipStruct.ComposeNeedList[0].NeedCount;
            this.SuiPianLabel.text = string.Format("{0}/{1}", count, needCount);
        }
        else
        {
            // Without a material item, the equipment head is shown with a count of 0 and no
            // counter.
            GameObject goItemHead = UICommonItemHeadComponent.CreateItemGameObject(this.ItemHeadContainer.transform);
            goItemHead.SetActive(true);
            goItemHead.transform.localScale = Vector3.one;
            goItemHead.transform.localPosition = Vector3.zero;
            this.itemHeadComponent = goItemHead.GetComponent<UICommonItemHeadComponent>();
            this.itemHeadComponent.SetEnableTips(true);
            this.itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, -1, 0, 0, 0, false, false, 0);
        }
    }
}
