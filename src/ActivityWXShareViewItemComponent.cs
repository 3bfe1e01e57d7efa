/*
 * Draws one share-reward row: the title, the Note text formatted with ConditionValue, the first
 * node of the configured RewardStruct, and one of the claimed marker, the disabled share button or
 * the enabled share button. SetData stores the config and panel, then draws. UpdateView redraws
 * from the player's current share state. The enabled button opens the share window for this row's
 * config.
 */
using UnityEngine;
using System;

public class ActivityWXShareViewItemComponent : MonoBehaviour
{
    [SerializeField]
    UILabel DescLabel;
    [SerializeField]
    UILabel TitleLabel;
    [SerializeField]
    GameObject ReceiveState;
    [SerializeField]
    GameObject ShareEnableBtn;
    [SerializeField]
    GameObject ShareDisableBtn;

    [SerializeField]
    GameObject ItemHeadContainer;
    UICommonItemHeadComponent ItemHeadComponent;


    UIDragPanelOptimise dragPanel;
    WeChatShareStruct configStruct;
    // Use this for initialization
    public void SetData(WeChatShareStruct configStruct, UIDragPanelOptimise dragPanel)
    {
        this.configStruct = configStruct;
        this.dragPanel = dragPanel;
        initView();
        AddEventListener();
    }

    void AddEventListener()
    {
        // Assigning onClick replaces the earlier handler, so calling SetData again on a reused row
        // does not stack clicks.
        UIEventListener.Get(ShareEnableBtn).onClick = OnShareEnableBtnClick;
    }
    public void UpdateView()
    {
        initView();
    }

    void initView()
    {
        TitleLabel.text = configStruct.Name;
        DescLabel.text = String.Format(configStruct.Note, configStruct.ConditionValue);

        initRewardItemView();
        // All three state objects are hidden first, and exactly one is shown again below.
        ReceiveState.SetActive(false);
        ShareEnableBtn.SetActive(false);
        ShareDisableBtn.SetActive(false);
        bool alreadyShared = false;
        ViStreamUInt32 keyA = new ViStreamUInt32((UInt32)configStruct.ID);
        ReceiveDataWeChatShareProperty reward_stateA = null;
        Player.LocalPlayer.Property.WeChatSharePropertyList.TryGetValue(keyA, out reward_stateA);
        // AlreadyReceived above 0 marks the entry as claimed, which takes precedence over the
        // unlock check.
        if (reward_stateA != null && reward_stateA.AlreadyReceived.Value > 0)
        {
            alreadyShared = true;
        }

        if (alreadyShared)
        {
            ReceiveState.SetActive(true);
        }
        else
        {
            if (!ActivityManager.Instance.isUnlock(configStruct))
            {
                ShareDisableBtn.SetActive(true);
            }
            else
            {
                ShareEnableBtn.SetActive(true);
            }
        }
    }

    
    

    void initRewardItemView()
    {
        // The head is created once per row and reused on later redraws. Its drag panel link is set
        // only at creation, from the dragPanel passed in at that time.
        if (ItemHeadComponent == null)
        {
            GameObject itemObj = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = Vector3.zero;
            if (!itemObj.GetComponent<UIDragPanelOptimiseContent>())
            {
                UIDragPanelOptimiseContent dragPanelItem = itemObj.AddComponent<UIDragPanelOptimiseContent>();
                dragPanelItem.uiDragPanelOptimise = dragPanel;
            }
            ItemHeadComponent = itemObj.GetComponent<UICommonItemHeadComponent>();
            ItemHeadComponent.SetEnableTips(true);
        }
        RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(configStruct.RewardID.Value);

        // Only the first reward node is shown, and an empty node list hides the head.
        if (rewardStruct.RewardNodeList.Length > 0)
        {
            RewardStruct.RewardNode rewardNode = rewardStruct.RewardNodeList[0];
            ItemHeadComponent.gameObject.SetActive(true);
            ItemHeadComponent.SetData((GameItemType)rewardNode.ItemType.Value, rewardNode.ItemID, true, -1, rewardNode.ItemCount);
        }
        else
        {
            ItemHeadComponent.gameObject.SetActive(false);
        }

    }
    void OnShareEnableBtnClick(GameObject go)
    {
        AllWndInstance.Instance.ActivityWelfareInstance.PopChild(WndModuleDefine.WNDMODULE.WND_WXShARE);
        AllWndInstance.Instance.UIWXShareWndInstance.SetData(configStruct);
    }
}
