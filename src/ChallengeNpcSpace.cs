/*
 * Starts an NPC challenge. It clears old enemy entities, creates one NPC for each entry in
 * _ListSpaceNPC, starts the battle and makes the camera follow the manual character before the
 * base entry logic runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChallengeNpcSpace : SpaceBattleProgress
{
    public override void EnterSpace()
    {
        GameEntityManager.ClearEnemyEntity();
        foreach (KeyValuePair<ulong, SpaceNPCProperty> kPair in _ListSpaceNPC)
        {
            LocalPlayerControler.Instance.CreateNPC(kPair.Value);
        }
        LocalPlayerControler.Instance.BattleStart();
        cMainCameraManager.SetEnableFieldViewAutoFit(true);
        cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);
        base.EnterSpace();
    }

    /// <summary>
    /// Maps slots 1 and 2 to the ghost servant entry points and any other slot to EmenyEnterPos,
    /// logging that fallback as a warning.
    /// </summary>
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
