/*
 * Popup listing a property's resign rewards and resign money. init wires the two buttons and hides
 * the popup. SetData stores the property, shows the popup and rebuilds its content. Close hides
 * it, and recharge hides it after switching to the VIP window's recharge child.
 */
using UnityEngine;

public class UIAccumulateReChargeComponent: MonoBehaviour 
{
    [SerializeField]
    private GameObject ReChargeBtn;
    [SerializeField]
    private GameObject CloseBtn;
  
    [SerializeField]
    private UIGrid RewardGrid;

    [SerializeField]
    private UILabel ReChargeTextLabel;

    [SerializeField]
    private UILabel TitleLabel;

    private DailyRechargeProperty dailyRechargeProperty;

    public void init()
    {
        UIEventListener.Get(ReChargeBtn).onClick = OnChargeBtnClick;
        UIEventListener.Get(CloseBtn).onClick = OnCloseBtnClick;

        gameObject.SetActive(false);
    }

    public void SetData(DailyRechargeProperty dailyRechargeProperty)
    {
        // The property is stored before initView, because initView reads it.
        this.dailyRechargeProperty = dailyRechargeProperty;
        gameObject.SetActive(true);

        initView();
    }

    void initView()
    {
        //奖励
        int count = RewardGrid.transform.childCount;
        // Old reward items are removed from the end so GetChild indices stay valid while children
        // are destroyed.
        for (int i = count - 1; i > -1; i--)
        {
            GameObject child = (RewardGrid.transform.GetChild(i)).gameObject;
            NGUITools.Destroy(child);
        }

        for (int i = 0; i < (long)RewardItemsList.COUNT; i++)
        {
            // Reads the resign reward slots. Slots with a zero item id or count are skipped, and
            // items here are scaled to 0.8.
            RewardItems rItem = dailyRechargeProperty.ResignRewardItemsList[i];
            if (rItem.ItemID > 0 && rItem.ItemCount > 0)
            {
                GameObject go = UICommonItemHeadComponent.CreateItemGameObject(RewardGrid.transform, (GameItemType)rItem.ItemType, (int)rItem.ItemID,
                                                                               (int)rItem.ItemCount, true, true);
                go.SetActive(true);
                go.transform.localScale = Vector3.one * 0.8f;
                go.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        RewardGrid.repositionNow = true;
        RewardGrid.Reposition();

        ReChargeTextLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3137).Name, dailyRechargeProperty.ResignMoney);
        TitleLabel.text = ViSealedDB<UITextStruct>.Data(3138).Name;
    }

    public void OnCloseBtnClick(GameObject go)
    {
        gameObject.SetActive(false);
    }

    public void OnChargeBtnClick(GameObject go)
    {
        // Navigates through the accumulate-charge window's controller, not through a reference
        // held by this component.
        AllWndInstance.Instance.UIAccumulateChargeWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_VIP_WND);
        AllWndInstance.Instance.VIPWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_RECHARGE_WND);

        gameObject.SetActive(false);
    }
}
