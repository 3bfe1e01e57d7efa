/*
 * Makes NPCs speak short scripted exchanges on a repeating timer. Each time it fires, it picks one
 * dialog node per dialog group from the database and shows the first NPC's line. After a delay, a
 * coroutine shows the second NPC's reply. ListRandom keeps the last index picked for each group,
 * so the next round tries not to repeat it. A single shared instance is kept in mInstance; the
 * Instance getter creates one when none exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WulinMasterDialogMgr : MonoBehaviour
{
	public static WulinMasterDialogMgr mInstance;
    private List<int> ListRandom = new List<int>();
	
	
    public static WulinMasterDialogMgr Instance
    {
        get
        {
            // Creates a hidden host object only on first access, and keeps it across scene loads.
            if (mInstance == null)
            {
                GameObject obj = new GameObject();
                mInstance = obj.AddComponent<WulinMasterDialogMgr>();
                DontDestroyOnLoad(obj);
            }
            return mInstance;
        }
    }

    void Awake()
    {
		// Also registers a manager placed in a scene, so Instance returns it instead of creating a
		// second one.
		mInstance = this;
    }
	
	void OnDestroy()
	{
        if (TalkDialogWnd._instance != null)
        {
            TalkDialogWnd.instance.DestroyedCurrentTalk();
        }
		// Clearing the static reference lets the next Instance access create a fresh manager.
		mInstance = null;
	}
	
	public void PlayMasterDialogTalk()
	{
        // Resets the repeat history and cancels any running schedule before starting again, so
        // calling this twice does not double the timer.
        ListRandom.Clear();
        CancelInvoke("CheckNPCTalk");
        InvokeRepeating("CheckNPCTalk", ConstValue.WulinMasterDialogLoadTime.Value, ConstValue.WulinMasterDialogIntervalTime.Value);
	}

    void CheckNPCTalk()
    {
        int index = 0;
        foreach (WuLinMasterDialogStruct dialogStructTemp in ViSealedDB<WuLinMasterDialogStruct>.Datas)
        {
            if (dialogStructTemp == null)
            {
                continue;
            }
            int randomDialogTemp = UnityEngine.Random.Range(0, dialogStructTemp.WulinDialogNodeList.Length);
            // The first round fills ListRandom with one index per group. Later rounds overwrite
            // each slot.
            if (ListRandom.Count < ViSealedDB<WuLinMasterDialogStruct>.Datas.Count)
            {
                ListRandom.Add(randomDialogTemp);
            }
            else
            {
                int errorCount = 0;
                // Re-rolls until the pick differs from last round's, giving up after 20 tries. A
                // group with only one node always rolls 0, so it stops after 20 tries and keeps 0.
                while (ListRandom[index] == randomDialogTemp)
                {
                    randomDialogTemp = UnityEngine.Random.Range(0, dialogStructTemp.WulinDialogNodeList.Length);
                    errorCount++;
                    if (errorCount >= 20)
                    {
                        break;
                    }
                }
                ListRandom[index] = randomDialogTemp;
            }
            // If the first NPC is not found, neither line is shown, but the slot in ListRandom is
            // still updated.
            iCharacterControllerBaseInterface nPCCharacter = cCharacterManager.Instance.GetNpc((uint)dialogStructTemp.WulinDialogNodeList[randomDialogTemp].DialogNpcIdFirst);
            if (nPCCharacter != null)
            {
                PlayTalk(dialogStructTemp.WulinDialogNodeList[randomDialogTemp].DialogTextFirst, nPCCharacter);
                StartCoroutine(PlayTalkNext(dialogStructTemp.WulinDialogNodeList[randomDialogTemp].DialogNpcIdSecond,
                    dialogStructTemp.WulinDialogNodeList[randomDialogTemp].DialogTextSecond));
            }
            index++;
        }
    }
    void PlayTalk(string text, iCharacterControllerBaseInterface icharacter)
    {
        TalkDialogWnd.instance.SetRoleText(text, icharacter.mWorldPosition,
                            icharacter.Root, ConstValue.WulinMasterDialogShowTime.Value, icharacter, 70f, true);
    }
    IEnumerator PlayTalkNext(int NpcTriggerId, string text)
    {
        //延迟播放
        yield return new WaitForSeconds((int)ConstValue.WulinMasterDialogShowTime + (int)ConstValue.WulinMasterDialogNextTime);
        iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetNpc((uint)NpcTriggerId);
        if (character != null)
        {
            PlayTalk(text, character);
        }
        yield return null;
    }

}
