/*
 * Runs the servant develop panel: it builds one row for each attribute node with a positive
 * PropertyID in the develop table entry for the servant's type and the player's level. It also
 * shows the costs of two cost types and sends develop requests of 1 or 10 at a time. init runs
 * lazily on the first initView, guarded by isInit; it finds the widgets, binds the owned-item
 * display to the plant water item and attaches the click handlers. SetData stores the servant and
 * SetShow(true) rebuilds the panel. OnPlantPropertyListUpdateCallBack forwards new servant data to
 * every row and refreshes the item count and tips.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIServantDevelopPanelComponent : MonoBehaviour
{
    private GameObject DevelopBtn;
    private GameObject DevelopTenBtn;
    private GameObject NormalCostBtn;
    private GameObject VipCostBtn;
    private UILabel NormalCostItemLabel;
    private UILabel VipCostItemLabel;
    private UILabel VipCostGoldLabel;
    private GameObject AttItemPrefab;
    private UIGrid AttrItemGrid;
    /// <summary>
    /// Lets initView run init only once per component.
    /// </summary>
    private bool isInit = false;
    private ServantInPlayerProperty servantInPlayerProperty;
    /// <summary>
    /// True selects the normal cost, sent as plantType 0; false selects the other cost, sent as
    /// plantType 1.
    /// </summary>
    private bool isNormalCostType = false;
    private AssetComponent plantAssetCmp;

    /// <summary>
    /// Holds three icons: the owned item, the normal cost sprite and the VIP cost sprite, each
    /// given an item tip for DevelopItemId.
    /// </summary>
    private List<GameObject> ItemIconList = new List<GameObject>();
    private List<UIServantDevelopItemComponent> DevelopItemComponents = new List<UIServantDevelopItemComponent>();
    /// <summary>
    /// The setter touches NormalCostBtn and VipCostBtn, so it can be used only after init has found
    /// them.
    /// </summary>
    public bool IsNormalCostType
    {
        set
        {
            isNormalCostType = value;
            NormalCostBtn.transform.Find("ShowTip").gameObject.SetActive(isNormalCostType);
            VipCostBtn.transform.Find("ShowTip").gameObject.SetActive(!isNormalCostType);
        }
        get { return isNormalCostType; }
    }

    void init()
    {
        isInit = true;
        DevelopBtn = transform.Find("DevelopBtn").gameObject;
        DevelopTenBtn = transform.Find("DevelopTenBtn").gameObject;
        NormalCostBtn = transform.Find("NormalCostContainer/SelectBtn").gameObject;
        VipCostBtn = transform.Find("ViplCostContainer/SelectBtn").gameObject;

        GameObject itemGo = transform.Find("OwnItem").gameObject;
        plantAssetCmp = itemGo.GetComponent<AssetComponent>();
        // An existing AssetComponent is reused; only a newly added one gets init(null), and
        // SetData runs in both cases.
        if (plantAssetCmp == null)
        {
            plantAssetCmp = itemGo.AddComponent<AssetComponent>();
            plantAssetCmp.init(null);//初始化时只创建组件，不绑定数据源
        }
        plantAssetCmp.SetData((int)GameItemType.GAME_ITEM_TYPE_PLANT_WATER, AllWndInstance.Instance.UIServantWndInstance); //绑定数据源

        NormalCostItemLabel = transform.Find("NormalCostContainer/CostItem/CostLabel").GetComponent<UILabel>();
        VipCostItemLabel = transform.Find("ViplCostContainer/CostItem/CostLabel").GetComponent<UILabel>();
        VipCostGoldLabel = transform.Find("ViplCostContainer/CostGold/CostLabel").GetComponent<UILabel>();
        AttrItemGrid = transform.Find("AttrItemGrid").GetComponent<UIGrid>();
        AttItemPrefab = transform.Find("AttItemPrefab").gameObject;

        GameObject ownItem = transform.Find("OwnItem/Icon").gameObject;
        #region ITEMICON

        ItemIconList.Add(ownItem);

        itemGo = transform.Find("NormalCostContainer/CostItem/Sprite").gameObject;
        // Clicking a cost item sprite also selects that cost type, just like its SelectBtn.
        UIEventListener.Get(itemGo).onClick = OnNormalCostBtnClick;
        ItemIconList.Add(itemGo);

        itemGo = transform.Find("ViplCostContainer/CostItem/Sprite").gameObject;
        UIEventListener.Get(itemGo).onClick = OnVipCostBtnClick;
        ItemIconList.Add(itemGo);
        #endregion
        AddEventListener();
    }

    #region EventHandler

    public void AddEventListener()
    {
        UIEventListener.Get(DevelopBtn).onClick = OnDevelopBtnClick;
        UIEventListener.Get(DevelopTenBtn).onClick = OnDevelopTenBtnClick;
        UIEventListener.Get(NormalCostBtn).onClick = OnNormalCostBtnClick;
        UIEventListener.Get(VipCostBtn).onClick = OnVipCostBtnClick;
    }
    public void RemoveEventListener()
    {
        if (plantAssetCmp != null)
        {
            plantAssetCmp.RemoveEventListener();
        }
    }
    #endregion
    public void SetData(ServantInPlayerProperty property, int TemplateID)
    {
        servantInPlayerProperty = property;
        // A TemplateID of 0 is filled from the argument, writing into the passed property object
        // itself.
        if(servantInPlayerProperty.TemplateID == 0)
        {
            servantInPlayerProperty.TemplateID = (uint)TemplateID;
        }
    }

    void initView()
    {
        if (!isInit)
        {
            init();
        }

        // Rows are destroyed from this list rather than from the grid's children, so only rows
        // this panel added are removed.
        foreach (UIServantDevelopItemComponent component in DevelopItemComponents)
        {
            NGUITools.Destroy(component.gameObject);
        }
        DevelopItemComponents.Clear();

        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        // The table key combines type and level: DefinitionType 1 at player level 35 gives (1 + 1)
        // * 1000 + 35 = 2035.
        int level = (heroStruct.DefinitionType + 1) * 1000 + (int)Player.LocalPlayer.Property.Level;

        HeroDevelopStruct developStruct = ViSealedDB<HeroDevelopStruct>.Data(level);
        for (int i = 0; i < developStruct.AttributeNodeList.Length; i++)
        {
            HeroDevelopStruct.AttributeNode node = developStruct.AttributeNodeList[i];
            // A node with PropertyID 0 or less gets no row, yet i still advances, so each row's
            // slot stays equal to its node's index and matches its PlantPropertyList entry.
            if (node.PropertyID.Value > 0)
            {
                GameObject itemGo = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
                itemGo.SetActive(true);
                UIServantDevelopItemComponent component = itemGo.AddComponent<UIServantDevelopItemComponent>();
                component.init();
                component.SetData(servantInPlayerProperty, node, i);
                DevelopItemComponents.Add(component);
            }
        }
        AttrItemGrid.repositionNow = true;
        AttrItemGrid.Reposition();


        // Every rebuild resets the choice to the normal cost type.
        IsNormalCostType = true;
        // Called without an argument, it skips forwarding to the rows and only refreshes the item
        // count and tips.
        OnPlantPropertyListUpdateCallBack();

        NormalCostItemLabel.text = ConstValue.WholePlantNeedItem.Value.ToString();
        VipCostItemLabel.text = ConstValue.HalfPlantNeedItem.Value.ToString();
        VipCostGoldLabel.text = ConstValue.HalfPlantNeedMoney.Value.ToString();
    }

    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        if (bShow)
        {
            initView();
        }
    }
    void OnDevelopBtnClick(GameObject go)
    {
        // A servant whose ID is 0 sends no request.
        if (servantInPlayerProperty.ID == 0)
        {
            return;
        }
        byte plantType = 0;
        if (!IsNormalCostType)
        {
            plantType = 1;
        }
        uint nPlantCnt = 1;
        // ServantDevelopEnable decides whether anything is sent; if it allows the request, the
        // waiting window opens, the request goes out and the fight power window is asked to watch
        // properties.
        if (AllWndInstance.Instance.UIServantWndInstance.ServantDevelopEnable(servantInPlayerProperty, plantType, nPlantCnt,true))
        {
            UIWaitingResponseWnd.OpenResponseWnd(0.5f);
            PlayerCellInvoker.PlayerRequestHeroPlant(Player.LocalPlayer, plantType, servantInPlayerProperty.TemplateID, nPlantCnt);
            AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
        }
    }
    void OnDevelopTenBtnClick(GameObject go)
    {
        if (servantInPlayerProperty.ID == 0)
        {
            return;
        }
        byte plantType = 0;
        if (!IsNormalCostType)
        {
            plantType = 1;
        }
        // Same flow as the single develop, with a count of 10.
        uint nPlantCnt = 10;
        if (AllWndInstance.Instance.UIServantWndInstance.ServantDevelopEnable(servantInPlayerProperty, plantType, nPlantCnt, true))
        {
            UIWaitingResponseWnd.OpenResponseWnd(0.5f);
            PlayerCellInvoker.PlayerRequestHeroPlant(Player.LocalPlayer, plantType, servantInPlayerProperty.TemplateID, nPlantCnt);
            AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
        } 
    }
    void OnNormalCostBtnClick(GameObject go)
    {
        IsNormalCostType = true;
    }
    void OnVipCostBtnClick(GameObject go)
    {
        IsNormalCostType = false;
    }
    /// <summary>
    /// 伙伴天生数据更新
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    public void OnPlantPropertyListUpdateCallBack(ReceiveDataServantInPlayerProperty servantInPlayerProperty = null)
    {
        //如果是该伙伴天生属性变更
        if (servantInPlayerProperty != null)
        {
            // The cast value is stored, then passed to every row; each row animates only if its
            // own slot's value rose.
            this.servantInPlayerProperty = (ServantInPlayerProperty)servantInPlayerProperty;
            for (int i = 0; i < DevelopItemComponents.Count; i++)
            {
                DevelopItemComponents[i].OnPlantPropertyListUpdateCallBack(servantInPlayerProperty);
            }
        }

        //更新道具选择情况
        int itemCount = LocalPlayerControler.Instance.GetItemCount((uint)ConstValue.DevelopItemId.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
        
        // Refreshes the owned plant water count shown by the asset component.
        plantAssetCmp.UpdateItemCount();

        // All three icons get the same DevelopItemId and the same count.
        for (int i = 0; i < ItemIconList.Count; i++)
        {
            GameObject itemGo = ItemIconList[i];
            UIItemTipPanelComponent itempaneltip = itemGo.GetComponent<UIItemTipPanelComponent>();
            if (itempaneltip == null)
            {
                itempaneltip = itemGo.AddComponent<UIItemTipPanelComponent>();
                itempaneltip.init();
            }
            itempaneltip.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, ConstValue.DevelopItemId.Value, itemCount, 0);
        }
    }
}
