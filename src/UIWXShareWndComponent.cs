/*
 * Panel for the share window: it wires a back button and two share buttons, and shows the item
 * count of the first reward tied to the configured share entry.
 */
using UnityEngine;

public class UIWXShareWndComponent : BaseWinPanel
{
    /// <summary>
    /// These fields are assigned in the inspector rather than looked up by path.
    /// </summary>
    [SerializeField]
    GameObject BackBtn;

    [SerializeField]
    GameObject ShareFriendBtn;

    [SerializeField]
    GameObject ShareSceneBtn;

    [SerializeField]
    UILabel RewardLabel;

    WeChatShareStruct configStruct = null;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;

        UIEventListener.Get(ShareFriendBtn).onClick = _ShareFriendBtnOnClick;

        UIEventListener.Get(ShareSceneBtn).onClick = _ShareSceneBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(WeChatShareStruct configStruct)
    {
        this.configStruct = configStruct;
        initView();
    }

    void initView()
    {
        RewardLabel.text = string.Empty;
        // Looks up the reward row by the config's RewardID, so SetData must have been given a
        // non-null config first.
        RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(configStruct.RewardID.Value);

        // Only the first reward node is shown; with no nodes, the label stays empty from the reset
        // above.
        if (rewardStruct.RewardNodeList.Length > 0)
        {
            RewardStruct.RewardNode rewardNode = rewardStruct.RewardNodeList[0];
            RewardLabel.text = rewardNode.ItemCount.ToString();
        }

    }

    public void _BackBtnOnClick(GameObject go)
    {
        // Back is sent to the parent of this panel's controller.
        _GetController().GetParent().Back();
    }

    void _ShareFriendBtnOnClick(GameObject go)
    {
        Main.instance.ShareToWX(0);
    }

    /// <summary>
    /// The two share buttons differ only in the argument: 0 for the friend button and 1 for the
    /// scene button.
    /// </summary>
    void _ShareSceneBtnOnClick(GameObject go)
    {
        Main.instance.ShareToWX(1);
    }
}
