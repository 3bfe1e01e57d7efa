/*
 * Plays a chain of speech bubbles over characters. PlayDialogTalk replaces any running chain with
 * the entries reached from one talk ID and shows the first one at once. Update shows each
 * following entry once the NextDelayTime of the previous one has counted down. Every shown or
 * skipped entry is removed from the front of _TalkingList, so the chain ends when the list is
 * empty. The instance property creates a GameObject that persists across scene loads the first
 * time it is used.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalkDialogMgr : MonoBehaviour {

    public static TalkDialogMgr _instance;
    public static TalkDialogMgr instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject();
                _instance = go.AddComponent<TalkDialogMgr>();
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    private List<TalkBasicStruct> _TalkingList = new List<TalkBasicStruct>();
    /// <summary>
    /// Seconds left before Update plays the next entry. It is set from NextDelayTime each time a
    /// bubble is shown.
    /// </summary>
    private float timedelte;

	void Update () 
    {
        if (_TalkingList.Count == 0)
        {
            return;
        }
        if (timedelte <= 0)
        {
            // The loop always plays index 0 and then breaks, so at most one entry is handled per
            // frame.
            for (int i = 0; i < _TalkingList.Count; i++)
            {
                Play(0);
                break;
            }
        }
        else
        {
            timedelte -= Time.deltaTime;
        }
	}

    public void PlayDialogTalk(int id)
    {
        _TalkingList.Clear();
        _TryGetTalkBasicData(id, ref _TalkingList);
        if (_TalkingList.Count == 0)
        {
            return;
        }
        else
        {
            Play(0);
        }
    }

    /// <summary>
    /// Follows NextID links recursively and adds each entry it finds. It stops after an entry whose
    /// TalkType is 0, or at an ID with no data. For example, A (type 1, next B) and B (type 0) give
    /// [A, B].
    /// </summary>
    void _TryGetTalkBasicData(int talkID, ref List<TalkBasicStruct> list)
    {
        TalkBasicStruct talkData = ViSealedDB<TalkBasicStruct>.GetData(talkID);
        if (talkData == null)
        {
            return;
        }
        list.Add(talkData);
        if (talkData.TalkType == 0)
        {
            return;
        }
        int nextID = talkData.NextID;
        _TryGetTalkBasicData(nextID, ref list);
    }

    void Play(int index)
    {
        // A TriggerID below 10 is looked up as a friend character index. Any other value is looked
        // up as a character ID across all groups.
        if (_TalkingList[index].TriggerID < 10)
        {
            if (cCharacterManager.Instance.GetFriendCharactorByIndex(_TalkingList[index].TriggerID) != null)
            {
                // The bubble gets the talk text, the friend character's position, root object and
                // controller, and the entry's DelayTime, with offset 50.
                TalkDialogWnd.instance.SetRoleText(_TalkingList[index].TalkID.Data.Name, cCharacterManager.Instance.GetFriendCharactorByIndex(_TalkingList[0].TriggerID).mWorldPosition, cCharacterManager.Instance.GetFriendCharactorByIndex(_TalkingList[0].TriggerID).mCharacterRootGameObjectRef.gameObject, _TalkingList[index].DelayTime, cCharacterManager.Instance.GetFriendCharactorByIndex(_TalkingList[0].TriggerID), 50f);
                timedelte = _TalkingList[index].NextDelayTime;
                _TalkingList.RemoveAt(index);
            }
            else
            {
                // An entry whose character is missing is dropped without changing timedelte. If
                // the timer has already run out, Update tries the next entry on the following
                // frame.
                _TalkingList.RemoveAt(index);
            }
        }
        else
        {
            if (cCharacterManager.Instance.GetCharacterInAllGroup((ulong)_TalkingList[index].TriggerID) != null)
            {
                TalkDialogWnd.instance.SetRoleText(_TalkingList[index].TalkID.Data.Name, cCharacterManager.Instance.GetCharacterInAllGroup((ulong)_TalkingList[0].TriggerID).mWorldPosition, cCharacterManager.Instance.GetCharacterInAllGroup((ulong)_TalkingList[0].TriggerID).mCharacterRootGameObjectRef.gameObject, _TalkingList[index].DelayTime, cCharacterManager.Instance.GetCharacterInAllGroup((ulong)_TalkingList[0].TriggerID), 50f);
                timedelte = _TalkingList[index].NextDelayTime;
                _TalkingList.RemoveAt(index);
            }
            else
            {
                _TalkingList.RemoveAt(index);
            }
        }
    }


}
