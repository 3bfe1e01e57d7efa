/*
 * Draws a role-creation form centered on screen with OnGUI. It has a name field capped at 20
 * characters, a button that asks the current Account to create a role with the typed name, and a
 * button that requests a random name for sex 1.
 */
using UnityEngine;

public class cCreatePlayerUI : MonoBehaviour
{
    string accountName = string.Empty;

    public cCreatePlayerUI()
    {
    }

    /// <summary>
    /// Replaces the text held for the field; the next OnGUI pass shows it.
    /// </summary>
    public void SetRandName(string newName)
    {
        accountName = newName;
    }

    void OnGUI()
    {
        int kWidth = 100;

        accountName = GUI.TextField(new Rect(Screen.width / 2 - kWidth / 2, Screen.height / 2 - 24, kWidth, 36), accountName, 20);

        if (GUI.Button(new Rect(Screen.width / 2 - kWidth / 2, Screen.height / 2 + 24, kWidth, 36), "创建角色"))
        {
            if (Account.Instance != null)
            {
                // An empty field falls back to a fixed default name before the role is created.
                if (accountName.Length == 0)
                {
                    accountName = "test111";
                }
                Account.Instance.CreateRole(accountName, 1);
            }
        }

        if (GUI.Button(new Rect(Screen.width / 2 - kWidth / 2, Screen.height / 2 + 60, kWidth, 36), "随机名字"))
        {
            if (Account.Instance != null)
            {
                if (accountName.Length == 0)
                {
                    accountName = "test111";
                }

                byte kSex = 1;
                AccountCellInvoker.RandomName(Account.Instance, kSex);
            }
        }
    }
}
