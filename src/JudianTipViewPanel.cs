using UnityEngine;

/// <summary>
/// The stronghold page of the lobby's tip panel. Refresh shows the red point of each stronghold
/// child while there is a stronghold to attack.
/// </summary>
public class JudianTipViewPanel : MonoBehaviour
{
	public GameObject RedPointObj;

	public void Refresh()
	{
		if (RedPointObj != null)
		{
			RedPointObj.SetActive(JudianManager.Instance.HasJudianToAttack());
		}
	}
}
