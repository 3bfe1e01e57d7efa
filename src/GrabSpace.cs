/*
 * Sets up a grab battle. It clears old enemy entities, spawns each servant in _kEnemies at a slot
 * position and starts the battle. It then makes the camera follow the manual character and passes
 * the enemies to BattleFormationManager before the base entry runs.
 */
using System;
using System.Collections.Generic;
using Assets.Script.Game;
using UnityEngine;

public class GrabSpace : SpaceBattleProgress
{
    public override void EnterSpace()
    {
        GameEntityManager.ClearEnemyEntity();
        // Slots are assigned by post-increment in dictionary enumeration order, so the first enemy
        // gets slot 0.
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
    }

    /// <summary>
    /// An unknown hero ID yields a new empty property rather than null.
    /// </summary>
    public override ServantInPlayerProperty GetEnimyProperty(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return _kEnemies[heroID];
        }
        return new ServantInPlayerProperty();
    }

    private ViVector3 _GetEnemyServantPos(int idx)
    {
        // Only slots 1 and 2 get ghost servant points; all others use EmenyEnterPos and log it.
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
}
