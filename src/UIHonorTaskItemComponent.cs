/*
 * Renders one honor task row in the scrolling list. The panel's refresh callback passes in a task
 * property and the drag panel through SetData. SetData looks up the task's static record, wires
 * the two buttons and builds the view. initView chooses between the claim button, the forward
 * button and the incomplete marker, then initRewardView fills the reward slots. Claiming a reward
 * first subscribes to the property's received flag, so the server's update makes the window
 * refresh its task panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class UIHonorTaskItemComponent : MonoBehaviour
{
    #region 外部变量

    [SerializeField]
    private UILabel TaskDescLabel;
    [SerializeField]
    private UILabel ProgressLabel;

    [SerializeField]
    private UITexture TaskIconTexture;
    [SerializeField]
    private GameObject RewardBtn;
    [SerializeField]
    private GameObject ForwardBtn;
    [SerializeField]
    private GameObject UnCompleteContainer;

    [SerializeField]
    private List<UIHonorTaskItemRewardComponent> taskRewardComponents;

    #endregion

    #region 内部成员

    private ReceiveDataTaskProperty receiveDataTaskProperty;
    private TaskStruct taskStruct;

    private UIDragPanelOptimise dragPanel;//拖拽面板

    #endregion

    #region 外部事件和函数s
    /// <summary>
    /// One handle is kept per row and reused. addPropertyListener always ends it before attaching
    /// again, so at most one received-flag subscription is held at a time.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _TaskReceivedUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    void AddEventListener()
    {
        // Assigning onClick replaces any earlier handler, so binding the same row to a new task
        // does not stack click handlers.
        UIEventListener.Get(this.ForwardBtn).onClick = this.onForwardClicked;
        UIEventListener.Get(this.RewardBtn).onClick = this.onRewardBtnClicked;
    }

    public void RemoveEventListener()
    {
        this.removePropertyListener();
    }

    void addPropertyListener()
    { 
        // Ends the previous subscription first, so pressing claim repeatedly does not attach the
        // handle more than once.
        removePropertyListener();
        this.receiveDataTaskProperty.IsTaskReceived.CallbackList.Attach(_TaskReceivedUpdateCallBack, _OnTaskReceivedUpdateCallBack);
    }

    void removePropertyListener()
    {
        _TaskReceivedUpdateCallBack.End();
    }

    /// <summary>
    /// Called each time this row is bound to a task. The drag panel is kept so initRewardView can
    /// pass it to the reward slots.
    /// </summary>
    public void SetData(ReceiveDataTaskProperty receiveDataTaskProperty, UIDragPanelOptimise dragPanel)
    {
        this.receiveDataTaskProperty = receiveDataTaskProperty;

        this.taskStruct = ViSealedDB<TaskStruct>.Data(receiveDataTaskProperty.TaskID.Value);

        this.dragPanel = dragPanel;
      
        this.AddEventListener();

        this.initView();
    }

    public void initView()
    {
        this.TaskDescLabel.text = taskStruct.Name;

        // Progress is shown only for a counted task that is not yet full: 3 of 5 shows "(3/5)",
        // while 5 of 5, or a max of zero, hides the label.
        if (receiveDataTaskProperty.TaskMaxCount > 0 && receiveDataTaskProperty.TaskCount.Value < receiveDataTaskProperty.TaskMaxCount.Value)
        { 
            this.ProgressLabel.gameObject.SetActive(true);
            
            ProgressLabel.text = string.Format("({0}/{1})", receiveDataTaskProperty.TaskCount.Value, receiveDataTaskProperty.TaskMaxCount.Value);

            // Moves the label to the description's x plus its width plus 10, keeping its own y and
            // z, so it trails the task name.
            ProgressLabel.transform.localPosition = 
                new Vector3(this.TaskDescLabel.transform.localPosition.x + TaskDescLabel.width + 10
                ,ProgressLabel.transform.localPosition.y, ProgressLabel.transform.localPosition.z);
        }
        else
        { 
            this.ProgressLabel.gameObject.SetActive(false);
        }

        this.TaskIconTexture.textureName = SysInfosVars.GetPNGFileName(taskStruct.TaskIcon);

        // All three states are hidden first, so a rebound row never keeps the button shown for its
        // previous task.
        this.RewardBtn.SetActive(false);
        this.ForwardBtn.SetActive(false);
        this.UnCompleteContainer.SetActive(false);

        // A completed task shows the claim button. Otherwise a positive DirectType means there is
        // a place to jump to, and zero or less shows the incomplete marker.
        if (receiveDataTaskProperty.IsTaskCompleted > 0)
        { 
            RewardBtn.SetActive(true);
        }
        else
        {

            int TaskDirectType = taskStruct.DirectType.Value;

            if (TaskDirectType > 0)
            { 
                this.ForwardBtn.SetActive(true);
            }
            else
            { 
                this.UnCompleteContainer.SetActive(true);
            }
        }

        this.initRewardView();
    }

    void initRewardView()
    { 
        RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(taskStruct.TaskReward.Value);

        int rewardCounter = 0;

        // Slots and reward nodes are walked together, and rewardCounter carries the node position
        // from one slot to the next. Each slot takes the next node with a positive item ID and
        // count and skips empty nodes. With nodes [empty, A, B] and three slots, slot 0 skips node
        // 0 and takes A, slot 1 takes B, and slot 2 stays hidden.
        for (int i = 0; i < this.taskRewardComponents.Count; ++i)
        {
            UIHonorTaskItemRewardComponent component = this.taskRewardComponents[i];

            component.gameObject.SetActive(false);

            for (int j = rewardCounter; j < rewardStruct.RewardNodeList.Length; j++)
            { 
                RewardStruct.RewardNode rewardNode = rewardStruct.RewardNodeList[j];

                if (rewardNode.ItemID > 0 && rewardNode.ItemCount > 0)
                {
                    component.gameObject.SetActive(true);
                    component.SetData(rewardNode, this.dragPanel);
                    rewardCounter++;
                    break;
                }
                else
                { 
                    rewardCounter++;
                }
            }
        }

    }
    //跳转到相应的位置
    private void onForwardClicked(GameObject  go)
    {
        int TaskDirectType = taskStruct.DirectType.Value;
        // Jumps using the task's DirectType and DirectParamter, with the honor window given as the
        // origin. UIHonorWnd.Back re-inits its component when it returns from the item track
        // window.
        AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSpace(TaskDirectType, AllWndInstance.Instance.UIHonorWndInstance, taskStruct.DirectParamter, false);
    }

    //领取奖励
    private void onRewardBtnClicked(GameObject go)
    {
        // The listener is attached before the claim request is sent, so the received-flag change
        // that follows is caught.
        addPropertyListener();
        PlayerCellInvoker.PlayerReceiveTaskReward(Player.LocalPlayer, (uint)taskStruct.ID);
    }

    #endregion

    private void _OnTaskReceivedUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The event arguments are not used. Any change to the received flag hands off to the
        // window component's task-panel refresh.
        AllWndInstance.Instance.UIHonorWndInstance.Comp.UpdateTaskPanelView();
    }
}
