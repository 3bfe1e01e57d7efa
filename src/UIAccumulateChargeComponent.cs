/*
 * Drives the accumulated daily-charge panel. Each Show reloads the activity property and level
 * list from the window controller and looks up the player's record for this activity. From that
 * record it works out whether today has been charged, which RechageGos buttons to show, how far
 * the stars advance, and whether the tips or the charge button appear. Tabs are built once, one
 * per level; clicking a tab fills that level's rewards and description and records the tab in the
 * controller's readDic, which outlives the panel. The charge button goes to the VIP window's
 * recharge child, and the RechageGos buttons open the popup with the current property.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIAccumulateChargeComponent : BaseWinPanel
{
    /// <summary>
    /// Popup opened by the RechageGos buttons. AddReference hides it through init, and SetData
    /// shows it again.
    /// </summary>
    [SerializeField]
    private UIAccumulateReChargeComponent reChargeComponent;
    [SerializeField]
    private UILabel LabelTitle;
    [SerializeField]
    private UILabel TimeLabel;
    [SerializeField]
    private UISprite[] StarSprites;
    [SerializeField]
    private UISprite[] StarBgSprites;
    [SerializeField]
    private UISprite[] StarLineSprites;
    [SerializeField]
    private UILabel[] RechageLabels;
    /// <summary>
    /// Index i lines up with the whole days elapsed since the activity start, as worked out in
    /// initView.
    /// </summary>
    [SerializeField]
    private GameObject[] RechageGos;

    [SerializeField]
    private UIGrid RewardGrid;
    [SerializeField]
    private UIGrid FinalRewardGrid;

    [SerializeField]
    private GameObject ChargeBtn;

    [SerializeField]
    private UITabContainerComponent tabContainerComponent;

    [SerializeField]
    private UILabel TitleLabel1;
    [SerializeField]
    private UILabel TitleLabel2;
    [SerializeField]
    private UILabel TitleLabel3;
    [SerializeField]
    private UILabel TitleLabel4;

    [SerializeField]
    private UILabel DescLabel1;
    [SerializeField]
    private UILabel DescLabel2;
    [SerializeField]
    private UILabel DescLabel3;
    [SerializeField]
    private UILabel DescLabel4;

    [SerializeField]
    private UILabel TipLabel1;
    [SerializeField]
    private UILabel TipLabel2;
    [SerializeField]
    private UILabel TipLabel3;

    [SerializeField]
    private UILabel TextLabel1;
    [SerializeField]
    private UILabel TextLabel2;

    /// <summary>
    /// Gap between labels laid out in a row. Each following label is placed at the previous label's
    /// x plus that label's width plus this value.
    /// </summary>
    [SerializeField]
    private int offset = 4;

    private DailyRechargeProperty dailyRechargeProperty;
    private List<DaliyRechargeLevel> daliyRechargeLevelList;
    private ReceiveDataDailyFirstCharge receiveDataDailyFirstCharge;
    /// <summary>
    /// True only when the player has a record for this activity and its DaliyChargeRMB is above
    /// zero. It controls the RechageGos buttons, the tips, the charge button and the tab red dots.
    /// </summary>
    private bool todayIsCharge;

    public override  void Show()
    {
        base.Show();
        // initView runs on every Show, so the panel rebuilds from the controller and player data
        // each time it appears.
        initView();
    }

    public override void Hide()
    {
        base.Hide();
    }


    public override void AddReference()
    {
        base.AddReference();
        LabelTitle.text = ViSealedDB<UITextStruct>.Data(3120).Name;

        TextLabel1.text = ViSealedDB<UITextStruct>.Data(3134).Name;
        TextLabel2.text = ViSealedDB<UITextStruct>.Data(3135).Name;

        for (int i = 0; i < RechageLabels.Length; i++)
        {
            RechageLabels[i].text = ViSealedDB<UITextStruct>.Data(3136).Name;
        }

        // Wires the popup's buttons and hides it, so it starts closed until a RechageGos button
        // calls SetData.
        reChargeComponent.init ();
    }
    
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(ChargeBtn).onClick = OnChargeBtnClick;
        for (int i = 0; i < RechageGos.Length; i++) 
        {
            // Every RechageGos button shares one handler, so which one was clicked makes no
            // difference to the popup.
            UIEventListener.Get(RechageGos [i]).onClick = OnReChargeBtnClick;
        }
    }
    
    public override  void RemoveEventListener()
    {
        base.RemoveEventListener();
    }


    void initView()
    {
        // The controller's fields must be assigned before Show, because everything below reads
        // them.
        dailyRechargeProperty = AllWndInstance.Instance.UIAccumulateChargeWndInstance.DailyRechargeProperty;
        daliyRechargeLevelList = AllWndInstance.Instance.UIAccumulateChargeWndInstance.DaliyRechargeLevelList;

        receiveDataDailyFirstCharge = null;

        // The key is the property ID wrapped in ViStreamUInt32. When there is no entry,
        // TryGetValue leaves the record null, and the code below treats that as uncharged with
        // zero counts.
        Player.LocalPlayer.Property.DailyFirstChargeList.TryGetValue(new ViStreamUInt32(dailyRechargeProperty.ID),out receiveDataDailyFirstCharge);

        todayIsCharge = false;
        if (receiveDataDailyFirstCharge != null)
        {
            if (receiveDataDailyFirstCharge.DaliyChargeRMB.Value > 0)
            {
                todayIsCharge = true;
            }
        }

        long startTime = dailyRechargeProperty.StartTime;
        long compareTime = dailyRechargeProperty.StartEnd;

        DateTime start = ViTimerInstance.Date(startTime);
        DateTime end = ViTimerInstance.Date(compareTime);

        //重置补签 奖励按钮
        for (int i = 0; i < RechageGos.Length; i++) 
        {
            // All buttons are hidden first, so only the ones re-enabled below show. When today is
            // uncharged, none show.
            RechageGos[i].SetActive(false);
        }
        //今日是否充值
        if (todayIsCharge)
        {
            DateTime now = ViTimerInstance.ServerDateTime();
            TimeSpan ts = now - start;
            // Whole days since the start, with the remainder dropped. A start 2 days and 5 hours
            // ago gives 2.
            int dayNow = ts.Days;
          
            //已领取天数
           
            int hasGetCount = 0;
            if(receiveDataDailyFirstCharge != null)
            {
                hasGetCount = receiveDataDailyFirstCharge.DailyRechargeCount.Value;
            }

            for (int i = 0; i < RechageGos.Length; i++) 
            {
                // Shows indices from hasGetCount up to dayNow. Example: hasGetCount 2, dayNow 4,
                // seven buttons gives indices 2, 3 and 4.
                if (i > hasGetCount-1&& i<dayNow+1)
                {
                    RechageGos[i].SetActive(true);
                }
            }
            

        }

        // Eight arguments: the start month, day, hour and minute, then the same four for the end.
        TimeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3130).Name,start.Month,start.Day,start.Hour,start.Minute,end.Month,end.Day, end.Hour, end.Minute);
       
        // Both calls read todayIsCharge and receiveDataDailyFirstCharge, so they must run after
        // those are set above.
        initTabContainer();
        initHeadView();

        if (todayIsCharge)
        {
            TipLabel1.gameObject.SetActive(false);
            TipLabel2.gameObject.SetActive(false);

            ChargeBtn.SetActive(false);

            TipLabel3.gameObject.SetActive(true);
            TipLabel3.text = ViSealedDB<UITextStruct>.Data(3131).Name;

        }
        else
        {
            TipLabel3.gameObject.SetActive(false);

            ChargeBtn.SetActive(true);

            TipLabel1.gameObject.SetActive(true);
            TipLabel2.gameObject.SetActive(true);
            TipLabel1.text = ViSealedDB<UITextStruct>.Data(3132).Name;
            TipLabel2.text = ViSealedDB<UITextStruct>.Data(3133).Name;

            // Places TipLabel2 right after TipLabel1. With x -100, width 80 and offset 4,
            // TipLabel2 lands at x -16.
            TipLabel2.transform.localPosition = new Vector3(TipLabel1.transform.localPosition.x + TipLabel1.width + offset, 
                                                              TipLabel2.transform.localPosition.y,
                                                              TipLabel2.transform.localPosition.z);
        }
    }

    void initTabContainer()
    {
        // Tabs are built only the first time. Later Shows keep the existing tabs and their red-dot
        // state.
        if (tabContainerComponent.TabItems.Count > 0)
        {
            return;
        }

        tabContainerComponent.init(_TabOnClick);

        List<UITabContainerComponent.TabDataStruct> tDataSource = new List<UITabContainerComponent.TabDataStruct>();

        for (int i = 0; i < daliyRechargeLevelList.Count; i++)
        {
            UITabContainerComponent.TabDataStruct tmpDataStruct = new UITabContainerComponent.TabDataStruct();
            // SortIndex and TabIndex both equal the list position, so TabIndex can index
            // daliyRechargeLevelList directly in initRewardView.
            tmpDataStruct.SortIndex = i;
            tmpDataStruct.TabIndex = i;
            tmpDataStruct.TabName = TabName(daliyRechargeLevelList[i]);

            tDataSource.Add(tmpDataStruct);
        }

        // Index 0 is passed as the starting tab.
        tabContainerComponent.SetData(tDataSource, 0, true);

        //Point
        for (int i = 1; i < tabContainerComponent.TabItems.Count; i++)
        {
            // From index 1 on, a tab already in readDic has no red dot. Any other tab shows one
            // only while today is uncharged.
            UITabItemComponent tabItem = tabContainerComponent.TabItems[i];
            if(AllWndInstance.Instance.UIAccumulateChargeWndInstance.readDic.ContainsKey(tabItem.Data.TabIndex))
                tabItem.ShowPoint(false);
            else
                tabItem.ShowPoint(!todayIsCharge);
        }

    }

    string TabName(DaliyRechargeLevel daliyRechargeLevel)
    {
        // The tab caption is a text entry formatted with the level's NeedRMBMin.
        return string.Format(ViSealedDB<UITextStruct>.Data(3121).Name,daliyRechargeLevel.NeedRMBMin);
    }

    void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        Component.UpdateTabSelectView(data);
        // Rebuilds the reward grid and description for the level at the clicked tab's index.
        initRewardView(data.TabIndex);

        //点红点状态
        for (int i = 1; i < tabContainerComponent.TabItems.Count; i++)
        {
            UITabItemComponent tabItem = tabContainerComponent.TabItems[i];
            if (tabItem.Data.TabIndex == data.TabIndex)
            {
                tabItem.ShowPoint(false);
                // Index 1 onward: a matching tab loses its red dot and is recorded in readDic.
                // Only the key's presence is checked later; the stored value is never read.
                AllWndInstance.Instance.UIAccumulateChargeWndInstance.readDic[tabItem.Data.TabIndex] = tabItem.Data.TabIndex;
                break;
            }
        }

    }

    void initRewardView(int index)
    {
        //奖励
        DaliyRechargeLevel daliyRechargeLevel = daliyRechargeLevelList[index];

        int count = RewardGrid.transform.childCount;
        // Counting down keeps GetChild indices valid even if a destroy detaches the child at once.
        for (int i = count - 1; i > -1; i--)
        {
            GameObject child = (RewardGrid.transform.GetChild(i)).gameObject;
            NGUITools.Destroy(child);
        }

        // Walks the fixed number of reward slots. Slots with a zero item id or count are skipped,
        // so the grid can end up empty.
        for (int i = 0; i < (long)RewardItemsList.COUNT; i++)
        {
            RewardItems rItem = daliyRechargeLevel.RewardItemsList[i];
            if (rItem.ItemID > 0 && rItem.ItemCount > 0)
            {
                GameObject go = UICommonItemHeadComponent.CreateItemGameObject(RewardGrid.transform, (GameItemType)rItem.ItemType, (int)rItem.ItemID,
                                                                               (int)rItem.ItemCount, true, true);
                go.SetActive(true);
                go.transform.localScale = Vector3.one * 0.7f;
                go.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        // The grid is repositioned after all items are added, so the new children are laid out
        // together.
        RewardGrid.repositionNow = true;
        RewardGrid.Reposition();

        DescLabel1.text = ViSealedDB<UITextStruct>.Data(3122).Name;
        DescLabel2.text = string.Format(ViSealedDB<UITextStruct>.Data(3123).Name,daliyRechargeLevel.NeedRMBMin);
        DescLabel3.text = ViSealedDB<UITextStruct>.Data(3124).Name;
        DescLabel4.text = ViSealedDB<UITextStruct>.Data(3125).Name;

        // The four description labels are chained left to right, each one placed after the
        // previous label's width plus offset.
        DescLabel2.transform.localPosition = new Vector3(DescLabel1.transform.localPosition.x + DescLabel1.width + offset, DescLabel2.transform.localPosition.y, DescLabel2.transform.localPosition.z);
        DescLabel3.transform.localPosition = new Vector3(DescLabel2.transform.localPosition.x + DescLabel2.width + offset, DescLabel3.transform.localPosition.y, DescLabel3.transform.localPosition.z);
        DescLabel4.transform.localPosition = new Vector3(DescLabel3.transform.localPosition.x + DescLabel3.width + offset, DescLabel4.transform.localPosition.y, DescLabel4.transform.localPosition.z);
    }

    void initHeadView()
    {
        //在累计首充期间 最终奖励 一直存在
        int count = FinalRewardGrid.transform.childCount;
        for (int i = count - 1; i > -1; i--)
        {
            GameObject child = (FinalRewardGrid.transform.GetChild(i)).gameObject;
            NGUITools.Destroy(child);
        }

        for (int i = 0; i < (long)RewardItemsList.COUNT; i++)
        {
            // Final rewards come from the activity property, not from a level, so they stay the
            // same whichever tab is selected.
            RewardItems rItem = dailyRechargeProperty.FinalRewardItemsList[i];
            if (rItem.ItemID > 0 && rItem.ItemCount > 0)
            {
                GameObject go = UICommonItemHeadComponent.CreateItemGameObject(FinalRewardGrid.transform, (GameItemType)rItem.ItemType, (int)rItem.ItemID,
                                                                               (int)rItem.ItemCount, true, true);
                go.SetActive(true);
                go.transform.localScale = Vector3.one*0.7f;
                go.transform.localPosition = new Vector3(0,0,0);
            }
        }

        FinalRewardGrid.repositionNow = true;
        FinalRewardGrid.Reposition();

        TitleLabel1.text = ViSealedDB<UITextStruct>.Data(3126).Name;
        TitleLabel2.text = string.Format(ViSealedDB<UITextStruct>.Data(3127).Name,dailyRechargeProperty.FinalRewardCount);
        TitleLabel3.text = ViSealedDB<UITextStruct>.Data(3128).Name;
        TitleLabel4.text = ViSealedDB<UITextStruct>.Data(3129).Name;

        TitleLabel2.transform.localPosition = new Vector3(TitleLabel1.transform.localPosition.x + TitleLabel1.width + offset,TitleLabel2.transform.localPosition.y,TitleLabel2.transform.localPosition.z);
        TitleLabel3.transform.localPosition = new Vector3(TitleLabel2.transform.localPosition.x + TitleLabel2.width + offset, TitleLabel3.transform.localPosition.y,TitleLabel3.transform.localPosition.z);
        TitleLabel4.transform.localPosition = new Vector3(TitleLabel3.transform.localPosition.x + TitleLabel3.width + offset, TitleLabel4.transform.localPosition.y,TitleLabel4.transform.localPosition.z);

        int count1 = 0;
        int count2 = 0;
        int hasGet = 0;
        if (receiveDataDailyFirstCharge != null)
        {
            // count2 is the DailyRechargeCount and sets the star progress below. With no record it
            // stays 0, and every star takes its second sprite name.
            count2 = receiveDataDailyFirstCharge.DailyRechargeCount.Value;
            count1 = receiveDataDailyFirstCharge.DaliyChargeRMB.Value;
            hasGet = receiveDataDailyFirstCharge.FinalRewardReceived.Value;
        }

        for (int i = 0; i < StarSprites.Length; i++)
        {
            // Stars below count2 get the first name. With count2 3, stars 0, 1 and 2 do.
            if (i < count2)
            {
                StarSprites[i].spriteName = "Xing";
            }
            else
            {
                StarSprites[i].spriteName = "XingQuSe";
            }
        }

        for (int i = 0; i < StarBgSprites.Length; i++)
        {
            if (i < count2)
            {
                StarBgSprites[i].spriteName = "xinhuangdi";
            }
            else
            {
                StarBgSprites[i].spriteName = "xinhuidi";
            }
        }

        for (int i = 0; i < StarLineSprites.Length; i++)
        {
            if (i < count2-1)
            {
                StarLineSprites[i].spriteName = "huangxian";
            }
            else
            {
                StarLineSprites[i].spriteName = "heitiao";
            }
        }

    }

    public void _BackBtnOnClick(GameObject go)
    {
        // Also reached through the window's bottom-bar close callback, which passes null.
        _GetController().GetParent().Back();
    }

    public void OnChargeBtnClick(GameObject go)
    {
        // Switches this controller to the VIP child first, then the VIP controller to its recharge
        // child.
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_VIP_WND);
        AllWndInstance.Instance.VIPWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_RECHARGE_WND);
    }

    public void OnReChargeBtnClick(GameObject go)
    {
        // The popup lists the property's resign rewards and resign money.
        reChargeComponent.SetData(dailyRechargeProperty);
    }

}
