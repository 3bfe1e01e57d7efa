/*
 * PlayMaker actions that a skill state machine runs to drive skill playback. Each action reads its
 * Fsm inspector fields in OnEnter and calls Finish early when a required value is None, empty or
 * out of range. Otherwise it forwards the values to the SkillControllerContext from
 * GetSkillControllerContext, and skips that call when no context comes back. SkillPauseMode stays
 * active until OnLateUpdate sees the level resume, and HPisLessEnough ends by sending a result
 * event through the context. SkillSkillerMoveToPosition keeps running in OnUpdate, stepping the
 * attacker toward a point until it arrives, leaves valid floor or passes the target, and then
 * fires finishEvent.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Reparents the skill object under the hero so it follows the hero's rotation; the reparenting
    /// is skipped when either field or the skill's object is unset, and Finish is called in every
    /// case.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("三连击技能跟着侠客旋转方向，父节点设置回侠客")]
    public class MoveToParentForSkillToHero : SkillActionInterface
    {
        [Tooltip("hero")]
        public FsmGameObject GameObjectRefenceHero;
        [Tooltip("skill")]
        public FsmGameObject GameObjectRefenceSkill;

        public override void OnEnter()
        {
            if (GameObjectRefenceHero != null && GameObjectRefenceSkill != null && GameObjectRefenceSkill.Value != null)
            {
                // Assigning transform.parent keeps the skill's current world position and
                // rotation, so only later movement of the hero carries over to it.
                GameObjectRefenceSkill.Value.transform.parent = GameObjectRefenceHero.Value.transform;
            }
            Finish();
        }
    }

    /// <summary>
    /// Asks the skill context to push the target named by TargetID using KnockType; each guard
    /// below ends the action with no push.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("请求对受击目标执行远程技能PUSH行为")]
    public class RequestKnockTargetAction : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("输出的目标ID.")]
        public FsmString TargetID;
        [RequiredField]
        [Tooltip("Knock Type.")]
        public FsmInt KnockType;

        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            // ValidUniqueIDStr screens the string ID before it reaches the context, so IDs it
            // rejects finish the action without a push.
            if (!cCharacterManager.ValidUniqueIDStr(TargetID.Value))
            {
                Finish();
                return;
            }
            // IsNone means the variable was set to None in the editor, so there is no knock type
            // to pass on.
            if (KnockType.IsNone)
            {
                Finish();
                return;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.PushTargetAction(TargetID.Value, KnockType.Value);
            }
            Finish();
        }
    }

    /// <summary>
    /// Runs the same TargetID checks as RequestKnockTargetAction, without a knock type, and hands
    /// an ID that passes them to HitTargetAction on the context.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("请求对受击目标执行Hit行为")]
    public class RequestHitTargetAction : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("输出的目标ID.")]
        public FsmString TargetID;

        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            if (!cCharacterManager.ValidUniqueIDStr(TargetID.Value))
            {
                Finish();
                return;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.HitTargetAction(TargetID.Value);
            }
            Finish();
        }
    }

    /// <summary>
    /// Passes GroupID to ResetHerosPosition without an IsNone check, then finishes.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillResetHeros : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt GroupID;

        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.ResetHerosPosition(GroupID.Value);
            }
            Finish();
            return;
        }
    }

    /// <summary>
    /// 战斗提示文本，参数为模式：1、2、3
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("战斗提示文本，参数为模式：1、2、3")]
    public class DisSkillPlayText : SkillActionInterface
    {
        /// <summary>
        /// Mode index, passed to ShowSkillTips as its first argument.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmInt Idx;
        /// <summary>
        /// Duration, passed to ShowSkillTips as its last argument; when it is None no tip is shown.
        /// </summary>
        public FsmFloat TimeLengh;

        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                if (Idx.IsNone)
                {
                    Finish();
                    return;
                }
                if (TimeLengh.IsNone)
                {
                    Finish();
                    return;
                } 
                // The tip is shown on the battle window for the attacker recorded in the context
                // (mAttackerID).
                AllWndInstance.Instance.BattleWndInstance.ShowSkillTips(Idx.Value, _pContext.mAttackerID, TimeLengh.Value);
                Finish();
            }
        }
    }
    /// <summary>
    /// Forwards MoveTo to the context's SkillManualMoveCommand when the vector is set.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillManualMoveCommand : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 MoveTo;

        public override void OnEnter()
        {
            if(MoveTo.IsNone)
            {
                Finish();
                return;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.SkillManualMoveCommand(MoveTo.Value);
            }
            Finish();
        }

    }

    /// <summary>
    /// Compares the triggering character's HP ratio with a percentage threshold and reports the
    /// outcome to the context as a result event.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class HPisLessEnough : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString TriggerID;
        /// <summary>
        /// Threshold in percent; it is divided by 100 before being compared with HP / MaxHP.
        /// </summary>
        public FsmFloat HPPercent;

        /// <summary>
        /// This action sends a result event, and calls Finish only when no result can be sent.
        /// </summary>
        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if(_pContext != null)
            {
                // TriggerID must hold a decimal unsigned integer, because ulong.Parse throws on
                // null, empty or non-numeric text.
                iCharacterControllerBaseInterface _actor = cCharacterManager.Instance.GetCharacterInAllGroup(ulong.Parse(TriggerID.Value));
                if(_actor != null)
                {
                    // HPPercent 30 becomes 0.3, so a ratio HP / MaxHP at or below 0.3 sends
                    // ResultEnough and anything above it sends ResultNotEnough.
                    if((_actor.HP / _actor.MaxHP) <= (HPPercent.Value / 100f))
                    {
                        _pContext.SendResultEvent(FSM_Skill_Event_Name.SkillEvent_ResultEnough);
                    }
                    else
                    {
                        _pContext.SendResultEvent(FSM_Skill_Event_Name.SkillEvent_ResultNotEnough);
                    }
                    return;
                }
            }
            // Reached when there is no context or no character with that ID; neither result event
            // is sent in that case.
            Finish();
        }
    }

    /// <summary>
    /// Calls DisableManualCommand on the context; SkillEnableManualCommand below is its
    /// counterpart.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillDisableManualCommand : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.DisableManualCommand();
            }
            Finish();
        }
    }
    /// <summary>
    /// Calls EnableManualCommand on the context, then finishes.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillEnableManualCommand : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.EnableManualCommand();
            }
            Finish();
        }
    }
    /// <summary>
    /// Copies the level's mNewGuidMode flag into the context and, while that flag is on, registers
    /// the context in LevelMainLogicModule.SkillEventDic under its skill template ID.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillInitSkillMode : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.m_IsNewGuidMode = LevelMainLogicModule.mNewGuidMode;
                if (_pContext.m_IsNewGuidMode)
                {
                    // The ContainsKey check keeps Add from throwing when a context with the same
                    // template ID is already registered; the context registered first stays in the
                    // dictionary.
                    if (!LevelMainLogicModule.SkillEventDic.ContainsKey(_pContext.mSkillTemplateID))
                    {
                        LevelMainLogicModule.SkillEventDic.Add(_pContext.mSkillTemplateID, _pContext);
                    }
                }
            }
            Finish();
        }
    }
    /// <summary>
    /// When mNewGuidMode is on, sends the level a pause event and stays active until OnLateUpdate
    /// sees the game resume; otherwise it finishes at once.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPauseMode : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (LevelMainLogicModule.mNewGuidMode)
            {
                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_Pause);
            }
            else
            {
                Finish();
            }

        }

        public override void OnLateUpdate()
        {
            base.OnLateUpdate();
            // Polled on each late update: the action ends once LevelMainLogicModule.mResumeGame is
            // set or the context's m_IsNewGuidMode is false.
            if(LevelMainLogicModule.mResumeGame || !GetSkillControllerContext().m_IsNewGuidMode)
            {
                Finish();
            }
        }

    }

    /// <summary>
    /// Calls FullAnger on the static cCharacterManager.m_s_pManualSkillShip, then finishes.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("抖动camera，参数为模式：1、2、3")]
    public class FullAnger : SkillActionInterface
    {
        public override void OnEnter()
        {
            cCharacterManager.m_s_pManualSkillShip.FullAnger();
            Finish();
        }
    }

    /// <summary>
    /// 抖动camera，参数为模式：1、2、3
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("抖动camera，参数为模式：1、2、3")]
    public class OverCamera : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt ShakeMode;

        public override void OnEnter()
        {
            // Goes straight to cMainCameraManager with ShakeMode and a second argument of 0,
            // without the skill context.
            cMainCameraManager.Instance.ShakeCamera(ShakeMode.Value, 0);
        }
    }

    /// <summary>
    /// 抖动camera，参数为模式：1、2、3
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("抖动camera，参数为模式：1、2、3")]
    public class SkillShakeCamera : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt ShakeMode;
        [Tooltip("")]
        public FsmInt ShakeCount;
        [Tooltip("")]
        public FsmBool UseSpecifyID;
        [Tooltip("")]
        public FsmString SpecialCharacterID;
        [Tooltip("")]
        public FsmBool IsManual;
        [Tooltip("")]
        public FsmBool IsBoss;

        public override void OnEnter()
        {
            if (ShakeMode.IsNone)
            {
                Finish();
                return;
            }
            // ShakeMode must be at least 1, so 0 or a negative value ends the action without a
            // shake.
            if (ShakeMode.Value < 1)
            {
                Finish();
                return;
            }
            
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                // The optional fields are passed as they are, without IsNone checks; note that the
                // context's argument order puts IsBoss before IsManual.
                _pContext.SkillShakeCamera(ShakeMode.Value, ShakeCount.Value, UseSpecifyID.Value, SpecialCharacterID.Value, IsBoss.Value, IsManual.Value);
            }
            Finish();
        }
    }
    /// <summary>
    /// Plays a radial blur through the context once all four timing and strength values are set;
    /// OnlyManual is optional.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPlayRadialBlurEffect : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat DurationTime;
        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurFadeinTime;
        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurFadeOutTime;
        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurStrength;
        [Tooltip("")]
        public FsmBool OnlyManual;

        public override void OnEnter()
        {
            if (DurationTime.IsNone)
            {
                Finish();
                return;
            }
            if (BlurFadeinTime.IsNone)
            {
                Finish();
                return;
            }
            if (BlurFadeOutTime.IsNone)
            {
                Finish();
                return;
            }
            if (BlurStrength.IsNone)
            {
                Finish();
                return;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.SkillPlayRadialBlurEffect(DurationTime.Value, BlurFadeinTime.Value, BlurFadeOutTime.Value, BlurStrength.Value, OnlyManual.Value);
            }
            Finish();
        }
    }
    /// <summary>
    /// Applies the same checks as SkillPlayRadialBlurEffect, without OnlyManual, and routes the
    /// values to SkillPlayMasterBindCameraRadialBlurEffect.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPlayMasterBindCameraRadialBlurEffect : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat DurationTime;
        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurFadeinTime;
        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurFadeOutTime;
        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurStrength;

        public override void OnEnter()
        {
            if (DurationTime.IsNone)
            {
                Finish();
                return;
            }
            if (BlurFadeinTime.IsNone)
            {
                Finish();
                return;
            }
            if (BlurFadeOutTime.IsNone)
            {
                Finish();
                return;
            }
            if (BlurStrength.IsNone)
            {
                Finish();
                return;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.SkillPlayMasterBindCameraRadialBlurEffect(DurationTime.Value, BlurFadeinTime.Value, BlurFadeOutTime.Value, BlurStrength.Value);
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPlayMotionBlurEffect : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat BlurStrength;
        [RequiredField]
        [Tooltip("")]
        public FsmFloat FadeOutSpeed;
        [Tooltip("")]
        public FsmBool EnableBlur;
        [Tooltip("")]
        public FsmBool OnlyManual;

        public override void OnEnter()
        {
            if (BlurStrength.IsNone)
            {
                Finish();
                return;
            }
            if (FadeOutSpeed.IsNone)
            {
                Finish();
                return;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                // The context expects strength, EnableBlur, FadeOutSpeed, OnlyManual, which is not
                // the order the fields are declared in.
                _pContext.SkillPlayMotionBlurEffect(BlurStrength.Value, EnableBlur.Value, FadeOutSpeed.Value, OnlyManual.Value);
            }
            Finish();
        }
    }
    /// <summary>
    /// Writes the vector returned by the context's GetNpcConfigDataVector3 into Position, which
    /// serves as the output.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetNpcConfigDataVector3 : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Position;


        public override void OnEnter()
        {
            // Position is the output slot, so a None field has nowhere to receive the value and
            // the action just finishes.
            if (Position.IsNone)
            {
                Finish();
                return;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                Position.Value=_pContext.GetNpcConfigDataVector3();
            }
            Finish();
        }
    }

    /// <summary>
    /// Plays the action bound to the named slot; an unset, null or empty name ends the action
    /// without playing anything.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("播放指定的技能动作，名称为对应绑定的的动作槽的名称")]
    public class PlaySkillAction : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("技能动作绑定动作槽名称")]
        public FsmString SkillActionSlotName;
        [RequiredField]
        [Tooltip("是否单次播放模式")]
        public FsmBool OnceMode;

        public override void OnEnter()
        {
            if(SkillActionSlotName.IsNone)
            {
                Finish();
                return;
            }
            if(SkillActionSlotName.Value == null)
            {
                Finish();
                return;
            }
            if(SkillActionSlotName.Value == string.Empty)
            {
                Finish();
                return;
            }
            // OnceMode defaults to true when the field is None.
            bool _onceMode = true;
            if(!OnceMode.IsNone)
            {
                _onceMode = OnceMode.Value;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.PlaySkillAction(SkillActionSlotName.Value, _onceMode);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("结束技能动作")]
    public class StopSkillActionManual : SkillActionInterface
    {
        public override void OnEnter()
        {

            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.StopSkillActionManual();
            }
            Finish();
        }
    }

    /// <summary>
    /// Stores the context's current action section count in ActionSection, which must be bound to
    /// receive it.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("结束技能动作")]
    public class GetSkillActionSection : SkillActionInterface
    {
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("动作段数")]
        public FsmInt ActionSection;

        public override void OnEnter()
        {
            if (ActionSection.IsNone)
            {
                Finish();
                return;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                ActionSection.Value = _pContext.GetSkillActionSection();
            }
            Finish();
        }
    }

    /// <summary>
    /// Validates the slot name as PlaySkillAction does, then plays it through the context's
    /// PlaySkillAction with the resolved once mode.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("播放指定的技能动作，名称为对应绑定的的动作槽的名称")]
    public class AddSkillActionToSequence : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("技能动作绑定动作槽名称")]
        public FsmString SkillActionSlotName;
        [RequiredField]
        [Tooltip("是否单次播放模式")]
        public FsmBool OnceMode;
        [RequiredField]
        [Tooltip("播放时长")]
        public FsmFloat TimeLenght;
        [RequiredField]
        [Tooltip("结束模式：True自动回待机动作|False不回待机动作")]
        public FsmBool StopMode;

        [Tooltip("")]
        public FsmBool CrossMode;
        [Tooltip("")]
        public FsmFloat TransitionDuration;
        [Tooltip("")]
        public FsmFloat DestNormalizedTime;

        public override void OnEnter()
        {
            if (SkillActionSlotName.IsNone)
            {
                Finish();
                return;
            }
            if (SkillActionSlotName.Value == null)
            {
                Finish();
                return;
            }
            if (SkillActionSlotName.Value == string.Empty)
            {
                Finish();
                return;
            }
            // Fallbacks for optional fields set to None: once mode true, length 0, stop mode true.
            bool _onceMode = true;
            float _lenght = 0.0f;
            bool _stopMode = true;
            if (!OnceMode.IsNone)
            {
                _onceMode = OnceMode.Value;
            }
            if(!TimeLenght.IsNone)
            {
                _lenght = TimeLenght.Value;
            }
            if(!StopMode.IsNone)
            {
                _stopMode = StopMode.Value;
            }
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.PlaySkillAction(SkillActionSlotName.Value, _onceMode);
            }
            Finish();
        }
    }

    /// <summary>
    /// Asks the context to play its next skill action, then finishes.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("播放指定的技能动作，名称为对应绑定的的动作槽的名称")]
    public class PlayNextSkillAction : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.PlayNextSkillAction();
            }
            Finish();
        }
    }
    /// <summary>
    /// Starts the context's camera action; SkillStopCameraAction below stops it.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPlayCameraAction : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.PlayCameraAction();
            }
            Finish();
        }
    }
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillStopCameraAction :SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext _pContext = GetSkillControllerContext();
            if (_pContext != null)
            {
                _pContext.StopCameraAction();
            }
            Finish();
        }
    }
    /// <summary>
    /// Moves the attacker toward TargetPosition, or toward TargetID's position when no position is
    /// given, at Speed units per second and facing the target each frame. It fires finishEvent and
    /// finishes when close enough, off valid floor, past the target, or on any exception.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillSkillerMoveToPosition : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 TargetPosition;
        [RequiredField]
        [Tooltip("")]
        public FsmString TargetID;
        [HasFloatSlider(0.1f, 100.0f)]
        [Tooltip("移动速度")]
        [RequiredField]
        public FsmFloat Speed;
        /// <summary>
        /// Arrival radius, measured on the XZ plane only, so height differences are ignored.
        /// </summary>
        [HasFloatSlider(0.1f, 5.0f)]
        [RequiredField]
        [Tooltip("结束距离")]
        public FsmFloat finishDistance;
        [RequiredField]
        [Tooltip("抵达目标结束事件")]
        public FsmEvent finishEvent;

        /// <summary>
        /// Set in OnEnter; if it stays null, the first OnUpdate ends the action.
        /// </summary>
        private SkillControllerContext _context;
        /// <summary>
        /// When false, movement continues only while ManualAutoPlayModuleManager.AutoPlay is on;
        /// otherwise the first update ends the action.
        /// </summary>
        public FsmBool UseUpdata = true;
        public override void OnEnter()
        {
            _context = null;
            try
            {
                // A zero vector counts as no position and falls back to TargetID's current world
                // position; that position is read once, so a target that moves afterwards is not
                // followed.
                if (TargetPosition.IsNone || TargetPosition.Value == Vector3.zero)
                {
                    if (!TargetID.IsNone)
                    {
                        // A non-numeric ID makes ulong.Parse throw, and an unknown character gives
                        // a null reference; both end up in the catch below, which fires
                        // finishEvent.
                        var _Position = cCharacterManager.Instance.GetCharacterInAllGroup(ulong.Parse(TargetID.Value)).mWorldPosition;
                        // Assigning a new FsmVector3 replaces whatever variable the field
                        // referenced, so the looked-up position is not written back to it.
                        TargetPosition = new FsmVector3();
                        TargetPosition.Value = _Position;
                    }
                    else
                    {
                        if (!FsmEvent.IsNullOrEmpty(finishEvent))
                        {
                            Fsm.Event(finishEvent);
                        }
                        Finish();
                        return;
                    }
                }


                _context = GetSkillControllerContext();
                if (_context == null)
                {
                    if (!FsmEvent.IsNullOrEmpty(finishEvent))
                    {
                        Fsm.Event(finishEvent);
                    }
                    Finish();
                    return;
                }

                {
                    // Distance is taken on the XZ plane: with the attacker at (0,5,0) and the
                    // target at (3,0,4) it is 5, so a finishDistance of 5 ends the action at once.
                    Vector2 _currentPosition;
                    _currentPosition.x = _context.mAttackerRef.RootPosition.x;
                    _currentPosition.y = _context.mAttackerRef.RootPosition.z;

                    Vector2 _targetPosition;
                    _targetPosition.x = TargetPosition.Value.x;
                    _targetPosition.y = TargetPosition.Value.z;

                    float _distance = Vector2.Distance(_currentPosition, _targetPosition);
                    if (_distance <= finishDistance.Value)
                    {
                        if (!FsmEvent.IsNullOrEmpty(finishEvent))
                        {
                            Fsm.Event(finishEvent);
                        }
                        Finish();
                        return;
                    }
                }

            }
            catch (System.Exception)
            {
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
            }
        }
        public override void OnUpdate()
        {
            // Ends the move when OnEnter found no context, or when UseUpdata is false and
            // auto-play is off.
            if (_context == null || (!ManualAutoPlayModuleManager.AutoPlay && !UseUpdata.Value))
            {
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
                return;
            }

            try
            {
                // 面向目标
                {
                    // The target's height is set to the attacker's, so LookAt turns only around
                    // the vertical axis and forward stays horizontal.
                    Vector3 _TargetPosition = TargetPosition.Value;
                    _TargetPosition.y = _context.mAttackerRef.RootPosition.y;
                    TargetPosition.Value = _TargetPosition;

                    _context.mAttackerRef.Root.transform.LookAt(TargetPosition.Value, Vector3.up);
                }


                // 移动
                {
                    Vector3 _position = _context.mAttackerRef.Root.transform.position;
                    // Step length is Speed times smoothDeltaTime: Speed 10 with a frame of about
                    // 0.016 s gives about 0.16 units.
                    _position += _context.mAttackerRef.Root.transform.forward * Speed.Value * Time.smoothDeltaTime;

                    bool _finish = false;    // 检查终止条件

                    float tempHigh;

                    bool _floorValid = false;
                    // The candidate point is checked against the navigation floor first; if the
                    // floor is not valid, the attacker stays where it is and the move ends.
                    if (NavigationCommon.IsValidFloor(_position.x, _position.z, out tempHigh))
                    {
                        _floorValid = true;
                    }

                    if (_floorValid)
                    {
                        _context.mAttackerRef.Root.transform.position = _position;
                    }
                    else
                    {
                        _finish = true;
                    }

                    if (_finish)
                    {
                        // Writes the final root position through the context before ending, both
                        // here and on arrival below.
                        _context.SetAttackerPosition(_context.mAttackerRef.RootPosition);
                        if (!FsmEvent.IsNullOrEmpty(finishEvent))
                        {
                            Fsm.Event(finishEvent);
                        }
                        Finish();
                        return;
                    }


                    // 检查终止条件
                    {
                        {
                            Vector2 _currentPosition;
                            _currentPosition.x = _context.mAttackerRef.RootPosition.x;
                            _currentPosition.y = _context.mAttackerRef.RootPosition.z;

                            Vector2 _targetPosition;
                            _targetPosition.x = TargetPosition.Value.x;
                            _targetPosition.y = TargetPosition.Value.z;

                            float _distance = Vector2.Distance(_currentPosition, _targetPosition);
                            if (_distance <= finishDistance.Value)
                            {
                                _finish = true;
                            }
                        }

                        // 同向检查
                        {
                            // A dot of 0 or less means the target is now beside or behind the
                            // facing direction, so the last step reached or passed it and the move
                            // ends instead of turning back.
                            Vector3 _direction = (TargetPosition.Value - _context.mAttackerRef.RootPosition).normalized;
                            float _dot = Vector3.Dot(_direction, _context.mAttackerRef.Root.transform.forward);

                            if (_dot <= 0.0f)
                            {
                                _finish = true;
                            }
                        }
                    }

                    if (_finish)
                    {
                        _context.SetAttackerPosition(_context.mAttackerRef.RootPosition);
                        if (!FsmEvent.IsNullOrEmpty(finishEvent))
                        {
                            Fsm.Event(finishEvent);
                        }
                        Finish();
                        return;
                    }
                }
            }
            catch (System.Exception)
            {
                // Any exception during a step also fires finishEvent and finishes, so the state
                // machine is not left waiting.
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
            }
        }
    }
}
