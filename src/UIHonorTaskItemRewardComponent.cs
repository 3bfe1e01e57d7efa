/*
 * Shows one reward slot of a task row. On the first SetData it creates a shared item-head widget
 * under HeadContainer, and every call rebinds the item and the "x{count}" label.
 */
using UnityEngine;

public class UIHonorTaskItemRewardComponent : MonoBehaviour
{
    #region 外部变量

    [SerializeField]
    private UILabel CountLabel;

    [SerializeField]
    private GameObject HeadContainer;

    private UICommonItemHeadComponent ItemHeadComponent;
    #endregion

    #region 内部成员

    #endregion

    #region 外部事件和函数s

    public void SetData(RewardStruct.RewardNode rewardNode, UIDragPanelOptimise dragPanel)
    { 
        // The head is created only once and then reused, so later calls only rebind data. It gets
        // unit scale and zero offset so it sits at the container's origin.
        if (ItemHeadComponent == null)
        { 
            GameObject HeadGameObject = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);

            HeadGameObject.transform.localScale = Vector3.one;

            HeadGameObject.transform.localPosition = Vector3.zero;

            // The drag-panel content is added only if the created head lacks it. Because creation
            // happens once, the drag panel from the first call is the one kept.
            if (!HeadGameObject.GetComponent<UIDragPanelOptimiseContent>())
            {
                UIDragPanelOptimiseContent DragPanelContent = HeadGameObject.AddComponent<UIDragPanelOptimiseContent>();
                DragPanelContent.uiDragPanelOptimise = dragPanel;
            }

            ItemHeadComponent = HeadGameObject.GetComponent<UICommonItemHeadComponent>();

            ItemHeadComponent.SetEnableTips(true);

        }

        ItemHeadComponent.gameObject.SetActive(true);

        ItemHeadComponent.SetData((GameItemType)rewardNode.ItemType.Value, rewardNode.ItemID, true);

        this.CountLabel.text = string.Format("x{0}", rewardNode.ItemCount);

    }
    #endregion

}
