/*
 * Starts a single-hero challenge. Each enemy servant from _kEnemies is spawned at a slot position
 * and has its AI resumed at once; then the battle starts and the camera follows the manual
 * character before the base entry. On exit it sets the current area to -1, clears the progress and
 * created-area records and unloads the level controller, without calling the base ExitSpace.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChallengeHeroSpace : SpaceBattleProgress
{
    public override void EnterSpace()
    {
        GameEntityManager.ClearEnemyEntity();
        int nCount = 0;
        foreach (KeyValuePair<ulong, ServantInPlayerProperty> kEnemy in _kEnemies)
        {
            LocalPlayerControler.Instance.CreateServantEntity(kEnemy.Value, Faction.ENEMY);
            iCharacterControllerBaseInterface servantCharacter = LocalPlayerControler.Instance.CreateServantCharacter(kEnemy.Value, _GetEnemyServantPos(nCount++), true);
            // Each enemy's AI is resumed as soon as it is created, before BattleStart.
            servantCharacter.ResumeAI();
        }
        LocalPlayerControler.Instance.BattleStart();
        cMainCameraManager.SetEnableFieldViewAutoFit(true);
        cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);
        base.EnterSpace();
    }

    /// <summary>
    /// Slots 1 and 2 use the ghost servant points; all others use EmenyEnterPos with a warning log.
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

    public ServantInPlayerProperty GetEnemy()
    {
        // Returns the first value in enumeration order; with no enemies it returns a new empty
        // property, never null.
        foreach (KeyValuePair<ulong, ServantInPlayerProperty> kEnemy in _kEnemies)
        {
            return kEnemy.Value;
        }
        return new ServantInPlayerProperty();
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
        // True whenever the ID is a key of _kEnemies.
        if (_kEnemies.ContainsKey(heroID))
        {
            return true;
        }
        return false;
    }

    public override void ExitSpace()
    {
        _CurArea = -1;
        _Progress.Clear();
        _HasCreateBattleArea.Clear();
        LevelMainLogicModule.UnloadLevelController();
    }
}
