using UnityEngine;

/// <summary>
/// The turntable's panel that shows what a spin gave (score gained, spins made, spins left) or the
/// reward of the player's score rank, in its first UILabel.
/// </summary>
public class TurnDrawShowRewardPanel : MonoBehaviour
{
	public void ShowPanel(int addScore, int turnTimes, int remainTimes)
	{
		gameObject.SetActive(true);
		UILabel label = GetComponentInChildren<UILabel>();
		if (label != null)
		{
			label.text = "+" + addScore + " (" + turnTimes + ") " + remainTimes;
		}
	}

	public void ShowGetRankRewardPanel(RewardStruct reward)
	{
		gameObject.SetActive(reward != null);
		if (reward == null)
		{
			return;
		}
		UILabel label = GetComponentInChildren<UILabel>();
		if (label != null)
		{
			label.text = reward.Name;
		}
	}
}
