using UnityEngine;

/// <summary>
/// The turntable's panel that shows the reward of the player's score rank; its first UILabel
/// names the reward.
/// </summary>
public class TurnDrawShowRewardPanel : MonoBehaviour
{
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
