/*
 * Keeps one lazily created Unity object alive across scene loads, calls PushAllMessage when the
 * app pauses and CleanNotification on start and resume, and asks SDKManager for a client ID,
 * saving any ID passed back through OnClientIDRespone for the local player.
 */
using UnityEngine;

public class PushMgr : MonoBehaviour
{
	public static PushMgr _instance = null;

	public static PushMgr getInstance()
	{
		if (_instance == null)
		{
			GameObject obj = new GameObject ();
			obj.name = "PushMgr";
			_instance= obj.AddComponent<PushMgr> ();
			// Without this the instance would be destroyed on the next scene load.
			DontDestroyOnLoad(obj);
		}
		return _instance;
    }
    private void Awake()
    {
        CleanNotification();
    }

    public void PushMessage(PushType type)
    {

    }


    public void CleanNotification()
    {

    }

    public void PushAllMessage()
    {

    }

    /// <summary>
    /// 检测程序是否进入后台
    /// </summary>
    /// <param name="paused"></param>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            PushAllMessage();
        }
        else
        {
            CleanNotification();
        }
    }

   

    void OnApplicationFocus(bool Focused)
    {
    }

    public void GetClientID()
    {
        SDKManager.Instance.getClientID();
    }

    public void OnClientIDRespone(string idString)
    {
        // A null ID is dropped, but an empty string is still sent.
        if (idString != null)
        {
            PlayerCellInvoker.PlayerRequestSavePushClientID(Player.LocalPlayer, idString);
        }
    }
}
