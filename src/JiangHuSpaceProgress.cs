/*
 * Runs a space with a single main character and a fixed camera. Entering creates the character,
 * fixes the camera offset and notifies the server. It then builds a fresh formation in guard
 * state, applies the level time limit for story spaces and enables hero AI. Update only ticks the
 * formation, and killed NPCs are dropped from both NPC maps.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class JiangHuSpaceProgress : SpaceBattleProgress
{
    public override void KillNPC(ulong uiNpcID)
    {
        // Only NPCs in _CreateSpaceNPC are handled, and their entry in _ListSpaceNPC is removed
        // too when present.
        if (_CreateSpaceNPC.ContainsKey(uiNpcID))
        {
            if (_ListSpaceNPC.ContainsKey(uiNpcID))
                _ListSpaceNPC.Remove(uiNpcID);
            _CreateSpaceNPC.Remove(uiNpcID);
        }
        else
            return;
    }

    public override void EnterSpace()
    {
        _CurArea = 0;

        LocalPlayerControler.Instance.CreateJiangHuMainCharacter();
        // Field-of-view auto-fit is switched off here, whereas both battle spaces switch it on.
        cMainCameraManager.SetEnableFieldViewAutoFit(false);
        cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);
        SetDefaultCamera();

        if (m_pBattleFormation != null)
        {
            m_pBattleFormation.Clear();
        }

        // The server is notified before the new formation is built.
        RemoteSlavePlayerDataManager.NofityServerEnterScene();
        m_pBattleFormation = new HayBattleFormation();

        ChangeBattleFormation(EN_BATTLESTATE.EN_BATTLEGUARD, false);

        if (GameWorld.Instance.IsStorySpace())
        {
            FightForDAL.Instance.SetLevelTimeLimit();
        }

        AIDecisionManager.HeroExecAI = true;
    }

    private void SetDefaultCamera()
    {
        // The camera sits about 6 units back, 8.3 up and 5 across from the character and looks at
        // a point 1.85 above it.
        cMainCameraManager.Instance.SetCameraRelativelyPosition(new Vector3(-5.999841f, 8.299896f, 5.000071f));
        cMainCameraManager.Instance.SetCameraRelativelyLookAt(new Vector3(0, 1.85f, 0));
    }

    public override void Update()
    {
        if (m_pBattleFormation != null)
        {
            m_pBattleFormation.Update();
        }
    }

    public override void ExitSpace()
    {
        _CurArea = -1;

        _Progress.Clear();
        _HasCreateBattleArea.Clear();

        LevelMainLogicModule.UnloadLevelController();
    }

    public override void MoveToBattleArea()
    {
        base.MoveToBattleArea();
    }

    protected void _OnCleanBattleArea()
    {
        SpaceStruct kSpaceStruct = GameWorld.Instance.Info;
        if (kSpaceStruct == null)
            return;

        NPCBornStruct kBornStruct = (NPCBornStruct)kSpaceStruct.NPCBornStruct;
        if (kBornStruct == null)
            return;

        // _CurArea must be a valid index into NPCGroup.
        NPCBornGroup kBornGroup = kBornStruct.NPCGroup[_CurArea];

        ViVector3 kPos = (ViVector3)kBornGroup.TriggerPos;

        // The trigger radius is scaled by 0.01, so 500 becomes 5.
        ManualAutoPlayModuleManager.SetEnemyGroup(_CurArea, 0, MathConvert.Convert(kPos), kBornGroup.TriggerRadius * 0.01f);
    }
}
