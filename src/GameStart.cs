using UnityEngine;

/// <summary>
/// The component on the first scene's GameStart object: it sets the chief dispatcher going, whose
/// state machine then runs from cGameChiefDispatcherHelper.Update.
/// </summary>
public class GameStart : MonoBehaviour
{
	void Start()
	{
		cGameChiefDispatcher.Instance.PreResCheck();
	}
}
