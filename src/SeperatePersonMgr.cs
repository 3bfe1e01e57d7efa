/*
 * Keeps groups of temporary characters alive for a set time: it tints their materials, can switch
 * their AI on after a delay, and kills them when their lifetime timer fires.
 * RegisterPlayerAutoDestroy wraps a character list in a SeperateItem and starts timers through
 * TimeDispatcher. It files each group under the returned timer id, and the timer handlers look it
 * up again by the fired event's UniqueID. All callers share one lazily created instance.
 * ClearAllVirtual kills every tracked group and empties the shared lists, and PlayDeadEffect uses
 * up a character's stored effect name.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class SeperatePersonMgr
{
    /// <summary>
    /// Overwritten on every registration, so it only refers to the latest lifetime timer object.
    /// </summary>
    TimerEventObject _AutoFinishedEvent;

    List<iCharacterControllerBaseInterface> _VirtualPersonList = new List<iCharacterControllerBaseInterface>();
    /// <summary>
    /// Maps a lifetime timer id to the group it kills; the id stays in timeEventList while that
    /// timer is pending.
    /// </summary>
    Dictionary<uint, SeperateItem> _SeperateBindDic = new Dictionary<uint, SeperateItem>();
    /// <summary>
    /// Maps an activation timer id to the group whose AI it switches on; its pending ids are kept
    /// in timeActiveList.
    /// </summary>
    Dictionary<uint, SeperateItem> _ActivebindDic = new Dictionary<uint, SeperateItem>();
    List<uint> timeEventList = new List<uint>();
    List<uint> timeActiveList = new List<uint>();

    /// <summary>
    /// Character id to the dead-effect resource name given at registration, which may be null.
    /// </summary>
    Dictionary<ulong, string> _DeadEffectDic = new Dictionary<ulong, string>();

    public SeperatePersonMgr()
    { 
    }

    /// <summary>
    /// Created on first access through the instance property.
    /// </summary>
    private static SeperatePersonMgr _instance = null;

    public static SeperatePersonMgr instance
    {
        get 
        {
            if (_instance==null)
            {
                _instance = new SeperatePersonMgr();
            }
            return _instance;
        }
    }

    Shader blueMesh = new Shader();
    /// <summary>
    /// Tint read by InitPlayerRender; each registration replaces it, so it holds the most recent
    /// group's colour.
    /// </summary>
    Color color =new Color();

    /// <summary>
    /// Applies the shared tint to the "_Color" property of every material on every skinned mesh
    /// under the character root, including inactive children.
    /// </summary>
    void InitPlayerRender(iCharacterControllerBaseInterface icharacter)
    {
        SkinnedMeshRenderer[] ss = icharacter.mCharacterRootGameObjectRef.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer item in ss)
        {
            if (item.renderer != null)
            {
                for (int i = 0; i < item.renderer.materials.Length; i++)
                {
                    Material allMaterial = item.renderer.materials[i];
                    allMaterial.SetColor("_Color", color);
                }
            }
        }
    }

    void ResetPlayerRender(iCharacterControllerBaseInterface icharacter)
    {
        SkinnedMeshRenderer[] ss = icharacter.mCharacterRootGameObjectRef.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer item in ss)
        {
            if (item.renderer != null)
            {
                for (int i = 0; i < item.renderer.materials.Length; i++)
                {
                    Material allMaterial = item.renderer.materials[i];
                    // Restores opaque white, undoing the tint from InitPlayerRender.
                    allMaterial.SetColor("_Color", new Color(1, 1, 1, 1));
                }
            }
        }
    }

    /// <summary>
    /// Base ids of main players; IsVirtualPerson treats any id whose value divided by 100 is in
    /// this list as virtual.
    /// </summary>
    List<ulong> sepMainPlayerIdList = new List<ulong>();

    public void SetMainPlayer(ulong id)
    {
        if (!sepMainPlayerIdList.Contains(id))
        {
            sepMainPlayerIdList.Add(id);
        }
    }

    /// <summary>
    /// Registers one group that is killed after lifeTime seconds and, when autoActive is true, has
    /// its AI enabled after activeTime seconds.
    /// </summary>
    public void RegisterPlayerAutoDestroy(float lifeTime, ulong mainPlayerid, List<iCharacterControllerBaseInterface> icharacterList, Vector3 Color,bool autoActive = true,float activeTime = 2.0f, string EffectName = null)
    {
        if (!sepMainPlayerIdList.Contains(mainPlayerid))
        {
            sepMainPlayerIdList.Add(mainPlayerid);
        }
        _AutoFinishedEvent = TimerEventCreater.Timer<TimerEventObject>();
        uint id = TimeDispatcher.Instance .Timer(new TimeDispatcher .TimerEvent(SkillAutoStopTimerEventHandler), _AutoFinishedEvent, lifeTime, false);
     
        timeEventList.Add(id);

        // Takes the vector's x, y, z as red, green, blue with alpha 1. It must be set before
        // AddVirtualPerson, because InitPlayerRender reads this field.
        color = new UnityEngine.Color(Color.x, Color.y, Color.z);

        SeperateItem sepitem = AddVirtualPerson(icharacterList);

        // Dictionary.Add throws if the same timer id is registered twice.
        _SeperateBindDic.Add(id, sepitem);

        if (autoActive == true )
        {
            TimerEventObject _timerevent = TimerEventCreater.Timer<TimerEventObject>();
            uint id2 = TimeDispatcher.Instance.Timer(new TimeDispatcher.TimerEvent(AutoActiveEventHandler), _timerevent, activeTime, false);
            if (!timeActiveList.Contains(id2))
            {
                timeActiveList.Add(id2);
            }
            _ActivebindDic.Add(id2, sepitem);
        }

        foreach (iCharacterControllerBaseInterface icharacter  in icharacterList )
        {
            // Add throws if a character id is already present, for example when a character is
            // registered in a second group before PlayDeadEffect or ClearAllVirtual removed its
            // entry.
            _DeadEffectDic.Add(icharacter.ID, EffectName);
        }

    }


    void AutoActiveEventHandler(float time,TimerEventObject _timerEvent)
    {
        // Ignores timers that are no longer pending, for example after the entry was already
        // handled.
        if (!timeActiveList.Contains(_timerEvent.UniqueID))
        {
            return;
        }
        if (_ActivebindDic[_timerEvent.UniqueID]==null)
        {
            return;
        }
        for (int i = 0; i < _ActivebindDic[_timerEvent.UniqueID]._characterList.Length; i++)
        {
            iCharacterControllerBaseInterface _character = _ActivebindDic[_timerEvent.UniqueID]._characterList[i];
            // Only living, rooted characters whose AI is still off are switched on.
            if (_character != null && _character.IsDead == false && _character.Root != null && _character.AI.ExecAI == false)
            {
               _character.AI.ExecAI = true;
            }
        }


        timeActiveList.Remove(_timerEvent.UniqueID);
            _ActivebindDic.Remove(_timerEvent.UniqueID);
    }

    void SkillAutoStopTimerEventHandler(float time,TimerEventObject _timerEvent)
    {
        if (!timeEventList.Contains(_timerEvent.UniqueID))
        {
            return;
        }

        // Characters that are already dead or have no root are skipped for the kill, but they are
        // still dropped from the virtual list.
        for (int j = 0; j < _SeperateBindDic[_timerEvent.UniqueID]._characterList.Length; j++)
        {
            iCharacterControllerBaseInterface _character = _SeperateBindDic[_timerEvent.UniqueID]._characterList[j];
            if (_character != null && _character.IsDead == false && _character.Root != null)
            {
                ResetPlayerRender(_character);
                // HP is set to zero before the death command is issued.
                _character.SetHP(0);
                _character.Dead_Command(0);
            }
            _VirtualPersonList.Remove(_character);
        }
        // Discards the timer, then forgets its id and group so a repeat firing returns early at
        // the check above.
        TimeDispatcher.Instance.Discard(_timerEvent.UniqueID);
        timeEventList.Remove(_timerEvent.UniqueID);
            _SeperateBindDic.Remove(_timerEvent.UniqueID);

    }

    /// <summary>
    /// 添加测试角色
    /// </summary>
    /// <param name="icharacterList"></param>
    public SeperateItem AddVirtualPerson(List<iCharacterControllerBaseInterface> icharacterList)
    {
        SeperateItem sepitem = new SeperateItem();
        sepitem._characterList = new iCharacterControllerBaseInterface[icharacterList.Count];
        for (int j = 0; j < icharacterList.Count; j++)
        {
            if (!_VirtualPersonList.Contains(icharacterList[j]))
                _VirtualPersonList.Add(icharacterList[j]);
            sepitem._characterList[j]= icharacterList[j];
            InitPlayerRender(sepitem._characterList[j]);
        }
        return sepitem;
    }
    /// <summary>
    /// 添加测试角色
    /// </summary>
    /// <param name="icharacter"></param>
    public void AddPerson(iCharacterControllerBaseInterface icharacter)
    {
        if (!_VirtualPersonList.Contains(icharacter))
            _VirtualPersonList.Add(icharacter); 
    }


    /// <summary>
    /// Returns the first id from playerID*100 upward that no character in cCharacterManager.All
    /// uses. For example, with playerID 5 and 500 taken, id becomes 501 and fails the match test,
    /// so index moves on and 501 is tried next. The id++ only serves to make that test fail.
    /// </summary>
    public uint GetVirtualPersonID(int playerID)
    {
        int index = 0;
        int id = 0;
        while (true)
        {
            id = playerID * 100 + index;
            foreach (iCharacterControllerBaseInterface item in cCharacterManager.All)
            {
                if (item.ID == (ulong)id)
                {
                    id++;
                    break;
                }
            }
            if (id == playerID * 100 + index)
            {
                break;
            }
            index++;
        }
        return (uint)id;
    }

    public bool IsVirtualPerson(ulong id)
    {
        foreach (iCharacterControllerBaseInterface iter in _VirtualPersonList)
        {
            if (iter.ID == id)
            {
                return true;
            }
        }
        // Example: with main player 5 listed, ids 500 to 599 count as virtual even if they were
        // never added.
        if (sepMainPlayerIdList.Contains(id/100ul))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 清除测试
    /// </summary>
    public void ClearAllVirtual()
    { 
        // Only groups still waiting on a lifetime timer are visited.
        for (int i = 0; i < timeEventList.Count; i++)
        {
            if (_SeperateBindDic[timeEventList[i]]!= null)
            {
                SeperateItem sepitem = _SeperateBindDic[timeEventList[i]];
                for (int j = 0; j < sepitem._characterList.Length; j++)
                {
                    iCharacterControllerBaseInterface icharacter = sepitem._characterList[j];
                    // Only characters that are still virtual are reset and killed, either by
                    // listing or by the main-player id range. They are also removed from the
                    // friend dictionary.
                    if (IsVirtualPerson(icharacter.ID) == true)
                    {
                        ResetPlayerRender(icharacter);
                        cCharacterManager.Instance.DelFriendToFriendDict(icharacter);
                        icharacter.SetHP(0);
                        icharacter.Dead_Command(0);
                    }
                }
            }
        }

        // Clears the lifetime bookkeeping, the virtual list, the effect names and the main player
        // ids.
        timeEventList.Clear();
        _SeperateBindDic.Clear();
        _VirtualPersonList.Clear();
        _DeadEffectDic.Clear();
        sepMainPlayerIdList.Clear();
    }

    /// <summary>
    /// Returns true for an empty list. Null entries and entries without an AI never make it false.
    /// </summary>
    public bool IsAllVirtualActive()
    {
        foreach (iCharacterControllerBaseInterface iter in _VirtualPersonList)
        {
            if (iter != null && iter.AI != null && iter.AI.ExecAI == false)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Plays the stored effect once at the character's root position. Characters with no stored
    /// name are ignored.
    /// </summary>
    public void PlayDeadEffect(iCharacterControllerBaseInterface icharacter)
    {
        if (!_DeadEffectDic.ContainsKey(icharacter.ID))
        {
            return;
        }
        EffectInstanceController effects = DynamicEffectManager.Instance.GetObject(_DeadEffectDic[icharacter.ID], ResType.T_SkillEffect);
        effects.transform.position = icharacter.Root.transform.position;
        effects.transform.localScale = Vector3.one;
        effects.gameObject.SetActive(true);
        effects.PlayEffectOnce(3);
        // Removing the entry limits each character to a single dead effect.
        _DeadEffectDic.Remove(icharacter.ID);
    }
}
