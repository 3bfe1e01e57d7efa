/*
 * Runs an activity battle space in one of two modes, chosen by whether the activity type is 6.
 * When the type is not 6, it runs the usual formation-driven battle and tracks spawned NPCs. When
 * the type is 6, it spawns the stored enemy servants directly, and it skips both formation updates
 * and NPC bookkeeping. Enemy servants live in the inherited _kEnemies dictionary keyed by hero ID,
 * while the friend servant is held locally and simply replaced by AddFriend.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class BattleActivitySpace : SpaceBattleProgress
{
    /// <summary>
    /// Starts as an empty property, so GetFriend returns an object rather than null before
    /// AddFriend runs.
    /// </summary>
    private ServantInPlayerProperty _kFriend = new ServantInPlayerProperty();

    public override void KillNPC(ulong uiNpcID)
    {
        // In type 6 a kill is ignored entirely; otherwise an unknown ID is skipped and a known one
        // is dropped from the spawned-NPC map.
        if (GameWorld.Instance.activitySpace.ActivityType.Value != 6)
        {
            if (_CreateSpaceNPC.ContainsKey(uiNpcID))
                _CreateSpaceNPC.Remove(uiNpcID);
            else
                return;
        }
    }
    public override void EnterSpace()
    {
        if (GameWorld.Instance.activitySpace.ActivityType.Value != 6)
        {
            _CurArea = 0;

            LocalPlayerControler.Instance.BattleStart();
            cMainCameraManager.SetEnableFieldViewAutoFit(true);
            cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);

            if (GameWorld.Instance.IsActivitySpace())
            {
                FightForDAL.Instance.SetActivityTimeLimit();
            }

            if (m_pBattleFormation != null)
            {
                m_pBattleFormation.Clear();
            }

            // Any old formation is cleared before it is replaced, so each entry starts from a
            // fresh formation put into guard state.
            m_pBattleFormation = new HayBattleFormation();

            ChangeBattleFormation(EN_BATTLESTATE.EN_BATTLEGUARD, false);
        }
        else
        {
            GameEntityManager.ClearEnemyEntity();
            // nIndex runs 0, 1, 2 in dictionary enumeration order. The first enemy therefore goes
            // to EmenyEnterPos, the second to GhostServantEnterPos1 and the third to
            // GhostServantEnterPos2, and any further enemies share EmenyEnterPos.
            int nIndex = 0;
            foreach (KeyValuePair<ulong, ServantInPlayerProperty> enemy in _kEnemies)
            {
                LocalPlayerControler.Instance.CreateServantEntity(enemy.Value, Faction.ENEMY);

                iCharacterControllerBaseInterface controller = LocalPlayerControler.Instance.CreateServantCharacter(enemy.Value, _GetEnemyServantPos(nIndex++), true);
                controller.ResumeAI();
            }

            LocalPlayerControler.Instance.BattleStart();
            cMainCameraManager.SetEnableFieldViewAutoFit(true);
            cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);
        }

        // Both branches end in the base class entry logic.
        base.EnterSpace();
    }

    private ViVector3 _GetEnemyServantPos(int idx)
    {
        // Indexes other than 1 and 2, including 0, fall through to the default enemy position,
        // which is logged each time it is used.
        if (idx == 1)
        {
            return (ViVector3)GameWorld.Instance.Info.GhostServantEnterPos1;
        }
        else if(idx == 2)
        {
            return (ViVector3)GameWorld.Instance.Info.GhostServantEnterPos2;
        }
        Debug.LogWarning("GameWorld.Instance.Info.EmenyEnterPos:"+ MathConvert.Convert(GameWorld.Instance.Info.EmenyEnterPos.ToViVector()));
        return (ViVector3)GameWorld.Instance.Info.EmenyEnterPos;
    }

    private ViVector3 _GetFriendServantPos()
    {
        // Divides the stored entry position by 100 and lowers Y by 2, so (500, 300, 1200) becomes
        // (5, 1, 12).
        return new ViVector3(GameWorld.Instance.Info.EnterPosition.X / 100, GameWorld.Instance.Info.EnterPosition.Y / 100 - 2, GameWorld.Instance.Info.EnterPosition.Z / 100);
    }

    public ServantInPlayerProperty GetEnemy()
    {
        // Returns whichever entry the enumeration yields first, or a new empty property when there
        // are no enemies.
        foreach (KeyValuePair<ulong, ServantInPlayerProperty> enemy in _kEnemies)
        {
            return enemy.Value;
        }
        return new ServantInPlayerProperty();
    }

    public override void AddFriend(ServantInPlayerProperty kPropertty)
    {
        _kFriend = kPropertty;
    }

    public override ServantInPlayerProperty GetFriend()
    {
        return _kFriend;
    }

    public override void Update()
    {
        // Formation updates run only outside type 6, the only mode in which EnterSpace builds a
        // formation.
        if (GameWorld.Instance.activitySpace.ActivityType.Value != 6 && m_pBattleFormation != null)
        {
            m_pBattleFormation.Update();
        }
    }

    public override ServantInPlayerProperty GetEnimyProperty(ulong heroID)
    {
        // An unknown ID gives a fresh empty property rather than null.
        if (_kEnemies.ContainsKey(heroID))
        {
            return _kEnemies[heroID];
        }
        return new ServantInPlayerProperty();
    }

    public bool IsHero(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return true;
        }
        return false;
    }

    public override void ExitSpace()
    {
        // base.ExitSpace is not called here.
        _CurArea = -1;

        _Progress.Clear();
        _HasCreateBattleArea.Clear();

        LevelMainLogicModule.UnloadLevelController();
    }
}
