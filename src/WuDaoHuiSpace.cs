/*
 * Spawns enemy servants from _kEnemies at slot positions, starts the battle and sets the camera
 * and BattleFormationManager hold-down before the base entry. It then copies saved state onto the
 * spawned servants. For each NPC-type entity it finds the matching hero record, by template ID, in
 * the local player's own or enemy WuDao list and applies that record's remaining HP and skill
 * cooldowns. It also keeps a static list of friendship IDs behind the ship skills used in the
 * fight, shared by all instances until ClearOnFightFriendShipSkillList empties it.
 */
using System;
using System.Collections.Generic;
using Assets.Script.Game;
using UnityEngine;

public class WuDaoHuiSpace : SpaceBattleProgress
{
    /// <summary>
    /// Static, so its contents outlive any one instance and persist until cleared.
    /// </summary>
    private static List<int> _ShipSkillUsedList = new List<int>();

    public override ServantInPlayerProperty GetFriend()
    {
        // After the JiangHu lobby the friend comes from the formation window; otherwise the base
        // class decides.
        if (GameWorld.Instance.LastSpaceIsJiangHuLobby())
        {
            return AllWndInstance.Instance.FormationWndInstance.FriendServantInPlayerProperty;
        }
        return base.GetFriend();
    }

    public override void EnterSpace()
    {
        GameEntityManager.ClearEnemyEntity();
        int nCount = 0;
        foreach (KeyValuePair<ulong, ServantInPlayerProperty> kEnemy in _kEnemies)
        {
            ServantInPlayerProperty kPro = kEnemy.Value;
            LocalPlayerControler.Instance.CreateServantEntity(kPro, Faction.ENEMY);
            LocalPlayerControler.Instance.CreateServantCharacter(kEnemy.Value, _GetEnemyServantPos(nCount++), true);
        }

        LocalPlayerControler.Instance.BattleStart();
        cMainCameraManager.SetEnableFieldViewAutoFit(true);
        cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);
        BattleFormationManager.Instance.InitBattleHoldDown(_kEnemies);
        base.EnterSpace();
        // Runs last, after base.EnterSpace, so the saved HP and cooldowns are written onto
        // entities that already exist.
        SynchronousServantInfo();
    }

    private void SynchronousServantInfo()
    {
        var friendWudaoHeroList = Player.LocalPlayer.Property.WudaoSelfHeroList;
        var enemyWudaoHeroList = Player.LocalPlayer.Property.WudaoEnemyHeroList;

        foreach (var pair in GameEntityManager.Entities)
        {
            GameBattleEntity battleEntity = pair.Value;
            // Only NPC-type entities are synced. FACTION_GOOD entities use the self list, ENEMY
            // ones use the enemy list, and any other faction is skipped.
            if (battleEntity.Info._eType == GameEntityEype.NPC)
            {
                iCharacterControllerBaseInterface character = new iCharacterControllerBaseInterface();
                if (battleEntity.Info._eFaction == Faction.FACTION_GOOD)
                {
                    character = cCharacterManager.Instance.GetFriendCharacter(battleEntity.ID);
                    ChangeCharacterController(battleEntity, character, friendWudaoHeroList);
                }
                else if(battleEntity.Info._eFaction == Faction.ENEMY)
                {
                    character = cCharacterManager.Instance.GetEnemyCharacter(battleEntity.ID);
                    ChangeCharacterController(battleEntity, character, enemyWudaoHeroList);
                }
            }
        }
    }

    private void ChangeCharacterController(GameBattleEntity gameBattleEntity,
        iCharacterControllerBaseInterface characterController, ViReceiveDataArray<ReceiveDataWudaoHeroProperty, WudaoHeroProperty> WudaoHeroPropertyList)
    {
        // A null controller leaves the entity untouched, HP included.
        if (null != characterController)
        {
            var skillCdValue = new List<uint>();
            for (int i = 0; i < WudaoHeroPropertyList.Count; ++i)
            {
                ReceiveDataWudaoHeroProperty proterty = WudaoHeroPropertyList[i].Property;
                // The first record whose HeroID equals the entity's TemplateID is applied and the
                // loop breaks; with no match nothing changes.
                if (proterty.HeroID == gameBattleEntity.TemplateID)
                {
                    gameBattleEntity.SetHP((int) proterty.LeftHP);

                    GameSkillHandle skillHandle = characterController.SkillHandle;
                    if (null != skillHandle)
                    {
                        foreach (var pair in skillHandle.TypeSkills)
                        {
                            // The index k restarts at 0 for each skill type and also advances past
                            // skipped ship skills, so each type reads WudaoHeroSkillCDList from
                            // its start by position.
                            for (int k = 0; k < skillHandle.TypeSkills[pair.Key].Count; ++k)
                            {
                                GameSkillData skillData = skillHandle.TypeSkills[pair.Key][k];
                                if (skillData.Type == (int)eSkillType.SkillType_ShipSkill)
                                {
                                    continue;
                                }
                                // Each stored value is cast to int, divided by 10000 and truncated
                                // to long: 25000 becomes 2.5, then 2.
                                skillData.SetEndCdTime((long)((int)proterty.WudaoHeroSkillCDList[k] / 10000f));
                            }
                        }
                    }
                    break;
                }
            }
        }
    }

    public override void SetServantSkillInitCd()
    {
        base.SetServantSkillInitCd();
    }

    private ViVector3 _GetEnemyServantPos(int idx)
    {
        if (idx == 1)
        {
            return ((ViVector3)(GameWorld.Instance.Info.GhostServantEnterPos1));
        }
        else if (idx == 2)
        {
            return ((ViVector3)(GameWorld.Instance.Info.GhostServantEnterPos2));
        }
        else
        {
            UnityEngine.Debug.LogWarning("GameWorld.Instance.Info.EmenyEnterPos:" + MathConvert.Convert(GameWorld.Instance.Info.EmenyEnterPos.ToViVector()));
            return ((ViVector3)(GameWorld.Instance.Info.EmenyEnterPos));
        }
    }

    public override ServantInPlayerProperty GetEnimyProperty(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return _kEnemies[heroID];
        }
        return new ServantInPlayerProperty();
    }

    public override void AddOnFightShipSkill(int shipSkillID)
    {
        // The friendship record's ID, not the skill ID, is recorded. A null record or ID 0 adds
        // nothing, and repeats are added again.
        FriendshipStruct data = LocalPlayerControler.Instance.GetShipIdBySkill(shipSkillID);
        if (null != data && data.ID != 0)
        {
            WuDaoHuiSpace._ShipSkillUsedList.Add(data.ID);
        }
    }

    public static void ClearOnFightFriendShipSkillList()
    {
        WuDaoHuiSpace._ShipSkillUsedList.Clear();
    }

    /// <summary>
    /// Returns the live static list itself, so callers' changes alter the shared record.
    /// </summary>
    public static List<int> ShipSkillUseList
    {
        get { return WuDaoHuiSpace._ShipSkillUsedList; }
    }
}
