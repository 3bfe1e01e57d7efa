/*
 * Starts a world boss fight. It zeroes the damage tally in the world boss window, clears old
 * enemies, sets the current area to 0 and starts the battle. It then creates each NPC in
 * _ListSpaceNPC and overwrites its battle entity HP with the boss HP held by that window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChallengeWorldBossSpace : SpaceBattleProgress
{
    public override void EnterSpace()
    {
        AllWndInstance.Instance.WorldBossWnd.DamageHp = 0f;
        GameEntityManager.ClearEnemyEntity();
        _CurArea = 0;
        LocalPlayerControler.Instance.BattleStart();
        cMainCameraManager.SetEnableFieldViewAutoFit(true);
        cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);
        foreach (KeyValuePair<ulong, SpaceNPCProperty> kPair in _ListSpaceNPC)
        {
            LocalPlayerControler.Instance.CreateNPC(kPair.Value);
            var battleEntity = GameEntityManager.Get(kPair.Value.ID);
            if (null != battleEntity)
            {
                // The boss HP goes through float to int, so any fraction is dropped: 1234.7
                // becomes 1234. NPCs with no battle entity keep their own HP.
                battleEntity.SetHP((int)(float)AllWndInstance.Instance.WorldBossWnd.BossHp);
            }
        }
        base.EnterSpace();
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
}
