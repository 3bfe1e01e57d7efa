using UnityEngine;

/// <summary>
/// The adventure (QiYu) panel of the lobby's tip panel: the adventure effect and the hero challenge
/// labels, filled by ChallengeXiaKeManager. The one on screen is Instance.
/// </summary>
public class QiYuComp : MonoBehaviour
{
	public static QiYuComp Instance { get; private set; }

	public GameObject Effect_qiyu;
	public UILabel LabXiakeStartTime;
	public UILabel LabXiaKeDesc;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
