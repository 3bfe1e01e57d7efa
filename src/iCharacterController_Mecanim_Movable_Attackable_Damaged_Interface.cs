/*
 * Controller for characters that are driven by Mecanim, can move, and can both attack and be hit.
 * The FSM's AI_Enter_* calls are passed on to the character's AI when it has one. The AI's move,
 * sync, turn and attack commands go to the command agent. A move first plans a navigation path
 * into the shared mMovePath and falls back to standby when there is nothing to walk.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//角色体系的继承结构
// iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface：由 Mecanim 动画驱动、可移动、能攻击也能被攻击的角色（玩家、伙伴与会移动的怪物）

public class iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface : iCharacterController_Attackable_Damaged_Interface
{
    /// <summary>
    /// 待机（未出战）的友方角色被放到的位置：远离场景，不可见也不会被选中
    /// </summary>
    public static readonly Vector3 FriendSYBYPosition = new Vector3(0f, -1000f, 0f);

    public iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface()
    {
    }

    // The controller FSM's states (AIEventEnter* actions) tell the character's AI which state it is in, as
    // the function NPC's AI_Enter_SKILL does.
    public override void AI_Enter_STBY()
    {
        // A character without an AI skips the notification, so a state change never needs one.
        if (null != AI)
        {
            AI.AI_Enter_STBY();
        }
    }

    public override void AI_Enter_SKILL()
    {
        if (null != AI)
        {
            AI.AI_Enter_SKILL();
        }
    }

    public override void AI_Enter_MOVE()
    {
        if (null != AI)
        {
            AI.AI_Enter_MOVE();
        }
    }

    public override void AI_Enter_EXCEPTION()
    {
        if (null != AI)
        {
            AI.AI_Enter_EXCEPTION();
        }
    }

    /// <summary>
    /// One path buffer is reused by every move: it is cleared before each plan and then handed to
    /// SetMovePath.
    /// </summary>
    public List<Vector3> mMovePath = new List<Vector3>();

    // The AI's commands (move, sync, turn, attack) go to the character's command agent, for the AI-driven
    // NPCs and players alike.
    //AI接口移动
    public override void Inner_MoveTo_Logic_AICommand(Vector3 TargetPos, float speed = 0.2f, float enddistance = 0.05f)
    {
        mMovePath.Clear();

        NavigationCommon.CalcPath(RootPosition, TargetPos, ref mMovePath);

        // No path means no move; the character goes to standby instead.
        if (mMovePath.Count == 0)
        {
            AI_Enter_STBY();

            if (Config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Hero)
            {
                float _groundHeight = NavigationCommon.GetNavGroundHeight(RootPosition.x, RootPosition.z);

                // The hero is placed directly at the target only when the ground query at its own
                // x/z returns -100 and a Root exists.
                if (_groundHeight == -100f && null != Root)
                {
                    Root.transform.position = TargetPos;
                }         
            }
            return;
        }
        //过近直接取消自动寻路

        Vector2 TargetPath;
        TargetPath.x = mMovePath[mMovePath.Count - 1].x;
        TargetPath.y = mMovePath[mMovePath.Count - 1].z;

        Vector2 RootPath;
        RootPath.x = RootPosition.x;
        RootPath.y = RootPosition.z;

        // Only the ground plane is compared here, so height is ignored. For example, a root at (0,
        // 0, 0) and a path end at x=0.1, z=0.1 are about 0.141 apart, which is under 0.2, so the
        // character goes to standby instead of moving.
        if  (Vector2.Distance(RootPath, TargetPath) < 0.2f)
        {
            AI_Enter_STBY();

            return;
        }

        CommandInterfaceAgent.SetMovePath(mMovePath, mMovePath[mMovePath.Count - 1], enddistance, false);
    }

    //直接同步位移---AI
    public override void Inner_DirectSyncPosition_AICommand(Vector3 _position)
    {
        CommandInterfaceAgent.DirectSyncPosition_AICommand(_position);
    }

    public override void Inner_RotateTo_AICommand(float eulerAngles = 0f, float MaxRotateSpeed = 30f)
    {
        CommandInterfaceAgent.RotateTo_AICommand(eulerAngles, MaxRotateSpeed);
    }

    public override void Inner_Attack_AICommand(int SkillTemplateID, UInt64 TargetCharacterID)
    {
        // Only this overload, which takes a target ID, also records that target as locked; the
        // position and no-target overloads do not.
        CommandInterfaceAgent.Attack_AICommand(SkillTemplateID, TargetCharacterID);

        //Add 锁定目标
        EvniDataSupportSyncModule.SetLockedAttackTargetID(TargetCharacterID);
    }

    public override void Inner_Attack_AICommand(int SkillTemplateID, Vector3 SkillTargetPosition)
    {
        CommandInterfaceAgent.Attack_AICommand(SkillTemplateID, SkillTargetPosition);
    }

    public override void Inner_Attack_AICommand(int SkillTemplateID)
    {
        CommandInterfaceAgent.Attack_AICommand(SkillTemplateID);
    }
}
