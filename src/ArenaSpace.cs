/*
 * Sets up an arena fight. It clears old enemy entities, spawns each servant in _kEnemies at a slot
 * position and starts the battle. It then makes the camera follow the manual character and passes
 * the enemies to BattleFormationManager before the base entry runs. Looking up an unknown hero ID
 * returns a new empty property, not null.
 */
using System;
using System.Collections.Generic;
using Assets.Script.Game;
using UnityEngine;

public class ArenaSpace : SpaceBattleProgress
{
    public override ServantInPlayerProperty GetFriend()
    {
        // After the JiangHu lobby the friend is taken from the formation window; otherwise the
        // base class decides.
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
        // The counter post-increments, so enemies take slots 0, 1, 2 in the dictionary's
        // enumeration order.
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
    }

    private ViVector3 _GetEnemyServantPos(int idx)
    {
        // Slots 1 and 2 use the ghost servant entry points; any other slot, 0 included, uses
        // EmenyEnterPos and logs it as a warning.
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

    public bool IsHero(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return true;
        }
        return false;
    }
}
