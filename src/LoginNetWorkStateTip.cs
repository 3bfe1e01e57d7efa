using UnityEngine;

/// <summary>
/// The "connecting" tip of the login window. isConnection is set while a login or register request
/// is on its way, and only one such request runs at a time; the tip's children are shown while it
/// is set.
/// </summary>
public class LoginNetWorkStateTip : MonoBehaviour
{
	public static bool isConnection = false;

	void Update()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			if (child.activeSelf != isConnection)
			{
				child.SetActive(isConnection);
			}
		}
	}
}
