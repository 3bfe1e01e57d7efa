/*
 * Forwards every command and animation event for one character to a swappable executor, so callers
 * keep calling this agent while the executor behind it changes. Each forwarding method checks the
 * executor and does nothing when none is set, so calls made before one is assigned, or after
 * Destory, are dropped without error. Two methods do more than pass a call through: BuffHasError
 * reports through the executor's SkillHasError, and LookTo_AICommand turns a target ID into a yaw
 * and sends it as a rotate command. The lifecycle overrides pass the base agent's events on, and
 * Destory clears both references before calling the base.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色指令接口代理：把动作事件与AI/手动指令转交给当前的指令执行器（AI、手动或状态机）
/// </summary>
public class CharacterCommandInterfaceAgent : iAgentBaseInterface
{
    /// <summary>
    /// A public field that Executor also wraps; assigning either one changes the target of every
    /// later forwarded call.
    /// </summary>
    public iCharacterCommandInterfaceExecutorInterface miCharacterCommandInterfaceExecutorInterfaceRef;

    /// <summary>
    /// 同一角色的技能执行模块
    /// </summary>
    public SkillExecModuleAgent mSkillExecModuleAgent;

    /// <summary>
    /// 转身看向目标时的默认转身速度
    /// </summary>
    public static readonly float LookToRotateSpeed = 30.0f;

    /// <summary>
    /// Setting this to null is allowed and turns every forwarding method into a no-op.
    /// </summary>
    public iCharacterCommandInterfaceExecutorInterface Executor
    {
        get { return miCharacterCommandInterfaceExecutorInterfaceRef; }
        set { miCharacterCommandInterfaceExecutorInterfaceRef = value; }
    }

    /// <summary>
    /// The string parameter reaches the executor unchanged; null or empty strings are not filtered
    /// here.
    /// </summary>
    public void ActionAnimationStart(string stringPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionAnimationStart(stringPar);
        }
    }

    public void ActionAnimationStop(string stringPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionAnimationStop(stringPar);
        }
    }

    public void ActionDamageStart(string stringPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionDamageStart(stringPar);
        }
    }

    public void ActionDamageStop(string stringPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionDamageStop(stringPar);
        }
    }

    public void SkillShoot(string stringPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.SkillShoot(stringPar);
        }
    }

    public void ActionCheckPoint(string stringPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionCheckPoint(stringPar);
        }
    }

    /// <summary>
    /// The int overloads mirror the string ones one for one, so an event with either kind of
    /// parameter reaches the matching executor overload.
    /// </summary>
    public void ActionAnimationStart(int intPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionAnimationStart(intPar);
        }
    }

    public void ActionAnimationStop(int intPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionAnimationStop(intPar);
        }
    }

    public void ActionDamageStart(int intPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionDamageStart(intPar);
        }
    }

    public void ActionDamageStop(int intPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionDamageStop(intPar);
        }
    }

    public void SkillShoot(int intPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.SkillShoot(intPar);
        }
    }

    public void ActionCheckPoint(int intPar)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.ActionCheckPoint(intPar);
        }
    }

    /// <summary>
    /// All four buff values pass through as given; _isRestart is not interpreted here.
    /// </summary>
    public void CharacterHitedBuff(int BuffTemplateID, int OwnedSkill, int BuffUniqueID, bool _isRestart)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.CharacterHitedBuff(BuffTemplateID, OwnedSkill, BuffUniqueID, _isRestart);
        }
    }

    /// <summary>
    /// The skill and target IDs are forwarded without checking that the target exists, unlike
    /// LookTo_AICommand.
    /// </summary>
    public void FiredSkill_Command(int SkillID, ulong TargetCharacterID)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.FiredSkill_Command(SkillID, TargetCharacterID);
        }
    }

    /// <summary>
    /// Calls with the _ManualCommand, _playerCommand and _AICommand suffixes all reach the same
    /// executor; the suffix is not checked here.
    /// </summary>
    public void SprintDirect_ManualCommand(Vector3 SprintToTarget)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.SprintDirect_ManualCommand(SprintToTarget);
        }
    }

    public void NormalAttack_playerCommand()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.NormalAttack_playerCommand();
        }
    }

    public void SelectAttackTarget_ManualCommand(ulong TargetCharacterID, Vector3 TargetPos)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.SelectAttackTarget_ManualCommand(TargetCharacterID, TargetPos);
        }
    }

    public void SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.SelectGroundPos_ManualCommand(TargetPos);
        }
    }

    public void TerminateMove_AICommand()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.TerminateMove_AICommand();
        }
    }

    public void DirectSyncPosition_AICommand(Vector3 _position)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.DirectSyncPosition_AICommand(_position);
        }
    }

    /// <summary>
    /// LookTo_AICommand passes a y angle in degrees here, together with a speed cap.
    /// </summary>
    public void RotateTo_AICommand(float eulerAngles, float MaxRotateSpeed)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.RotateTo_AICommand(eulerAngles, MaxRotateSpeed);
        }
    }

    /// <summary>
    /// Three overloads reach the executor's matching Attack_AICommand by target kind: a character
    /// ID, a world position, or no target.
    /// </summary>
    public void Attack_AICommand(int SkillTemplateID, ulong TargetCharacterID)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Attack_AICommand(SkillTemplateID, TargetCharacterID);
        }
    }

    public void Attack_AICommand(int SkillTemplateID, Vector3 SkillTargetPosition)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Attack_AICommand(SkillTemplateID, SkillTargetPosition);
        }
    }

    public void Attack_AICommand(int SkillTemplateID)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Attack_AICommand(SkillTemplateID);
        }
    }

    /// <summary>
    /// Hay_Attack_AICommand goes to its own executor method, separate from the three
    /// Attack_AICommand overloads.
    /// </summary>
    public void Hay_Attack_AICommand(int SkillTemplateID)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Hay_Attack_AICommand(SkillTemplateID);
        }
    }

    public void Demonstra_Command(ulong TargetCharacterID)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Demonstra_Command(TargetCharacterID);
        }
    }

    /// <summary>
    /// The list goes on as the same reference the caller holds, since this agent makes no copy;
    /// _manualAIMove defaults to false.
    /// </summary>
    public void SetMovePath(List<Vector3> _path, Vector3 _endPosition, float _enddistance, bool _manualAIMove = false)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.SetMovePath(_path, _endPosition, _enddistance, _manualAIMove);
        }
    }

    /// <summary>
    /// npcRadius defaults to 0.5 when it is omitted.
    /// </summary>
    public void SetMoveToNPC(List<Vector3> _path, Vector3 npcPosition, float npcRadius = 0.5f)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.SetMoveToNPC(_path, npcPosition, npcRadius);
        }
    }

    /// <summary>
    /// The move to the next area uses the same path handling as any other path.
    /// </summary>
    public void SetMoveToNextArea(List<Vector3> _path, Vector3 targetPosition)
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            // This forwards to the executor's SetMoveToNextAera, with that spelling as it appears
            // on the executor interface.
            miCharacterCommandInterfaceExecutorInterfaceRef.SetMoveToNextAera(_path, targetPosition);
        }
    }

    /// <summary>
    /// A buff that failed to run is handled like a failed skill: the executor leaves the action.
    /// </summary>
    public void BuffHasError()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            // Only the executor's SkillHasError is called, and nothing buff-specific is passed on.
            miCharacterCommandInterfaceExecutorInterfaceRef.SkillHasError();
        }
    }

    /// <summary>
    /// Turns the owner on the ground plane to face the target; an unknown target is ignored.
    /// </summary>
    public void LookTo_AICommand(ulong TargetCharacterID)
    {
        // This needs both the base agent's Owner and an executor; without either one, no target
        // lookup happens.
        if (Owner == null || miCharacterCommandInterfaceExecutorInterfaceRef == null)
        {
            return;
        }
        // The ID is looked up in every character group through the shared cCharacterManager
        // instance.
        iCharacterControllerBaseInterface _target = cCharacterManager.Instance.GetCharacterInAllGroup(TargetCharacterID);
        if (_target == null)
        {
            return;
        }
        // For example, an owner at (0,0,0) and a target at (3,5,4) give (3,5,4), and zeroing y
        // below leaves (3,0,4).
        Vector3 _dir = _target.RootPosition - Owner.RootPosition;
        // Dropping height keeps the facing on the ground plane, so a target above or below does
        // not tilt the character.
        _dir.y = 0f;
        // Below a horizontal distance of 0.01 there is no usable direction, and a zero vector has
        // no look rotation, so the current facing is kept.
        if (_dir.sqrMagnitude < 0.0001f)
        {
            return;
        }
        // For (3,0,4) the yaw is atan2(3,4), about 36.87 degrees.
        float _eulerY = Quaternion.LookRotation(_dir).eulerAngles.y;
        // The executor is called directly, the same target RotateTo_AICommand reaches, using the
        // fixed LookToRotateSpeed of 30.
        miCharacterCommandInterfaceExecutorInterfaceRef.RotateTo_AICommand(_eulerY, LookToRotateSpeed);
    }

    /// <summary>
    /// The lifecycle overrides only pass the event on; only Destory also changes this agent's own
    /// references.
    /// </summary>
    public override void BindToCharacter()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.BindToCharacter();
        }
    }

    public override void UnbindCharacter()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.UnbindCharacter();
        }
    }

    public override void Actived()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Actived();
        }
    }

    public override void Deactived()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Deactived();
        }
    }

    public override void Dead()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Dead();
        }
    }

    public override void Revive()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Revive();
        }
    }

    public override void Destory()
    {
        if (miCharacterCommandInterfaceExecutorInterfaceRef != null)
        {
            miCharacterCommandInterfaceExecutorInterfaceRef.Destory();
        }
        // The executor is told first, while it can still be reached. Clearing both references
        // afterwards makes every later call on this agent a no-op, and base.Destory runs last.
        miCharacterCommandInterfaceExecutorInterfaceRef = null;
        mSkillExecModuleAgent = null;
        base.Destory();
    }
}
