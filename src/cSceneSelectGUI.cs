/*
 * Draws a temporary centered OnGUI login form whose button logs in through GameApplication only
 * when no Account instance exists yet.
 */
using UnityEngine;

/// <summary>
/// 临时界面，选择起始场景进入游戏
/// </summary>
public class cSceneSelectGUI : MonoBehaviour {
    string accountName = string.Empty;
    string accountPassWd = string.Empty;

    public cSceneSelectGUI()
    {
    }

    void OnGUI()
    {

        int kWidth = 100;

        accountName = GUI.TextField(new Rect(Screen.width / 2 - kWidth / 2, Screen.height / 2 - 24, kWidth, 36), accountName, 20);

        if (GUI.Button(new Rect(Screen.width / 2 - kWidth / 2, Screen.height / 2 + 24, kWidth, 36), "进入游戏"))
        {
            if (Account.Instance == null) // 没有登陆过
            {
                // An empty name switches to a fixed default name and password. Otherwise the
                // password keeps whatever it last held, which starts empty.
                if (accountName.Length == 0)
                {
                    accountName = "test111";
                    accountPassWd = "123";
                }
                GameApplication.Instance.Login(accountName, accountPassWd, 2, "0", string.Empty);
            }
        }
    }
}
