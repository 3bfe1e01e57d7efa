/*
 * Lets a skill's state machine drive the owner's weapons and read skill data, mostly by fetching
 * the SkillControllerContext with GetSkillControllerContext and forwarding one call to it. Each
 * action does its work in OnEnter and then calls Finish. The exception is GetWeaponShootPosition
 * with everyFrame set, which keeps running and refreshes its output in OnUpdate. When the context
 * is null the call is skipped and outputs keep their previous values, but the action still
 * finishes so the state does not wait on it. PlayFollowEffect does not use the context: it
 * attaches an ItemFlayAction to a GameObject and starts it toward a parsed target ID.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Each entry calls AddComponent, so entering the state again adds another ItemFlayAction to
    /// the same object rather than reusing the earlier one.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class PlayFollowEffect : SkillActionInterface
    {
        /// <summary>
        /// Resolved through Fsm.GetOwnerDefaultTarget to the object that receives the
        /// ItemFlayAction component.
        /// </summary>
        [Tooltip("检测中心坐标")]
        [RequiredField]
        public FsmOwnerDefault gameObject;
        public FsmString TargetID;

        public override void OnEnter()
        {
            GameObject go = Fsm.GetOwnerDefaultTarget(gameObject);
            // If no object resolves, nothing is attached, but Finish still runs below.
            if (go != null)
            { 
                ItemFlayAction ErrowFlay = go.AddComponent<ItemFlayAction>();
                // A null, empty or non-numeric TargetID gives 0, which StartFly takes as the
                // character the player controls.
                ulong targetId;
                ulong.TryParse(TargetID != null ? TargetID.Value : null, out targetId);
                // Text such as "-1", or a number above ulong.MaxValue, also fails to parse and
                // likewise arrives here as 0.
                ErrowFlay.StartFly(targetId);
            }
            Finish();
        }
    }


    /// <summary>
    /// Enables the melee weapon attack object in one of two modes, chosen by HitSpecialID: with an
    /// optional target ID, or with no target and a caller-chosen HitOnce flag.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("激活武器绑定Attack Object")]
    public class EnableWeaponAttack : SkillActionInterface
    {

        /// <summary>
        /// When true, HitOnce is ignored, because that branch always passes false as the third
        /// argument.
        /// </summary>
        [Tooltip("启用指定命中目标")]
        public FsmBool HitSpecialID;

        /// <summary>
        /// Read only when HitSpecialID is true, and kept only if it is non-empty and accepted by
        /// cCharacterManager.ValidUniqueIDStr.
        /// </summary>
        [Tooltip("指定命中目标ID")]
        public FsmString TargetID;

        [Tooltip("")]
        public FsmBool HitOnce;

        public override void OnEnter()
        {
            // Stays null unless a valid ID is found, so an empty or rejected TargetID still takes
            // the HitSpecialID branch, but with a null target.
            string TargetCharacterID = null;

            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                if (HitSpecialID.Value)
                {
                    // The emptiness test runs first, so ValidUniqueIDStr never receives a null or
                    // empty string.
                    if (!string.IsNullOrEmpty(TargetID.Value) &&
                        cCharacterManager.ValidUniqueIDStr(TargetID.Value))
                    {
                        TargetCharacterID = TargetID.Value;
                    }

                    // The second argument is true only in this branch, and the third is fixed at
                    // false here.
                    scc.EnableMeleeWeaponAttackObject(TargetCharacterID, true, false);
                }
                else
                {
                    // No target is passed in this mode; HitOnce.Value goes through as the third
                    // argument.
                    scc.EnableMeleeWeaponAttackObject(null, false, HitOnce.Value);
                }
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("关闭武器绑定Attack Object")]
    public class DisableWeaponAttack : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                scc.DisableMeleeWeaponAttackObject();
            }
            Finish();
        }
    }

    /// <summary>
    /// This action and the four hand-weapon actions below take no inputs. Each calls its
    /// SkillControllerContext method once, if the context exists, then finishes.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("开启武器")]
    public class SwitchOnWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                scc.SwicthOnWeapon();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("关闭武器")]
    public class SwitchOffWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                scc.SwitchOffWeapon();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("Player专用！激活Right Hand Weapon")]
    public class ActivedRightHandWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                scc.ActivedRightHandWeapon();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("Player专用！激活Left Hand Weapon")]
    public class ActivedLeftHandWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                scc.ActivedLeftHandWeapon();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("Player专用！关闭Right Hand Weapon")]
    public class DeactivedRightHandWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                scc.DeactivedRightHandWeapon();
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("Player专用！关闭Left Hand Weapon")]
    public class DeactivedLeftHandWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                scc.DeactivedLeftHandWeapon();
            }
            Finish();
        }
    }


    /// <summary>
    /// Guards the name so the context never receives an unset, null or empty weapon name; in those
    /// cases the action just finishes.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("NPC专用！更换指定名称的武器")]
    public class ChangeWeapon : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("武器名称")]
        public FsmString WeaponName;

        public override void OnEnter()
        {
            // IsNone covers a variable set to None in the editor; the next two checks cover a
            // bound variable holding null or an empty string.
            if (WeaponName.IsNone)
            {
                Finish();
                return;
            }
            if (WeaponName.Value == null)
            {
                Finish();
                return;
            }
            if (WeaponName.Value == string.Empty)
            {
                Finish();
                return;
            }

            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                scc.ChangeWeapon(WeaponName.Value);
            }
            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("NPC专用！恢复默认武器，即武器名称后缀是(Default)的武器")]
    public class RestoreDefaultWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                scc.RestoreDefaultWeapon();
            }
            Finish();
        }
    }

    /// <summary>
    /// Copies the context's weapon shoot position into ShootPosition, either once or on every frame
    /// while the state stays active.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("NPC专用！激活指定名称的武器")]
    public class GetWeaponShootPosition : SkillActionInterface
    {
        [ActionSection("返回值")]
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 ShootPosition;
        /// <summary>
        /// A plain bool rather than an FsmBool, so it is fixed in the editor and cannot be driven
        /// by an FSM variable.
        /// </summary>
        public bool everyFrame;
        public override void OnEnter()
        {
            // With no output to write, the action finishes at once, even when everyFrame is set.
            if (ShootPosition.IsNone)
            {
                Finish();
                return;
            }

            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                ShootPosition.Value = scc.GetWeaponShootPosition();
            }
            // Not calling Finish is what keeps PlayMaker calling OnUpdate. OnUpdate never
            // finishes, so the action runs until the state is exited.
            if (!everyFrame)
            {
                Finish();
            }
        }

        public override void OnUpdate()
        {
            if (ShootPosition.IsNone)
            {
                return;
            }

            // The context is looked up every frame, so a frame with no context leaves
            // ShootPosition at its last value.
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                ShootPosition.Value = scc.GetWeaponShootPosition();
            }
        }
    }

    /// <summary>
    /// IsRight picks the hand, true for right and false for left; with no context, Dummy keeps its
    /// previous value.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetWeaponHandDummyObject : SkillActionInterface
    {
        [Tooltip("true:right/false:left")]
        [RequiredField]
        public FsmBool IsRight;

        [Tooltip("")]
        [ActionSection("返回值")]
        [RequiredField]
        public FsmGameObject Dummy;

        public override void OnEnter()
        {
            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                Dummy.Value = scc.GetHandWeaponDummyObject(IsRight.Value);
            }
            Finish();
        }
    }

    /// <summary>
    /// Reads a Vector3 by Key from the skill context, passing ErrorValue along with the key.
    /// GetSkillDataVector2 and GetSkillDataInt below follow the same guard-then-read pattern.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class GetSkillDataVector3 : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        [Tooltip("")]
        public FsmVector3 ErrorValue;

        [Tooltip("")]
        [ActionSection("返回值")]
        [RequiredField]
        public FsmVector3 Value;

        public override void OnEnter()
        {
            // Key must be bound, non-null and non-empty, and Value must be bound; failing any
            // check finishes without touching Value.
            if (Key.IsNone)
            {
                Finish();
                return;
            }
            if (Key.Value == null)
            {
                Finish();
                return;
            }
            if (Key.Value == string.Empty)
            {
                Finish();
                return;
            }

            if (Value.IsNone)
            {
                Finish();
                return;
            }

            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                // ErrorValue is passed as the second argument; if the context is missing, Value
                // keeps whatever it held before the state was entered.
                Value.Value = scc.GetSkillDataVector3(Key.Value, ErrorValue.Value);
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class GetSkillDataVector2 : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        [Tooltip("")]
        public FsmVector2 ErrorValue;

        [Tooltip("")]
        [ActionSection("返回值")]
        [RequiredField]
        public FsmVector2 Value;

        public override void OnEnter()
        {
            if (Key.IsNone)
            {
                Finish();
                return;
            }
            if (Key.Value == null)
            {
                Finish();
                return;
            }
            if (Key.Value == string.Empty)
            {
                Finish();
                return;
            }

            if (Value.IsNone)
            {
                Finish();
                return;
            }

            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                // The same rules as the Vector3 version apply, with FsmVector2 input and output.
                Value.Value = scc.GetSkillDataVector2(Key.Value, ErrorValue.Value);
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class GetSkillDataInt : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString Key;

        [Tooltip("")]
        public FsmInt ErrorValue;

        [Tooltip("")]
        [ActionSection("返回值")]
        [RequiredField]
        public FsmInt Value;

        public override void OnEnter()
        {
            if (Key.IsNone)
            {
                Finish();
                return;
            }
            if (Key.Value == null)
            {
                Finish();
                return;
            }
            if (Key.Value == string.Empty)
            {
                Finish();
                return;
            }

            if (Value.IsNone)
            {
                Finish();
                return;
            }

            SkillControllerContext scc = GetSkillControllerContext();
            if (scc != null)
            {
                // The same rules apply to the int variant; with no context, Value is left
                // unchanged.
                Value.Value = scc.GetSkillDataInt(Key.Value, ErrorValue.Value);
            }
            Finish();
        }
    }
}
