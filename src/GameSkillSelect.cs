/*
 * Chooses which skill template a battle unit should cast next and tracks the cast lifecycle for
 * each unit. BindSkills and RefreshSkillHandle build a GameSkillHandle from a hero's opened spells
 * or a monster's table entries through _GetBindSkill, and keep it in _SkillHandles under the
 * unit's unique ID. GetUsebleSkill then works through the lock, the manual ship skill, boss phase
 * refresh and play-mode checks before _SelectID picks a skill by weight, chance and a retry
 * counter. SkillIsExecuted, SkillFail and ReleaseAttacker report the cast back, starting
 * cooldowns, clearing locks and the previous-skill field. _LinkIDs is shared scratch state that is
 * cleared at the start of each rebuild, so rebuilds must not interleave.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Lazily created single instance that holds one skill handle per unit and the shared selection
/// helpers.
/// </summary>
class GameSkillSelect
{
    static GameSkillSelect _Instance = null;
    /// <summary>
    /// Set to true in SkillIsExecuted when the executed template is in the local player's on-fight
    /// ship skills, and set back to false in ReleaseAttacker when a friend ship skill ends.
    /// </summary>
    public static bool m_s_bIsExceShipSkill = false; //游击队战舰技能
    public static GameSkillSelect Instance
    {
        get
        {
            if (_Instance == null)
            {
                // Created on first access and never replaced afterwards.
                _Instance = new GameSkillSelect();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// Keyed by skill template ID. SkillIsExecuted invokes the matching delegate with the unit's
    /// unique ID, but only for non-normal skills; a null entry is skipped.
    /// </summary>
    public Dictionary<int, UIDelegate.Dele<ulong>> OnStartCallBack = new Dictionary<int, UIDelegate.Dele<ulong>>();
 
    /// <summary>
    /// One handle per unit unique ID. BindSkills and RefreshSkillHandle overwrite the entry, and
    /// only UnbindSkills removes it after calling UnBind.
    /// </summary>
    Dictionary<ulong, GameSkillHandle> _SkillHandles = new Dictionary<ulong, GameSkillHandle>();
    /// <summary>
    /// Chained follow-up skill IDs collected by _GetChainData and consumed by _GetBindSkill or
    /// GetReBindBossSkillHandle. Every rebuild clears it first; otherwise chains from a previous
    /// unit would leak into this one.
    /// </summary>
    List<int> _LinkIDs = new List<int>();

    //游击队战舰技能
    public List<SpellStruct3> GetUsebleShipSkill()
    {
        return BattleShipSkillMgr.Instance.OnFightFriendShip;
    }


    /// <summary>
    /// Returns false only when the candidate is not a big skill (IsBigSkill &lt; 1) while the skill
    /// recorded in m_pCurPreskillData is a big one. That field is set in SkillIsExecuted and
    /// cleared in ReleaseAttacker, so a locked small skill is held back until the big skill has
    /// been released.
    /// </summary>
    bool CheckCanSkillNormalSkill(GameSkillHandle _handle, int skillTemplateID)
    {
        SpellStruct3 kSkill = ViSealedDB<SpellStruct3>.Data(skillTemplateID);
        if (_handle.m_pCurPreskillData != null)
        {
            SpellStruct3 kPreSkill = ViSealedDB<SpellStruct3>.Data(_handle.m_pCurPreskillData.ID);
            if (kSkill.IsBigSkill < 1 && kPreSkill.IsBigSkill >= 1)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Returns a skill template ID, or ErrorSkillTemplateID for "nothing to cast". The checks run
    /// in this order: null handle, lock, manual ship skill, boss phase refresh, then per-type
    /// selection. _type is an eType value and selects which TypeSkills list is used.
    /// </summary>
    public int GetUsebleSkill(GameSkillHandle _handle, int _type)
    {
        if (_handle == null)
        {
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }
        // Every locked case returns inside this block except a lock on 2000301, which falls
        // through to the regular selection below.
        if (_handle.IsLock)
        {
            GameSence scene = GameWorld.Instance.Scene;
            // In the guide fight scene a lock on 400101 is returned directly, with no cost,
            // cooldown or type check.
            if (scene!=null&&scene.GetSenceType()==(int)GS_TypeDefine.GameSenceType.GST_GuideFight&& _handle.LockSkillTemplate == 400101)
            {
                SpellStruct3 mColdSkillStruct = ViSealedDB<SpellStruct3>.Data(_handle.LockSkillTemplate);
                return mColdSkillStruct.ID;
            }

            //技能释放规则：优先释放游击队战舰技能

            List<SpellStruct3> shipSkillList = GetUsebleShipSkill();
 
            // Matching depends on the record returned by Data being equal to an entry of the ship
            // skill list.
            if (shipSkillList.Contains(ViSealedDB<SpellStruct3>.Data(_handle.LockSkillTemplate)))
            {
                // A locked ship skill is returned only for its own type and only when the manual
                // ship has full anger. Without full anger, SkillFail clears the lock and marks the
                // handle as failed. With a mismatched type the lock stays and the call returns the
                // error ID.
                if (_handle.LockSkillType == _type)
                {
                    if(cCharacterManager.m_s_pManualSkillShip != null)
                    {	 
                        if(cCharacterManager.m_s_pManualSkillShip.IsFullAnger())
                        {
                            return  _handle.LockSkillTemplate;
                        }                        
                        SkillFail(_handle,_handle.LockSkillTemplate);
                    }
                    return SkillControllerContextManager.ErrorSkillTemplateID;
                }
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }//游击队战舰技能  end

            if (_handle.LockSkillTemplate != 2000301)   // 嘲讽也要是可选的
            {
                // Any other lock must match the requested type, be present in that type's list,
                // pass _IsOk and pass the big-skill guard. On any failure the error ID is returned
                // and the lock is left in place for a later call.
                if (_handle.LockSkillType == _type)
                {
                    SpellStruct3 kLockSkill = ViSealedDB<SpellStruct3>.Data(_handle.LockSkillTemplate);
                    if (!_handle.TypeSkills.ContainsKey(_type))
                    {
                        HayDebug.LogError("SkillHandle without the Type  " + _type);
                        return SkillControllerContextManager.ErrorSkillTemplateID;
                    }
                    GameSkillData kGameLockSkillData = _ContainSkill(_handle.TypeSkills[_type], kLockSkill.ID);
                    if (kGameLockSkillData == null) return SkillControllerContextManager.ErrorSkillTemplateID;
                    if (_IsOk(_handle, kGameLockSkillData) && CheckCanSkillNormalSkill(_handle, kLockSkill.ID))
                    {
                        return kLockSkill.ID; //选择被锁定的技能
                    }
                }
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
        }/////////////////////////////////////////////////////////////////////END

        //ShipSkill当手动则释放
        if (_handle.IsManual)
        {
            // Only in PVP or Judian spaces, with auto play on and at least one on-fight ship
            // skill: when the manual ship has full anger, the manual character is moved to the
            // camera look-at point, dropped to the ground, hidden, and locked to the first ship
            // skill, whose ID is returned.
            if (GameWorld.Instance.IsPvpSpace() || GameWorld.Instance.IsJudianSpace())
            {
                if (BattleShipSkillMgr.Instance.OnFightSkillList.Count > 0 && ManualAutoPlayModuleManager.AutoPlay == true)
                {
                    if (cCharacterManager.m_s_pManualSkillShip.IsFullAnger() && cCharacterManager.Instance.Manual != null)
                    {
                        cCharacterManager.Instance.Manual.Root.transform.position = cMainCameraManager.mMainCameraLookAtDummy.transform.position;
                        iCharacterControllerBaseInterface t_Character = cCharacterManager.Instance.Manual;
                        float fGroundHeight = NavigationCommon.GetGroundHeight(t_Character.RootPosition.x, t_Character.RootPosition.z);
                        // A ground height of -100 skips this whole step, and selection continues
                        // below.
                        if (fGroundHeight != -100)
                        {
                            t_Character.Root.transform.position = new Vector3(t_Character.RootPosition.x, fGroundHeight, t_Character.RootPosition.z);
                            cCharacterManager.Instance.Manual.Hidden();
                            cMainCameraManager.mMainCameraPositionDummy.transform.LookAt(cCharacterManager.Instance.Manual.Root.transform);
                            cCharacterManager.Instance.Manual.LockManualSkill(BattleShipSkillMgr.Instance.OnFightSkillList[0].ID);
                            return BattleShipSkillMgr.Instance.OnFightSkillList[0].ID;
                        }
                    }
                }
            }
        }

        // Each HP or time threshold fires at most once, because its refresh flag stays true. Only
        // the first newly met threshold in each list is marked per call. Example: HP thresholds 70
        // and 40 with the boss at 65 percent mark 70 and trigger a rebind; the next call skips 70,
        // and 40 is not yet met.
        if (_handle.IsBoss)
        {
            GameBattleEntity boss = GameEntityManager.Get(_handle.UniqueID);
            bool isUpDate = false;

            for (int i = 0; i < _handle.HpPercents.Count; i++)
            {
                int percent = _handle.HpPercents[i].HpPercent;
                bool refresh = _handle.HpPercents[i].IsRefresh;

                if (boss.HPPercent <= percent && !refresh)
                {
                    _handle.HpPercents[i].SetRefresh(true);
                    isUpDate = true;
                    break;
                }
            }

            for (int i = 0; i < _handle.ListTimePercents.Count; i++)
            {
                int percent = _handle.ListTimePercents[i].TimePercent;
                bool refresh = _handle.ListTimePercents[i].IsRefresh;

                if (boss.GetAiStayTime() >= percent && !refresh)
                {
                    _handle.ListTimePercents[i].SetRefresh(true);
                    isUpDate = true;
                    break;
                }
            }
            if (isUpDate)
            {
                // Rebuilds the handle's skills for the boss's current HP and stay time. The same
                // handle object is returned.
                _handle = GetReBindBossSkillHandle(_handle, _type);
                MonsterBasic kMonster = ViSealedDB<MonsterBasic>.Data(_handle.RoleTemplate);
                MonsterAction Action = ViSealedDB<MonsterAction>.Data(kMonster.ActionID.Data.ID);
                // The dialog ID comes from the talk message of the action's second section. Text
                // that does not parse as an integer plays no dialog.
                string kTalk = Action.Sections[1].TalkMessage;
                int nTalk = 0;
                if (int.TryParse(kTalk, out nTalk))
                {
                    TalkDialogMgr.instance.PlayDialogTalk(nTalk);
                }
            }
        }
        // Every path in the loop body returns, so only the first dictionary entry is ever visited,
        // and its key is not used. An empty TypeSkills falls straight to the error return at the
        // end.
        foreach (KeyValuePair<int, List<GameSkillData>> kItem in _handle.TypeSkills)
        {
            //释放技能中
            if (ManualAutoPlayModuleManager.AutoPlay == false && _handle.IsManual == true || ManualAutoPlayModuleManager.AutoPlay == true && UIBattleComponent.IsAutoPlay_Real == false && _handle.IsHero == true)
            {
                if (_type == (int)GameSkillData.eType.normal && _handle.TypeSkills.ContainsKey((int)GameSkillData.eType.normal))
                {
                    return _SelectID(_handle, (int)GameSkillData.eType.normal);
                }
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }
            ulong giveupUniqueID = GameWorld.Instance.GetMockID(_handle.UniqueID);
            // When GetMockID yields a different, valid, non-friendly unit that can take skills,
            // this unit is limited to normal attacks.
            if (giveupUniqueID != cCharacterManager.ErrorUniqueCharacterID && giveupUniqueID != _handle.UniqueID && !GameWorld.Instance.IsFriend(_handle.UniqueID, giveupUniqueID) && cCharacterManager.SkillValidCharacter(giveupUniqueID))
            {
                if (_type == (int)GameSkillData.eType.normal && _handle.TypeSkills.ContainsKey((int)GameSkillData.eType.normal))
                {
                    return _SelectID(_handle, (int)GameSkillData.eType.normal);
                }
                return SkillControllerContextManager.ErrorSkillTemplateID;
            }

            if (_handle.TypeSkills.ContainsKey(_type))
            {
                // Heal-type skills are offered only when some living target has lost at least
                // GetHPMax * (int)HpAdd / 5 HP. The multiply runs before the integer divide; for
                // example, with HpAdd cast to 1 and a max HP of 1000, the threshold is 200 lost
                // HP.
                if (_type == (int)GameSkillData.eType.hp) 
                {
                    // Heroes and manual units check friendly characters; every other unit checks
                    // the enemy character list.
                    if (_handle.IsHero || _handle.IsManual)
                    {
                        Dictionary<ulong, cFriendController> _dictionaryFriend = cCharacterManager.GetFriendCharacterDic();
                        //只要有一个友方损失血量达到指定值即可释放
                        foreach (ulong Key in _dictionaryFriend.Keys)
                        {
                            GameBattleEntity Friend = GameEntityManager.Get(Key);
                            int nHpToAddTemp = Friend != null ? Friend.GetHPMax() * (int)GameSkillConst.HpAdd / 5 : 0;//修改为20%血,公式为该友方人最大血成以1/5
                            if (Friend != null && nHpToAddTemp <= Friend.LostHP && 0 < Friend.HP)
                            {
                                return _SelectID(_handle, _type);
                            }
                        }
                        return SkillControllerContextManager.ErrorSkillTemplateID;
                    }
                    else
                    {
                        List<iCharacterControllerBaseInterface>.Enumerator Enu_ = cCharacterManager.EnemyCharactersList.GetEnumerator();
                        //只要有一个敌方损失血量达到指定值即可释放
                        while (Enu_.MoveNext())
                        {
                            iCharacterControllerBaseInterface enemy = Enu_.Current;
                            GameBattleEntity Friend = GameEntityManager.Get(enemy.ID);
                            int nHpToAddTemp = Friend != null ? Friend.GetHPMax() * (int)GameSkillConst.HpAdd / 5 : 0;//修改为20%血,公式为该友方人最大血成以1/5
                            if (Friend != null && nHpToAddTemp <= Friend.LostHP && 0 < Friend.HP)
                            {
                                return _SelectID(_handle, _type);
                            }
                        }
                        return SkillControllerContextManager.ErrorSkillTemplateID;
                    }
                }
                // Types other than hp need no extra check and go straight to selection.
                return _SelectID(_handle, _type);
            }
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }
        return SkillControllerContextManager.ErrorSkillTemplateID;
    }

    /// <summary>
    /// Always creates a new handle. A hero's spell list comes from the local player's servant data,
    /// from the scene friend, or from enemy data, depending on who owns the ID, and the hero's roll
    /// skill is appended. A monster with MonsterType 3 is treated as a boss and bound from its
    /// action sections at its current HP and stay time; any other monster is bound from its
    /// SkillList.
    /// </summary>
    public GameSkillHandle BindSkills(ulong _uniqueID, uint _templateID, CharacterConfigDefine.CharacterTableType _tableType)
    {
        GameBattleEntity unit = GameEntityManager.Get(_uniqueID);
        bool isHero = _tableType == CharacterConfigDefine.CharacterTableType.TABLE_HERO; 

        GameSkillHandle handle = new GameSkillHandle(_uniqueID, _templateID, isHero);
        handle.SetIsBoss(false);
        // Cleared here because _GetBindSkill reads _LinkIDs and _GetChainData only appends to it.
        _LinkIDs.Clear();
        if (isHero)
        {
            List<OwnSpells> ownSpells = new List<OwnSpells>();
            if (LocalPlayerControler.Instance.IsHero(_uniqueID))
            {
                ReceiveDataServantInPlayerProperty property = LocalPlayerControler.Instance.GetServantInPlayerProperty(_templateID);
                LocalPlayerControler.Instance.GetOwnOpenSpells(property.ID.Value, ref ownSpells);
            }
            else if ((long)_uniqueID == GameWorld.Instance.Scene.GetFriend().ID)
            {
                LocalPlayerControler.Instance.GetFriendOwndOpenSpells(GameWorld.Instance.Scene.GetFriend().TemplateID, ref ownSpells);
            }
            else
            {
                LocalPlayerControler.Instance.GetEnemyOwndOpenSpells(_uniqueID, ref ownSpells);
            }
            HeroStruct hero = ViSealedDB<HeroStruct>.Data(_templateID);
            List<SpellStruct3> tableSpells = new List<SpellStruct3>();
            foreach (OwnSpells v in ownSpells)
            {
                SpellStruct3 node = ViSealedDB<SpellStruct3>.Data(v.SpellId);
                tableSpells.Add(node);
            }
            // The roll skill is added only when it is non-null with a positive ID.
            if (_IsSpellStructNotNull((SpellStruct3)hero.RollSkill))
            {
                tableSpells.Add((SpellStruct3)hero.RollSkill);
            }
            handle = _GetBindSkill(tableSpells, handle);

        }
        else
        {

            MonsterBasic kMonster = ViSealedDB<MonsterBasic>.Data(_templateID);
            bool isBoss = kMonster.MonsterType == 3;


            handle.SetIsBoss(isBoss);
            if (isBoss)
            {
                MonsterAction kAction = ViSealedDB<MonsterAction>.Data(kMonster.ActionID.Value);
                // Resets the boss's HP and time thresholds to fresh, unfired conditions built from
                // the action's Hp and Time sections, so phase refresh in GetUsebleSkill starts
                // over for the new handle.
                handle.ClearHpPercents();
                handle.SetHpPercents(_GetHpPercent(kAction));
                handle.ClearTimePercents();
                handle.SetTimePercents(_GetTimePercent(kAction));
                GameBattleEntity m_boss = GameEntityManager.Get(_uniqueID);
                List<SpellStruct3> meetSpells = _MeetSpells(kAction, m_boss.HPPercent, m_boss.GetAiStayTime());
                handle = _GetBindSkill(meetSpells, handle);
            }
            else
            {
                List<SpellStruct3> value = new List<SpellStruct3>();
                foreach (MonsterBasic.SkillNode node in kMonster.SkillList.Array)
                {
                    SpellStruct3 kSpell = node.SkillID.Data;
                    value.Add(kSpell);
                }
                handle = _GetBindSkill(value, handle);
            }
        }
        // Any existing entry for this ID is overwritten. Only UnbindSkills calls UnBind on a
        // stored handle.
        if (!_SkillHandles.ContainsKey(_uniqueID))
        {
            _SkillHandles.Add(_uniqueID, handle);
        }

        _SkillHandles[_uniqueID] = handle;
        return handle;
    }

    public void UnbindSkills(ulong _uniqueID)
    {
        GameSkillHandle handle = null;
        // Does nothing when the ID has no handle.
        if (_SkillHandles.TryGetValue(_uniqueID, out handle))
        {
            handle.UnBind();
            _SkillHandles.Remove(_uniqueID);
        }
    }

    //刷新handle的技能列表
    public void RefreshSkillHandle(GameSkillHandle _skillHandle)
    {
        // Rebuilds an existing handle in place and returns early if the entity no longer exists.
        // Unlike BindSkills, every hero is read through GetServantInPlayerProperty, and a boss's
        // threshold lists are not reset.
        GameBattleEntity unit = GameEntityManager.Get(_skillHandle.UniqueID);
        if (unit == null)
        {
            return;
        }
        // Only the type lists are cleared here. SkillLinks stay until _GetBindSkill replaces them,
        // so the end times of chain steps can be carried into the new data.
        _skillHandle.ClearTypeSkills();
        _LinkIDs.Clear();
        if (_skillHandle.IsHero)
        {
            ReceiveDataServantInPlayerProperty property = LocalPlayerControler.Instance.GetServantInPlayerProperty(_skillHandle.RoleTemplate);
            List<OwnSpells> ownSpells = new List<OwnSpells>();
            LocalPlayerControler.Instance.GetOwnOpenSpells(property.ID.Value, ref ownSpells);
            HeroStruct hero = ViSealedDB<HeroStruct>.Data(_skillHandle.RoleTemplate);
            List<SpellStruct3> tableSpells = new List<SpellStruct3>();
            foreach (OwnSpells v in ownSpells)
            {
                SpellStruct3 node = ViSealedDB<SpellStruct3>.Data(v.SpellId);
                tableSpells.Add(node);
            }
            if (_IsSpellStructNotNull((SpellStruct3)hero.RollSkill))
            {
                tableSpells.Add((SpellStruct3)hero.RollSkill);
            }
            _skillHandle = _GetBindSkill(tableSpells, _skillHandle);
       
        }
        else
        {
            MonsterBasic kMonster = ViSealedDB<MonsterBasic>.Data(_skillHandle.RoleTemplate);
            bool isBoss = kMonster.MonsterType == 3;
            if (isBoss)
            {
                MonsterAction kAction = (MonsterAction)kMonster.ActionID;
                GameBattleEntity m_boss = GameEntityManager.Get(_skillHandle.UniqueID);
                List<SpellStruct3> meetSpells = _MeetSpells(kAction, m_boss.HPPercent, m_boss.GetAiStayTime());

                _skillHandle = _GetBindSkill(meetSpells, _skillHandle);
            }
            else
            {
                List<SpellStruct3> value = new List<SpellStruct3>();
                foreach (MonsterBasic.SkillNode node in kMonster.SkillList.Array)
                {
                    SpellStruct3 kSpell = node.SkillID.Data;
                    value.Add(kSpell);
                }
                _skillHandle = _GetBindSkill(value, _skillHandle);
            }
        }
        if (!_SkillHandles.ContainsKey(_skillHandle.UniqueID))
        {
            _SkillHandles.Add(_skillHandle.UniqueID, _skillHandle);
        }
        _SkillHandles[_skillHandle.UniqueID] = _skillHandle;
    }

    public void IsManual(GameSkillHandle _skillHandle, bool _manualMode)
    {
        _skillHandle.SetManual(_manualMode);
    }
    public void IsAutoManual(GameSkillHandle _skillHandle, bool _auto)
    {
        _skillHandle.SetAutoManual(_auto);
    }


    /// <summary>
    /// A locked skill is checked first in GetUsebleSkill. The lock is cleared by Unlock, by
    /// SkillFail for the locked ID, and by SkillIsExecuted.
    /// </summary>
    public void LockSkill(GameSkillHandle _skillHandle, int _skillTemplateID)
    {
        _skillHandle.Lock(_skillTemplateID);
    }


    public void Unlock(GameSkillHandle _skillHandle)
    {
        _skillHandle.UnLock();
    }

    /// <summary>
    /// The error ID is ignored. The handle is unlocked and marked as failed only when the given
    /// template is the locked one; any other ID is only logged. ReleaseAttacker clears the failure
    /// flag again for skills whose SkillType is not 1.
    /// </summary>
    public void SkillFail(GameSkillHandle _skillHandle, int _skillTemplateID)
    {
        if (_skillTemplateID == SkillControllerContextManager.ErrorSkillTemplateID) return;
        if (_skillHandle.LockSkillTemplate == _skillTemplateID)
        {
            _skillHandle.UnLock();
            _skillHandle.SetExecutedFail(true);
        }
        else
        {
            HayDebug.LogError("模板ID  " + _skillTemplateID + " 不是锁定技能");
        }
    }

    /// <summary>
    /// Runs when a cast actually starts. If the skill is not in the handle it returns early,
    /// leaving the lock in place. Otherwise it starts the cooldown, records the skill as the
    /// previous skill for CheckCanSkillNormalSkill, advances any active link, fires the start
    /// callbacks for non-normal skills, unlocks, and shows the skill name as floating text through
    /// HitDamage with zero damage.
    /// </summary>
    public void SkillIsExecuted(GameSkillHandle _skillHandle, int _skillTemplateID, iCharacterControllerBaseInterface _character)
    {

        //开启合击技能标识符游击队战舰技能
        if (LocalPlayerControler.Instance.GetOnFightShipSkill().Contains(_skillTemplateID))
        {
            m_s_bIsExceShipSkill = true;
        }

        GameSkillData data = _GetData(_skillHandle, _skillTemplateID);
        if (data == null)
        {
            return;
        }
        data.StartCD();
        _skillHandle.BeginPlaySkill();
        // Kept until ReleaseAttacker, so CheckCanSkillNormalSkill can see that a big skill is
        // still playing.
        _skillHandle.m_pCurPreskillData = data;
        if (_skillHandle.LinkExist)
        {
            _skillHandle.SetLinkEndTime();
            _skillHandle.SubScriptPlus();
        }
        if (data.Type != (int)GameSkillData.eType.normal)
        {
            if (OnStartCallBack.ContainsKey(data.ID))
            {
                if (OnStartCallBack[data.ID] != null)
                {
                    OnStartCallBack[data.ID](_skillHandle.UniqueID);
                }
            }
        }

        _skillHandle.UnLock();
      
        if (data.Type != (int)GameSkillData.eType.normal)
        {
            _character.HitDamage(0, data.SkillName, FutterTextType.LEFT);//显示技能名称
        }
    }

    /// <summary>
    /// Ends a cast. For a friend ship skill it clears the ship flag, hands the camera back to the
    /// character, hides the ship camera and sky, and shows the manual character again. It then
    /// clears the previous-skill field, ends play and resets the buffered skill ID to 0, which
    /// IsSelectBufferId reads as "none".
    /// </summary>
    public void ReleaseAttacker(GameSkillHandle _skillHandle, int _skillTemplateID)
    {
        SpellStruct3 skill = ViSealedDB<SpellStruct3>.Data(_skillTemplateID);

        if (BattleShipSkillMgr.Instance.OnFightFriendShip.Contains(skill))
        {
            m_s_bIsExceShipSkill = false;
            cMainCameraManager.SetFlowCharacter(true);
            cMainCameraManager.ShipCamara.mMainCamara.enabled = false;     
            cMainCameraManager.ShipCamara.ShowShipSky(false);
            cCharacterManager.Instance.Manual.ExecManualCommand = true;
            cCharacterManager.Instance.Manual.Show();         
        }

        SpellStruct3 kSkill = ViSealedDB<SpellStruct3>.Data(_skillTemplateID);
        if (kSkill.SkillType != 1)
        {
             _skillHandle.SetExecutedFail(false);
        }
        if (_skillHandle.IsHero)
        {
            //停止镜头抖动
            cMainCameraManager.Instance.StopShakeCamera();
        }
        _skillHandle.m_pCurPreskillData = null;
        _skillHandle.EndPlaySkill();
        _skillHandle.SetBufferSkillId(0);//清除缓冲id
    }

    public void SkillChantIsEnd(GameSkillHandle _skillHandle, int _skillTemplate)
    {
        SpellStruct3 kSkill = ViSealedDB<SpellStruct3>.Data(_skillTemplate);
    }

    /// <summary>
    /// Returns the largest CastRang among normal skills, computed by _GetMaxLength during the last
    /// bind.
    /// </summary>
    public float NormalSkillMaxAtkLength(GameSkillHandle _skillHandle)
    {
        return _skillHandle.NmMaxAtkLength();
    }

    /// <summary>
    /// True only for a hero whose template has SkillType 100, is present in the handle, is allowed
    /// by the unit's current spell state and is off cooldown. Cost and condition are not checked
    /// here, unlike _IsOk.
    /// </summary>
    public bool RollSkillCanVaild(GameSkillHandle _skillHandle, int _skillTemplate)
    {
        if (!_skillHandle.IsHero)
        {
            return false;
        }

        SpellStruct3 tableR_skill = ViSealedDB<SpellStruct3>.Data(_skillTemplate);
        if (tableR_skill.SkillType != 100)
        {
            return false;
        }

        GameSkillData data = _GetData(_skillHandle, _skillTemplate);
        if (data == null)
        {
            return false;
        }
        if (!_CanUse(data, _skillHandle.UniqueID))
        {
            return false;
        }
        return !data.IsInCD;
    }

    /// <summary>
    /// Keeps a running maximum of cast range over normal skills only. For example, normal ranges 3,
    /// 8 and 5 leave 8.
    /// </summary>
    int _GetMaxLength(SpellStruct3 kSpell, int kLength)
    {
        if (kSpell.SkillType == (int)GameSkillData.eType.normal)
        {
            if (kSpell.CastRang > kLength)
            {
                kLength = kSpell.CastRang;
            }
        }
        return kLength;
    }

    /// <summary>
    /// Each Hp or Time section whose threshold is met unlocks the skills of the section that
    /// follows it. ActionPar is divided by 100, so 5000 compares against 50. Skills from several
    /// met sections all accumulate, and the last section can never unlock anything because it has
    /// no successor. When nothing is met, the skills of section 0 are used.
    /// </summary>
    List<SpellStruct3> _MeetSpells(MonsterAction _kAction, int _hpPercent, float fTimePercent)
    {
        List<SpellStruct3> kList = new List<SpellStruct3>();
        for (int i = 0; i < _kAction.Sections.Length; i++)
        {
            switch (_kAction.Sections[i].ActionType)
            {
                case (int)MonsterAction.Section.Type.Hp:   //按血量百分比判断 
                    // A boss at 40 percent HP meets a section whose ActionPar is 5000 (threshold
                    // 50), because lower HP means further into the fight.
                    if (_hpPercent <= _kAction.Sections[i].ActionPar / 100 && i < _kAction.Sections.Length - 1)
                    {
                        for (int j = 0; j < _kAction.Sections[i + 1].Skills.Length; j++)
                        {
                            SpellStruct3 kSpell = (SpellStruct3)_kAction.Sections[i + 1].Skills[j].kNode;
                            if (_IsSpellStructNotNull(kSpell))
                            {
                                kList.Add(kSpell);
                            }
                        }
                    }
                    break;
                case (int)MonsterAction.Section.Type.Time:   //按时间百分比判断
                    if (fTimePercent >= _kAction.Sections[i].ActionPar / 100 && i < _kAction.Sections.Length - 1)
                    {
                        for (int j = 0; j < _kAction.Sections[i + 1].Skills.Length; j++)
                        {
                            SpellStruct3 kSpell = (SpellStruct3)_kAction.Sections[i + 1].Skills[j].kNode;
                            if (_IsSpellStructNotNull(kSpell))
                            {
                                kList.Add(kSpell);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        // Fallback to the first section's skills when no trigger matched and at least one section
        // exists.
        if (kList.Count <= 0 && _kAction.Sections.Length > 0)
        {
            for (int i = 0; i < _kAction.Sections[0].Skills.Length; i++)
            {
                SpellStruct3 kSpell = _kAction.Sections[0].Skills[i].kNode.Data;
                if (_IsSpellStructNotNull(kSpell))
                {
                    kList.Add(kSpell);
                }
            }
        }
        return kList;
    }

    /// <summary>
    /// False when no skill is buffered (ID 0) or when the handle is locked. Otherwise it searches
    /// for the buffered ID among skills that pass _IsOk. The lists are read by keys 0 up to
    /// Count-1, so this relies on the type keys being exactly those values.
    /// </summary>
    bool IsSelectBufferId(GameSkillHandle _skillHandle)
    {
        if (_skillHandle.GetBufferSkillId() == 0) return false;


        if (_skillHandle.IsLock == false)  //非锁定技能
        {
            Dictionary<int, List<GameSkillData>> skillList = _skillHandle.TypeSkills;
            for (int i = 0; i < skillList.Count; ++i)
            {
                List<GameSkillData> kDatas = _skillHandle.TypeSkills[i];
                for (int j = 0; j < kDatas.Count; ++j)
                {
                    GameSkillData _data = kDatas[j];
                    if (_data.ID == _skillHandle.GetBufferSkillId() && _IsOk(_skillHandle, _data))
                        return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Callers must make sure TypeSkills contains _type. Skills failing _IsOk are dropped, and the
    /// first passing skill flagged IsSelected wins at once. Otherwise the highest-weight skill is
    /// chosen. Normal skills return directly, and chained skills take their ID from
    /// SetLinkSubScript. Other types must also win a chance roll.
    /// </summary>
    int _SelectID(GameSkillHandle _skillHandle, int _type)
    {
        List<GameSkillData> skills = _skillHandle.TypeSkills[_type];
        List<GameSkillData> selectSkills = new List<GameSkillData>();
        for (int i = 0; i < skills.Count; i++)
        {
            GameSkillData temp = skills[i];
            if (!_IsOk(_skillHandle, temp))
            {
                continue;
            }
            if (temp.IsSelected)
            {
                return temp.ID;
            }
            selectSkills.Add(temp);
        }
        GameSkillData selectData = null;

        // Null when every candidate failed _IsOk or was filtered out by _WeightScreening.
        selectData = _WeightScreening(selectSkills, _skillHandle);

        if (selectData == null)
        {
            return SkillControllerContextManager.ErrorSkillTemplateID;
        }
        if (selectData.Next)
        {
            if (_type != (int)GameSkillData.eType.normal)
            {
                if (selectData.UseChance == 0)
                {
                    //不能使用
                    return SkillControllerContextManager.ErrorSkillTemplateID;
                }
                else
                {
                    // Range(0, 100) on integers yields 0 to 99, and only 1 to UseChance count as
                    // success. With UseChance 30, rolls 1 to 30 succeed, which is 30 of the 100
                    // values; a roll of 0 always fails.
                    int nTemp = UnityEngine.Random.Range(0, 100);
                    if (1 <= nTemp && nTemp <= selectData.UseChance)
                    {
                        nTemp = 0;
                    }
                    else
                    {
                        nTemp = 1;
                    }

                    // Retry counter: each failed roll adds one, and once the counter is nonzero
                    // and at least MinCount, the next call is forced to succeed and the counter
                    // resets. With MinCount 3, three failures make the fourth call succeed. A
                    // natural success leaves the counter unchanged.
                    if(_skillHandle.m_nExcuSkillCount!=0 && _skillHandle.m_nExcuSkillCount >=selectData.MinCount)
                    {
                            _skillHandle.m_nExcuSkillCount =0;
                            nTemp = 0;
                    }                
                    switch (nTemp)
                    {
                        case 0:
                            // When LockSkillType is nonzero, the winning ID is buffered on the
                            // handle instead of returned, and the caller gets the error ID.
                            if (_skillHandle.LockSkillType != 0)
                            {
                                int skillTemp = _skillHandle.SetLinkSubScript(selectData, _type);
                                _skillHandle.SetBufferSkillId(skillTemp);
                                return SkillControllerContextManager.ErrorSkillTemplateID;
                            }
                            else
                            {
                                return _skillHandle.SetLinkSubScript(selectData, _type);
                            }
                        case 1:
                            _skillHandle.m_nExcuSkillCount++;
                            break;
                        default:
                            _skillHandle.m_nExcuSkillCount++;
                            break;

                    }
                    return SkillControllerContextManager.ErrorSkillTemplateID;
                }
            }
            else
            {
                return _skillHandle.SetLinkSubScript(selectData, _type);
            }
        }
  
        {
            // Same roll, retry counter and buffering as the chained branch above, but it returns
            // the skill's own ID instead of the link step.
            if (_type != (int)GameSkillData.eType.normal)
            {
                if (selectData.UseChance == 0)
                {
                    //不能使用
                    return SkillControllerContextManager.ErrorSkillTemplateID;
                }
                else
                {
                    int nTemp = UnityEngine.Random.Range(0, 100);
                    if (1 <= nTemp && nTemp <= selectData.UseChance)
                    {
                        nTemp = 0;
                    }
                    else
                    {
                        nTemp = 1;
                    }
                    if (_skillHandle.m_nExcuSkillCount != 0 && _skillHandle.m_nExcuSkillCount >= selectData.MinCount)
                    {
                        _skillHandle.m_nExcuSkillCount = 0;
                        nTemp = 0;
                    }
                    switch (nTemp)
                    {
                        case 0:
                            if (_skillHandle.LockSkillType != 0)
                            {
                                int skillTemp = selectData.ID;
                                _skillHandle.SetBufferSkillId(skillTemp);
                                return SkillControllerContextManager.ErrorSkillTemplateID;
                            }
                            else
                            {
                                return selectData.ID;
                            }
                        case 1:
                            _skillHandle.m_nExcuSkillCount++;
                            break;
                        default:
                            _skillHandle.m_nExcuSkillCount++;
                            break;


                    }
                    return SkillControllerContextManager.ErrorSkillTemplateID;
                }
            }
            else
            {
                return selectData.ID;
            }
        }

    }

    /// <summary>
    /// Follows NextSkill from the given skill and appends each follow-up ID to _LinkIDs, stopping
    /// at a skill with no Next. The starting skill is not added. Example: A to B to C appends B,
    /// then C.
    /// </summary>
    void _GetChainData(GameSkillData _data)
    {
        int id = 0;
        if (_data.Next)
        {
            GameSkillData temp = _GetNewData(_data.NextSkill);
            id = temp.ID;
            _LinkIDs.Add(id);
            _GetChainData(temp);
        }
    }

    /// <summary>
    /// Builds one unfired condition per HpTimeLine section, with ActionPar divided by 100 as its HP
    /// percent.
    /// </summary>
    List<RefreshCondition> _GetTimeHpEvent(MonsterAction _bossAction)
    {
        List<RefreshCondition> refresh = new List<RefreshCondition>();

        for (int i = 0; i < _bossAction.Sections.Length; i++)
        {
            if (_bossAction.Sections[i].ActionType == (int)MonsterAction.Section.Type.HpTimeLine)
            {
                RefreshCondition temp = new RefreshCondition();
                temp.SetHpPercent(_bossAction.Sections[i].ActionPar / 100);
                temp.SetRefresh(false);
                refresh.Add(temp);

            }
        }
        return refresh;
    }

    /// <summary>
    /// One unfired time condition per Time section, in section order, which is the order
    /// GetUsebleSkill checks them. ActionPar 3000 gives a time percent of 30.
    /// </summary>
    List<TimeRefreshCondition> _GetTimePercent(MonsterAction _bossAction)
    {
        List<TimeRefreshCondition> refresh = new List<TimeRefreshCondition>();

        for (int i = 0; i < _bossAction.Sections.Length; i++)
        {
            if (_bossAction.Sections[i].ActionType == (int)MonsterAction.Section.Type.Time)
            {
                TimeRefreshCondition temp = new TimeRefreshCondition();
                temp.SetTimePercent(_bossAction.Sections[i].ActionPar / 100);
                temp.SetRefresh(false);
                refresh.Add(temp);
            }
        }
        return refresh;
    }

    /// <summary>
    /// One unfired HP condition per Hp section, in section order, with ActionPar divided by 100 as
    /// the threshold.
    /// </summary>
    List<RefreshCondition> _GetHpPercent(MonsterAction _bossAction)
    {
        List<RefreshCondition> refresh = new List<RefreshCondition>();

        for (int i = 0; i < _bossAction.Sections.Length; i++)
        {
            if (_bossAction.Sections[i].ActionType == (int)MonsterAction.Section.Type.Hp)
            {
                RefreshCondition temp = new RefreshCondition();
                temp.SetHpPercent(_bossAction.Sections[i].ActionPar / 100);
                temp.SetRefresh(false);
                refresh.Add(temp);

            }
        }
        return refresh;
    }

    bool _IsSpellStructNotNull(SpellStruct3 sp)
    {
        return sp != null && sp.ID > 0;
    }

    /// <summary>
    /// Rejects null records, IDs of zero or below, and passive skills, so passives never enter a
    /// handle.
    /// </summary>
    bool _IsValid(SpellStruct3 _spell)
    {
        if (_spell == null)
        {
            return false;
        }
        if (_spell.ID <= 0)
        {
            return false;
        }
        if (_spell.SkillType == (int)GameSkillData.eType.passive)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// None always passes. Current compares absolute HP and Percent compares HP percent, both using
    /// &gt;=. An unknown cost type fails. For example, a Percent cost of 30 fails at 25 percent HP.
    /// </summary>
    bool _CostEnough(ulong _uniqueID, int _costType, int _costValue)
    {
        GameBattleEntity unit = GameWorld.Instance.GetGameBattleUnit(_uniqueID);
        switch (_costType)
        {
            case (int)GameSkillData.eCostType.None: return true;
            case (int)GameSkillData.eCostType.Current: return unit.HP >= _costValue;
            case (int)GameSkillData.eCostType.Percent: return unit.HPPercent >= _costValue;
            default:
                return false;
        }
    }

    /// <summary>
    /// HpLT is a strict less-than and HpGE is greater-or-equal. With a value of 50 at exactly 50
    /// percent HP, HpLT fails and HpGE passes. An unknown condition type fails.
    /// </summary>
    bool _ConditionMeet(ulong _uniqueID, int _conditionType, int _conditionValue)
    {
        GameBattleEntity unit = GameWorld.Instance.GetGameBattleUnit(_uniqueID);

        switch (_conditionType)
        {
            case (int)GameSkillData.eConditionType.None: return true;
            case (int)GameSkillData.eConditionType.HpLT: if (unit.HPPercent < _conditionValue) return true; return false;
            case (int)GameSkillData.eConditionType.HpGE: if (unit.HPPercent >= _conditionValue) return true; return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// Cost and condition are taken from the skill itself. For a chained skill, cooldown and
    /// usability are taken from its EndSkill entry in the handle instead, so the whole chain is
    /// gated by its last step.
    /// </summary>
    bool _IsOk(GameSkillHandle _handle, GameSkillData data)
    {
        if (!_CostEnough(_handle.UniqueID, data.CostType, data.CostValue)) { return false; }
        if (!_ConditionMeet(_handle.UniqueID, data.ConditionType, data.ConditionValue)) { return false; }
        if (data.Next)
        {
            GameSkillData realData = _GetData(_handle, data.EndSkill);
            if (realData.IsInCD)
            {
                return false;
            }
            return _CanUse(realData, _handle.UniqueID);
        }
        if (data.IsInCD)
        {
            return false;
        }
        return _CanUse(data, _handle.UniqueID);
    }

    /// <summary>
    /// Movement skills also need CanUseMoveSpell. Normal skills then need CanUseNormalSpell; every
    /// other type needs CanUseBigSpell.
    /// </summary>
    bool _CanUse(GameSkillData _data, ulong _uniqueID)
    {
        GameBattleEntity unit = GameEntityManager.Get(_uniqueID);
        if(_data.IsMoveMent && !unit.CanUseMoveSpell())
        {
            return false;
        }
        if (_data.Type == (int)GameSkillData.eType.normal)
        {
            return unit.CanUseNormalSpell();
        }
        else
        {
            return unit.CanUseBigSpell();
        }
    }

    /// <summary>
    /// Each call builds a new GameSkillData from the table row, so no cooldown state is shared with
    /// data already in a handle. That is why the bind code copies end times across by ID.
    /// </summary>
    GameSkillData _GetNewData(int _skillID)
    {
        SpellStruct3 kSkill = ViSealedDB<SpellStruct3>.Data(_skillID);

        GameSkillData data = new GameSkillData(
            kSkill.Name, _skillID, kSkill.SkillType, kSkill.CD,
            kSkill.Cost, kSkill.CostValue, kSkill.Weight,
            kSkill.ConditionType, kSkill.ConditionValue, kSkill.CastRang,
            kSkill.NextSkill, kSkill.Interval, kSkill.Movement, kSkill.UseChance, kSkill.MinCount);
        return data;
    }


    /// <summary>
    /// Picks the strictly highest Weight, so ties keep the earlier skill; weights 5, 9, 9 pick the
    /// first 9. Because weight starts at -1, a skill weighted -1 or lower is never picked. Big
    /// skills are skipped with auto play on outside the arena, and also without auto play for an
    /// unguarded friend character in guard or no-formation state, except the friend hero's second
    /// active skill.
    /// </summary>
    GameSkillData _WeightScreening(List<GameSkillData> _list, GameSkillHandle _skillHandle)
    {
        bool bIsFriend = cCharacterManager.Instance.GetFriendCharacter(_skillHandle.UniqueID) != null;
        int weight = -1;

        GameSkillData best = null;
        for (int i = 0; i < _list.Count; i++)
        {
            GameSkillData temp = _list[i];
            SpaceBattleProgress battle = GameWorld.Instance.Scene.GetBattleProgress();
            bool isDefDef = battle.m_pBattleFormation == null || battle.IsCurFormationState(EN_BATTLESTATE.EN_BATTLEGUARD);

            if (!ManualAutoPlayModuleManager.AutoPlay && isDefDef && bIsFriend && !_skillHandle.IsGuardFriend)
            {
                HeroStruct hero = ViSealedDB<HeroStruct>.Data(GameWorld.Instance.Scene.GetFriend().TemplateID);
                if (temp.ID != hero.ActiveSkillNodeList[1].SpellNode.Data.ID)
                {
                    SpellStruct3 kSpell = ViSealedDB<SpellStruct3>.Data(temp.ID);
                    if (kSpell != null && kSpell.IsBigSkill > 0)
                        continue;
                }
            }

            if (!GameWorld.Instance.IsArenaSpace() && ManualAutoPlayModuleManager.AutoPlay)
            {
                SpellStruct3 kSpell = ViSealedDB<SpellStruct3>.Data(temp.ID);
                if (kSpell.IsBigSkill > 0)
                    continue;
            }

            if (temp.Weight > weight)
            {
                weight = temp.Weight;
                best = temp;
            }
        }
        return best;
    }

    /// <summary>
    /// Linear search by ID; null when absent.
    /// </summary>
    GameSkillData _ContainSkill(List<GameSkillData> _list, int _id)
    {
        for (int i = 0; i < _list.Count; i++)
        {
            GameSkillData temp = _list[i];
            if (temp.ID == _id)
            {
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// Searches every type list and returns the first match in dictionary enumeration order, or
    /// null.
    /// </summary>
    GameSkillData _GetData(GameSkillHandle _handle, int _skillID)
    {
        foreach (KeyValuePair<int, List<GameSkillData>> kItem in _handle.TypeSkills)
        {
            for (int i = 0; i < _handle.TypeSkills[kItem.Key].Count; i++)
            {
                GameSkillData temp = _handle.TypeSkills[kItem.Key][i];
                if (temp.ID == _skillID)
                {
                    return temp;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// For each valid spell, this updates the normal cast range and, for a chained normal skill,
    /// collects its follow-ups into _LinkIDs. Only a chained skill at input index 0 becomes the
    /// link head. Example: [A with next B, C] and B with next D give links A, B, D, an EndSkill of
    /// D, and type entries A, C, B, D.
    /// </summary>
    GameSkillHandle _GetBindSkill(List<SpellStruct3> _kList, GameSkillHandle skillHandle)
    {
        List<int> _kAllNameList = new List<int>();
        List<GameSkillData> _kAllList = new List<GameSkillData>();
        int _maxAtkLength = 0;
        int nEndSkill = 0;
        for (int i = 0; i < _kList.Count; i++)
        {
            SpellStruct3 kSpell = _kList[i];
            if (!_IsValid(kSpell))
            {
                continue;
            }
            _maxAtkLength = _GetMaxLength(kSpell, _maxAtkLength);
            GameSkillData temp = _GetNewData(kSpell.ID);
            if (temp.Type == (int)GameSkillData.eType.normal && temp.Next)
            {
                _GetChainData(temp);
                if (i == 0)
                {
                    _kAllList.Add(temp);
                }
            }
            _kAllNameList.Add(kSpell.ID);
        }
        // The last collected link ID becomes the EndSkill of every entry. It stays 0 when no chain
        // exists.
        for (int i = 0; i < _LinkIDs.Count; i++)
        {
            GameSkillData temp = _GetNewData(_LinkIDs[i]);
            _kAllList.Add(temp);
            if (i == _LinkIDs.Count - 1)
            {
                nEndSkill = _LinkIDs[i];
            }
        }
        _kAllNameList.AddRange(_LinkIDs);

        // Each ID gets fresh data. End times are copied from old links with the same ID, so a
        // rebuild does not reset the cooldowns of link steps.
        foreach (int id in _kAllNameList)
        {
            GameSkillData temp = _GetNewData(id);
            temp.SetEndSkill(nEndSkill);
            foreach (GameSkillData data in skillHandle.SkillLinks)
            {
                if (data.ID == temp.ID)
                {
                    temp.SetEndTime(data.GetEndTime());
                }
            }
            skillHandle.AddTypeSkills(temp);
        }
        foreach (GameSkillData data in _kAllList)
        {
            foreach (GameSkillData tempData in skillHandle.SkillLinks)
            {
                if (tempData.ID == data.ID)
                {
                    data.SetEndTime(tempData.GetEndTime());
                }
            }

        }

        // Old links are replaced only after their end times have been copied into both the type
        // entries and the new link list.
        skillHandle.ClearLinks();
        skillHandle.SetSkillLinks(_kAllList);
        skillHandle.SetNmMaxAtkLengh(_maxAtkLength);
        return skillHandle;
    }

    /// <summary>
    /// Rebinds a boss to the skills its current HP and stay time unlock. Unlike _GetBindSkill, any
    /// chained skill is followed regardless of type, and the max attack length is left unchanged.
    /// For a non-boss template the handle comes back with its type skills cleared and its links
    /// untouched.
    /// </summary>
    GameSkillHandle GetReBindBossSkillHandle(GameSkillHandle _skillHandle, int nType)
    {
        // The old dictionary is copied before clearing so its entries can be matched by ID in the
        // end-time pass below.
        Dictionary<int, List<GameSkillData>> nOldSkillData = new Dictionary<int, List<GameSkillData>>(_skillHandle.TypeSkills);
        _skillHandle.ClearTypeSkills();
        _LinkIDs.Clear();

        int nEndSkill = 0;
        List<int> _kAllNameList = new List<int>();
        List<GameSkillData> _kAllList = new List<GameSkillData>();
        MonsterBasic kMonster = ViSealedDB<MonsterBasic>.Data(_skillHandle.RoleTemplate);
        bool isBoss = kMonster.MonsterType == 3;

        if (isBoss)
        {
            MonsterAction kAction = (MonsterAction)kMonster.ActionID;
            GameBattleEntity m_boss = GameEntityManager.Get(_skillHandle.UniqueID);
            List<SpellStruct3> meetSpells = _MeetSpells(kAction, m_boss.HPPercent, m_boss.GetAiStayTime());

            for (int i = 0; i < meetSpells.Count; i++)
            {
                SpellStruct3 kSpell = meetSpells[i];
                if (!_IsValid(kSpell))
                {
                    continue;
                }
                GameSkillData temp = _GetNewData(kSpell.ID);
                if (temp.Next)
                {
                    _GetChainData(temp);
                    if (i == 0)
                    {
                        _kAllList.Add(temp);
                    }
                }
                _kAllNameList.Add(kSpell.ID);
            }
            for (int i = 0; i < _LinkIDs.Count; i++)
            {
                GameSkillData temp = _GetNewData(_LinkIDs[i]);
                _kAllList.Add(temp);
                if (i == _LinkIDs.Count - 1)
                {
                    nEndSkill = _LinkIDs[i];
                }
            }
            _kAllNameList.AddRange(_LinkIDs);

            foreach (int id in _kAllNameList)
            {
                GameSkillData temp = _GetNewData(id);
                temp.SetEndSkill(nEndSkill);
                foreach (GameSkillData data in _skillHandle.SkillLinks)
                {
                    if (data.ID == temp.ID)
                    {
                        temp.SetEndTime(data.GetEndTime());
                    }
                }
                _skillHandle.AddTypeSkills(temp);
            }

            //在加一步 比对设置刷新间隔
            foreach (var item in _skillHandle.TypeSkills)
            {
                // End times from the old type entries are applied after the ones from links, so
                // for matching IDs the old type entry's value wins. A skill that stays unlocked
                // across phases keeps its cooldown.
                for (int i = 0; i < item.Value.Count; i++)
                {
                    foreach (var oldItem in nOldSkillData)
                    {
                        for (int j = 0; j < oldItem.Value.Count; j++)
                        {
                            if (oldItem.Value[j].ID == item.Value[i].ID)
                            {
                                item.Value[i].SetEndTime(oldItem.Value[j].GetEndTime());
                            }
                        }
                    }
                }
            }
            // Links are replaced last, after both passes have read the old end times.
            _skillHandle.ClearLinks();
            _skillHandle.SetSkillLinks(_kAllList);
        }
        return _skillHandle;
    }

}
