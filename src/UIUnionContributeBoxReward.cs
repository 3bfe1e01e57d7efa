using UnityEngine;

/// <summary>
/// One daily donation reward box of the union technology tree. mData is its TechDonateRewardStruct
/// row, whose ID is the union's donation count that opens it. The box shows its "Closed",
/// "CanOpen" or "Opened" child; a click on an openable box asks the server for the reward.
/// </summary>
public class UIUnionContributeBoxReward : MonoBehaviour
{
    public int BoxIndex;
    public TechDonateRewardStruct mData;

    /// <summary>
    /// The union reached the box's count today and the player has not opened it.
    /// </summary>
    public static bool CanOpen(TechDonateRewardStruct data)
    {
        FactionProperty union = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty;
        if (data == null || union == null)
        {
            return false;
        }
        return union.TodayDonateCount >= data.ID && !IsOpened(data);
    }

    public static bool IsOpened(TechDonateRewardStruct data)
    {
        ReceiveDataUInt32Property record;
        return Player.LocalPlayer.Property.FactionDonateRewardList.TryGetValue(new ViStreamUInt32((uint)data.ID), out record);
    }

    public void RefreshBoxInfo()
    {
        if (mData == null)
        {
            return;
        }
        bool opened = IsOpened(mData);
        bool canOpen = !opened && CanOpen(mData);
        _SetChild("Opened", opened);
        _SetChild("CanOpen", canOpen);
        _SetChild("Closed", !opened && !canOpen);
        UIEventListener.Get(gameObject).onClick = _OnClick;
    }

    private void _OnClick(GameObject go)
    {
        if (CanOpen(mData))
        {
            PlayerCellInvoker.PlayerRequestFactionDonateReward(Player.LocalPlayer, (uint)mData.ID);
        }
    }

    private void _SetChild(string name, bool active)
    {
        Transform child = transform.Find(name);
        if (child != null)
        {
            child.gameObject.SetActive(active);
        }
    }
}
