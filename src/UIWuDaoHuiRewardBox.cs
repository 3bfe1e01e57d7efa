using UnityEngine;

/// <summary>
/// Reward box of the martial tournament: empty until enough rounds are won, full while the reward
/// waits (its "Effect" plays), opened once collected; the matching "Empty", "Full" or "Opened"
/// child is shown. A click opens the tournament reward window.
/// </summary>
public class UIWuDaoHuiRewardBox : MonoBehaviour
{
    public enum State
    {
        empty,
        full,
        opened,
    }

    private State _state = State.empty;

    public State CurrentState
    {
        get { return _state; }
    }

    public void SetState(State state)
    {
        _state = state;
        _SetChild("Empty", state == State.empty);
        _SetChild("Full", state == State.full);
        _SetChild("Opened", state == State.opened);
        _SetChild("Effect", state == State.full);
    }

    public void OnClicked()
    {
        AllWndInstance.Instance.WuDaoHuiWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_WUDAO_REWARD);
        // The box's state is the reward window's status (0 locked, 1 claimable, 2 claimed); its claim asks for the reward.
        AllWndInstance.Instance.WudaoRewardWndInstance.SetData(UIWudaoRewardWnd.RewardWndType.REWARD_WUDAOHUI_WINCOUNT, (int)_state, null,
            data => AllWndInstance.Instance.WuDaoHuiWndInstance.PlayerRequestWuDaoRankUp());
    }

    private void _SetChild(string path, bool active)
    {
        Transform child = transform.Find(path);
        if (child != null)
        {
            child.gameObject.SetActive(active);
        }
    }
}
