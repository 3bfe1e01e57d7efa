/*
 * PlayMaker FSM actions for an action RPG that toggle afterimage and weapon-trail effect
 * components, read and set character state through the cCharacterManager singleton, drive the main
 * camera, time scale and screen cover, and flip global flags. Most actions do their work in
 * OnEnter and call Finish straight away, so they run once per state entry. StoryTileGhostEnable
 * with a positive delay, SetVisbleEffectTileGhostEnable, GetCharacterPosition with everyFrame, and
 * ManualMoveForward keep running and act in OnUpdate instead. Character actions convert a string
 * ID to a ulong ID before looking the character up. Most actions treat a variable set to None, a
 * null object or an empty ID as a signal to finish without changing anything.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Makes sure the target has a HayTitleGhostSingle component, enables it and calls EnterFade
    /// with nScanle and fTime. This happens either on entry or after DeleyTime seconds have been
    /// counted in OnUpdate.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("设置单个残影启用")]
    public class StoryTileGhostEnable : FsmStateAction
    {
        [RequiredField]
        [Tooltip("是否启用")]
        public FsmBool bIsVisble;

        [RequiredField]
        [Tooltip("节点对象")]
        public FsmGameObject objEffectTarget;

        [RequiredField]
        [Tooltip("缩放值")]
        public FsmInt nScanle;
        
        [RequiredField]
        [Tooltip("持续时间")]
        public FsmFloat fTime;

        public FsmFloat DeleyTime;

        /// <summary>
        /// Seconds counted since the last OnEnter. It is reset on every entry, so re-entering the
        /// state restarts the delay from zero.
        /// </summary>
        private float delayTimer;

        public override void OnEnter()
	    {
            if (!RenderQualityManager.IsHighLevel()) { Finish(); }
            if (null == objEffectTarget.Value)
            {
                Finish();
                return;
            }

            delayTimer = 0;
            // A delay of zero or less starts the fade on entry, and SingleEnterFade finishes the
            // action, so OnUpdate never runs. A positive delay leaves the action running so that
            // OnUpdate can count the time.
            if (DeleyTime.Value <= 0)
            {
                SingleEnterFade();
            }
	    }

        void SingleEnterFade()
        {
            // Reuses the existing component and adds one only when none is found, so repeated runs
            // on one object don't stack several copies.
            HayTitleGhostSingle tilegost = objEffectTarget.Value.transform.GetComponent<HayTitleGhostSingle>();
            if (null == tilegost)
            {
                tilegost = objEffectTarget.Value.AddComponent<HayTitleGhostSingle>();
            }
            // Re-enables the component in case earlier code disabled it, then starts the fade on
            // it.
            tilegost.enabled = true;
            tilegost.EnterFade(nScanle.Value, fTime.Value);

            // Both the immediate path and the delayed path end here, so the fade starts once and
            // OnUpdate stops being called.
            Finish();
        }

        public override void OnUpdate() 
        {
             base.OnUpdate();

             // Counts the elapsed time on a private timer, so the bound DeleyTime variable keeps
             // its value. For example, 0.5 at about 60 frames per second fires after
             // roughly 30 frames.
             if (delayTimer < DeleyTime.Value)
             {
                 delayTimer += Time.deltaTime;
             }
             else
             {
                 SingleEnterFade();
             }
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Makes sure the target has a ManualTileGhost component and passes fPeriod and cColor to its
    /// ManualRenderOneTile. If the designer leaves the fields unchanged, the values are 1.0 and
    /// white.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("手动渲染一个残影")]
    public class ManualRenderOneTileGhost : FsmStateAction
    {
        [Tooltip("节点对象")]
        [RequiredField]
        public FsmGameObject objEffectTarget;

        [Tooltip("存留时间")]
        [RequiredField]
        public FsmFloat fPeriod = 1.0f;

        [Tooltip("残影颜色")]
        [RequiredField]
        public FsmColor cColor = Color.white;

        public override void OnEnter()
        {
            if (null == objEffectTarget.Value)
            {
                Finish();
                return;
            }

            GameObject obj = objEffectTarget.Value;
            ManualTileGhost tilegost = obj.GetComponent<ManualTileGhost>();
            // Unity's bool conversion on a component is false for a missing component and also for
            // a destroyed one. Either case leads to a new component being added.
            if (!tilegost)
            {
                // AddComponent(Type) returns a plain Component, so the as cast gives the typed
                // reference needed for the calls below.
                tilegost = obj.AddComponent(typeof(ManualTileGhost)) as ManualTileGhost;
            }
            tilegost.enabled = true;
            tilegost.ManualRenderOneTile(fPeriod.Value, cColor.Value);
            Finish();
        }
    }
}


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Waits delayStartTime seconds, then acts on a TileGhost component already on the target. When
    /// bIsVisble is true it enables the component and calls QuitFade. When false it calls
    /// EnterFade. No component is added if none exists.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("设置残影启用")]
    public class SetVisbleEffectTileGhostEnable : FsmStateAction
    {
        [Tooltip("是否启用")]
        [RequiredField]
        public FsmBool bIsVisble;

        [Tooltip("节点对象")]
        [RequiredField]
        public FsmGameObject objEffectTarget;

        [Tooltip("延迟执行时间!")]
        [RequiredField]
        public FsmFloat delayStartTime = 0;

        /// <summary>
        /// Seconds counted since entry. OnUpdate compares it against delayStartTime.
        /// </summary>
        private float timer;

        public override void OnEnter()
        {
            // Entry only resets the timer, and all the work happens in OnUpdate. Even a zero delay
            // therefore acts on the first update call, not at entry.
            timer = 0;
        }

        public override void OnUpdate()
        {
            // Example: with a delay of 1.0 and frames of 0.25 s, the timer reads 0.25, 0.5 and
            // 0.75 and returns each time. On the fourth update it reaches 1.0, no longer passes
            // the check below, and the action goes on.
            timer += Time.deltaTime;

            //没到时间
            if (timer < delayStartTime.Value) { return; }


            // The target is read only after the delay has passed, so a change to the variable
            // during the wait is taken into account.
            if (null == objEffectTarget.Value)
            {
                Finish();
                return;
            }

            // Only the true branch sets enabled. The false branch calls EnterFade and leaves the
            // component's enabled state as it was.
            if (bIsVisble.Value)
            {
                TileGhost tilegost = objEffectTarget.Value.transform.GetComponent<TileGhost>();
                if (null != tilegost)
                {
                    tilegost.enabled = true;
                    tilegost.QuitFade();
                }

            }
            else
            {
                TileGhost tilegost = objEffectTarget.Value.transform.GetComponent<TileGhost>();
                if (null != tilegost)
                {
                    tilegost.EnterFade();
                }
            }

            // The action finishes whether or not a TileGhost was found, so this code runs at most
            // once per entry.
            Finish();
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Copies cColor into TileColor of the target's TileGhost, if it has one, and finishes. A
    /// missing component is left missing.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("设置残影颜色")]
    public class SetVisbleEffectTileGhostColor : FsmStateAction
    {
        [RequiredField]
        [Tooltip("设置颜色")]
        public FsmColor cColor;

        [RequiredField]
        [Tooltip("节点对象")]
        public FsmGameObject objEffectTarget;

        public override void OnEnter()
        {
            if (null == objEffectTarget.Value)
            {
                Finish();
                return;
            }

            TileGhost tilegost = objEffectTarget.Value.transform.GetComponent<TileGhost>();
            if (null != tilegost)
            {
                tilegost.TileColor = cColor.Value;
            }


            Finish();
        }
    }
}


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Finds the child named by strEffectTrail under objEffectTrail. Then either activates it and
    /// shows its XWeaponTrail with width fWidth, or disables that trail and hides its mesh.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("设置武器拖尾")]
    public class SetVisbleEffectAttackTrail : FsmStateAction
    {
        [RequiredField]
        [Tooltip("是否显示")]
        public FsmBool bIsVisble;

        [RequiredField]
        [Tooltip("拖尾宽度")]
        public FsmFloat fWidth;

        [Tooltip("节点对象")]
        [RequiredField]
        public FsmGameObject objEffectTrail;

        [Tooltip("节点对象")]
        [RequiredField]
        public FsmString strEffectTrail;

        public override void OnEnter()
        {
            if (null == objEffectTrail.Value)
            {
                Finish();
                return;
            }

            if (bIsVisble.Value)
            {
                // Transform.Find takes a name or a slash-separated path relative to this transform
                // and returns null when nothing matches. A wrong name therefore changes nothing.
                Transform target_trail = objEffectTrail.Value.transform.Find(strEffectTrail.Value);
                if (null != target_trail)
                {
                    // activeInHierarchy is also false when a parent is inactive. SetActive(true)
                    // only sets this object's own flag, so the trail stays hidden under an
                    // inactive parent.
                    if (!target_trail.gameObject.activeInHierarchy)
                    {
                        target_trail.gameObject.SetActive(true);
                    }

                    Xft.XWeaponTrail Trail = target_trail.gameObject.GetComponent<Xft.XWeaponTrail>();
                    if (null != Trail)
                    {
                        Trail.enabled = true;
                        Trail.showMesh();
                        // The width is written in both branches, so a hide also updates the stored
                        // width that a later show will reuse.
                        Trail.TrailWidth = fWidth.Value;
                    }
                }
            }
            else
            {
                // Hiding leaves the child GameObject active. It only disables the trail component
                // and hides its mesh.
                Transform target_trail = objEffectTrail.Value.transform.Find(strEffectTrail.Value);
                if (null != target_trail)
                {
                    Xft.XWeaponTrail Trail = target_trail.gameObject.GetComponent<Xft.XWeaponTrail>();
                    if (null != Trail)
                    {
                        Trail.enabled = false;
                        Trail.hideMesh();
                        Trail.TrailWidth = fWidth.Value;
                    }
                }
            }
            Finish();
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Converts a world X/Z position, given as a Vector2, into a ground height using
    /// NavigationCommon.GetGroundHeight and stores it in GroundHeight.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("地表面高度")]
    public class GetGroundHeight : FsmStateAction
    {
        [RequiredField]
        [Tooltip("世界坐标（X/Z平面）")]
        public FsmVector2 Position;

        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("返回值给GameObject.")]
        public FsmFloat GroundHeight;

        public override void OnEnter()
		{
			// If either variable is None, the action finishes without writing, and GroundHeight
			// keeps whatever value it held before.
			if (Position.IsNone)
			{
				Finish();
				return;
			}
			
			if (GroundHeight.IsNone)
			{
				Finish();
				return;
			}
			
			GroundHeight.Value = NavigationCommon.GetGroundHeight(Position.Value);
			
			Finish();
		}
    }
}

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Writes a character's root position into Position, or DefaultPosition when the character is
    /// missing or not an available target. With everyFrame set, it keeps following the character
    /// until the state exits.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("指定角色坐标")]
    public class GetCharacterPosition : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString CharacterID;

        [Tooltip("")]
        public FsmVector3 DefaultPosition;

        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Position;

        /// <summary>
        /// When true and a character is found on entry, the action stays running and OnUpdate
        /// copies the root position each frame.
        /// </summary>
        public bool everyFrame;

        /// <summary>
        /// ID of the character found on entry, kept so OnUpdate can check each frame that the
        /// character is still valid. ErrorUniqueCharacterID marks that no character is held.
        /// </summary>
        private UInt64 _characterID = cCharacterManager.ErrorUniqueCharacterID;
        private iCharacterControllerBaseInterface _characterInstance = null;

        public override void OnEnter()
        {
            // Clears the cache on every entry so a character from an earlier run is never reused.
            _characterID = cCharacterManager.ErrorUniqueCharacterID;
            _characterInstance = null;

            if (CharacterID.IsNone)
            {
                Finish();
                return;
            }

            // A None, null or empty ID finishes without writing Position, and Position keeps its
            // old value.
            if (CharacterID.Value == null)
            {
                Finish();
                return;
            }

            if (CharacterID.Value == string.Empty)
            {
                Finish();
                return;
            }

            if (Position.IsNone)
            {
                Finish();
                return;
            }

            // The string ID is first mapped to the manager's ulong ID, then searched for across
            // all character groups.
            iCharacterControllerBaseInterface instance = cCharacterManager.Instance.GetCharacterInAllGroup(cCharacterManager.Instance.GetCharacterUlongIDFromStringID(CharacterID.Value));
            if (instance != null)
            {
                _characterID = instance.ID;
                _characterInstance = instance;

                // A character that is not an available target reports DefaultPosition instead of
                // its real root position.
                if (instance.AvailableTarget)
                {
                    Position.Value = _characterInstance.RootPosition;
                }
                else
                {
                    Position.Value = DefaultPosition.Value;
                }
            }
            else
            {
                // When no character is found, the default is written and the action finishes, so
                // OnUpdate doesn't run even with everyFrame set.
                Position.Value = DefaultPosition.Value;
                Finish();
            }

            if (!everyFrame)
            {
                Finish();
            }
        }

        public override void OnUpdate()
        {
            // Once the cached ID stops being valid, the cache is cleared. From then on the null
            // check on the instance keeps Position at the last value written.
            if (cCharacterManager.ValidCharacter(_characterID))
            {
                // Unlike OnEnter, an unavailable character doesn't switch Position to
                // DefaultPosition here. Position just stops updating until the character is
                // available again.
                if (_characterInstance != null && _characterInstance.AvailableTarget)
                {
                    Position.Value = _characterInstance.RootPosition;
                }
            }
            else
            {
                _characterID = cCharacterManager.ErrorUniqueCharacterID;
                _characterInstance = null;
            }
        }

        /// <summary>
        /// Drops the cached character on exit so the reference doesn't outlive the state.
        /// </summary>
        public override void OnExit()
        {
            _characterID = cCharacterManager.ErrorUniqueCharacterID;
            _characterInstance = null;
        }
    }
}

/// <summary>
/// 设置整组怪物的是否被攻击
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Sets AvailableTarget to bIsAviableTarget on every character in the trigger group with ID
    /// TriggerGroupID.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SetGroupCharacterAviable : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt TriggerGroupID;

        [RequiredField]
        [Tooltip("")]
        public FsmBool bIsAviableTarget;

        private UInt64 _characterID = cCharacterManager.ErrorUniqueCharacterID;
        private iCharacterControllerBaseInterface _characterInstance = null;

        public override void OnEnter()
        {
            // A null or empty group changes nothing, and the action still finishes.
            List<iCharacterControllerBaseInterface> group = cCharacterManager.GetTriggerGroup(TriggerGroupID.Value);
            if ((group != null) && (group.Count > 0))
            {
                for (int i = 0; i < group.Count; ++i)
                {
                    iCharacterControllerBaseInterface instance = group[i];
                    _characterID = instance.ID;
                    _characterInstance = instance;

                    instance.AvailableTarget = bIsAviableTarget.Value;
                }
            }
            Finish();
        }
    }
}


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Sets ShowInvisibleEffect to bIsShowEffect on every character in the trigger group with ID
    /// TriggerGroupID.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class SetGroupCharacterAviableShowEffect : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt TriggerGroupID;

        [RequiredField]
        [Tooltip("")]
        public FsmBool bIsShowEffect;

        private UInt64 _characterID = cCharacterManager.ErrorUniqueCharacterID;
        private iCharacterControllerBaseInterface _characterInstance = null;

        public override void OnEnter()
        {
            List<iCharacterControllerBaseInterface> group = cCharacterManager.GetTriggerGroup(TriggerGroupID.Value);
            if ((group != null) && (group.Count > 0))
            {
                for (int i = 0; i < group.Count; ++i)
                {
                    iCharacterControllerBaseInterface instance = group[i];
                    _characterID = instance.ID;
                    _characterInstance = instance;

                    instance.ShowInvisibleEffect = bIsShowEffect.Value;
                    // AvailableTarget is an interface property, so this assignment calls its
                    // setter again with the current value.
                    instance.AvailableTarget = instance.AvailableTarget;
                }
            }
            Finish();
        }
    }
}


/// <summary>
/// 设置角色是否被攻击
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Looks up one character by string ID and sets its AvailableTarget. An unknown ID, or a None,
    /// null or empty input, finishes without any change.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("指定角色是否无效")]
    public class SetCharacterAviable : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString CharacterID;

        [RequiredField]
        [Tooltip("")]
        public FsmBool bIsAviableTarget;

        private UInt64 _characterID = cCharacterManager.ErrorUniqueCharacterID;
        private iCharacterControllerBaseInterface _characterInstance = null;

        public override void OnEnter()
        {
            _characterID = cCharacterManager.ErrorUniqueCharacterID;
            _characterInstance = null;

            if (CharacterID.IsNone)
            {
                Finish();
                return;
            }

            if (CharacterID.Value == null)
            {
                Finish();
                return;
            }

            if (CharacterID.Value == string.Empty)
            {
                Finish();
                return;
            }

            if (bIsAviableTarget.IsNone)
            {
                Finish();
                return;
            }

            iCharacterControllerBaseInterface instance = cCharacterManager.Instance.GetCharacterInAllGroup(cCharacterManager.Instance.GetCharacterUlongIDFromStringID(CharacterID.Value));
            if (instance != null)
            {
                _characterID = instance.ID;
                _characterInstance = instance;

                instance.AvailableTarget = bIsAviableTarget.Value;
            }
            Finish();

        }
    }
}

/// <summary>
// 得到主控当前的坐标
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Writes cCharacterManager's Player root position into Position, or Vector3.zero when Player
    /// is null. GetHero1Position reads Manual instead of Player.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("指定角色坐标")]
    public class GetPlayerPosition : FsmStateAction
    {
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 Position;

        public override void OnEnter()
        {
            if (Position.IsNone)
            {
                Finish();
                return;
            }

            if (cCharacterManager.Instance.Player != null)
            {
                Position.Value = cCharacterManager.Instance.Player.RootPosition;
            }
            else
            {
                Position.Value = Vector3.zero;
            }

            Finish();
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Sets AvailableTarget on cCharacterManager's Manual character. Nothing changes when Manual is
    /// null.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("主控不可攻击")]
    public class SetHero1Available : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmBool bIsAvailable;

        public override void OnEnter()
        {
            if (cCharacterManager.Instance.Manual != null)
            {
                cCharacterManager.Instance.Manual.AvailableTarget = bIsAvailable.Value;
            }

            Finish();
        }
    }
}





//对于被控制的人可用
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Before setting AvailableTarget on the Manual character, this wakes it: a paused one is
    /// unpaused, and its object is reactivated.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("主控不可攻击")]
    public class SetManualAvailable : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmBool bIsAvailable;

        public override void OnEnter()
        {
            if (cCharacterManager.Instance.Manual != null)
            {

                iCharacterControllerBaseInterface actor = cCharacterManager.Instance.Manual;

                // Only a paused character is unpaused. The pause is cleared first, then its AI is
                // resumed and MainControllerState is set to true.
                if (actor.IsPause())
                {
                    actor.SetPause(false);
                    actor.ResumeAI();
                    actor.MainControllerState = true;
                }

                {
                    // This block runs whether or not the character was paused. It activates
                    // MainControllerObject and, when an animation agent exists, ends the paused
                    // animation.
                    actor.MainControllerObject.SetActive(true);
                    if (null != actor.AnimationModuleAgent)
                    {
                        actor.AnimationModuleAgent.EndPauseAni();
                    }
                }

                cCharacterManager.Instance.Manual.AvailableTarget = bIsAvailable.Value;
            }

            Finish();
        }
    }
}



namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Writes the Manual character's root position into Position, or Vector3.zero when there is no
    /// Manual character.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("获取主控的坐标")]
    public class GetHero1Position : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmVector3 Position;

        public override void OnEnter()
        {
            if (Position.IsNone)
            {
                Finish();
                return;
            }

            //Find hero1
            if (cCharacterManager.Instance.Manual != null)
            {
                Position.Value = cCharacterManager.Instance.Manual.RootPosition;
            }
            else
            {
                Position.Value = Vector3.zero;
            }

            Finish();
        }
    }
}

/// <summary>
//取角色正前方向的Euler偏转（只取Y）
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Reads the world Y Euler angle of CharacterRoot into ForwardEulerAngle. Unity reports
    /// eulerAngles in the range 0 to 360, so a yaw set as -90 comes back as 270.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetCharacterForwardEulerByY : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject CharacterRoot;

        [RequiredField]
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmFloat ForwardEulerAngle;


        public override void OnEnter()
        {
            if (CharacterRoot.IsNone)
            {
                Finish();
                return;
            }

            if (CharacterRoot.Value == null)
            {
                Finish();
                return;
            }

            if (ForwardEulerAngle.IsNone)
            {
                Finish();
                return;
            }

            ForwardEulerAngle.Value = CharacterRoot.Value.transform.eulerAngles.y;
            Finish();
        }
    }
}

/// <summary>
/// 显示战斗文字
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Passes Idx and TimeLengh to the battle window's ShowBossTips, except in a city scene.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("战斗提示文本，参数为模式：1、2、3")]
    public class DisPlayText : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt Idx;

        public FsmFloat TimeLengh;

        public override void OnEnter()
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

            // The tip is skipped only when a scene exists and its type is the city type. With a
            // null scene, the tip is still shown.
            if (GameWorld.Instance.Scene != null && GameWorld.Instance.Scene.GetSenceType() == (int)SEN_TYPE.SEN_TYPE_CITY)
            {
                Finish();
                return;
            }

            AllWndInstance.Instance.BattleWndInstance.ShowBossTips(Idx.Value, TimeLengh.Value);
            Finish();
        }
    }
}

/// <summary>
/// 创建角色
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Asks ArpgAUX to create a character from template CharacterTemplateID at Position. When
    /// Position is None, the character is created at Vector3.zero.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("创建 character")]
    public class CreateCharacter : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Character模板号")]
        public FsmInt CharacterTemplateID;

        [RequiredField]
        [Tooltip("出生位置（世界坐标）")]
        public FsmVector3 Position;


        public override void OnEnter()
        {
            if (CharacterTemplateID.IsNone)
            {
                Finish();
                return;
            }

            Vector3 position = Vector3.zero;
            if (!Position.IsNone)
                position = Position.Value;

            ArpgAUX.CreateCharacter(CharacterTemplateID.Value, position);
            Finish();
        }
    }
}

/// <summary>
/// 抖动camera
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Shakes the main camera with mode ShakeMode and count ShakeCount.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("抖动camera，参数为模式：1、2、3")]
    public class ShakeCamera : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt ShakeMode;

        [Tooltip("")]
        public FsmInt ShakeCount;

        public override void OnEnter()
        {
            if (ShakeMode.IsNone)
            {
                Finish();
                return;
            }
            // Only modes 1 to 6 inclusive reach the camera. For example, 0 or 7 finishes without
            // shaking. ShakeCount isn't checked and is passed on as it is.
            if (ShakeMode.Value < 1 || ShakeMode.Value > 6)
            {
                Finish();
                return;
            }

            cMainCameraManager.Instance.ShakeCamera(ShakeMode.Value, ShakeCount.Value);

            Finish();
        }
    }
}

/// <summary>
/// 重置Camera
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("重置Camera")]
    public class ResetCamera : FsmStateAction
    {
        public override void OnEnter()
        {
            cMainCameraManager.Instance.ResetCamera();
            Finish();
        }
    }
}

/// <summary>
/// 当前帧关闭Camera平滑
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("当前帧关闭Camera平滑")]
    public class DisableCameraSmoothMove : FsmStateAction
    {
        public override void OnEnter()
        {
            // Only clears this static flag. Nothing in these actions sets it back to true.
            CameraProxyController.EnableSmoothCameraMoveFlag = false;
            Finish();
        }
    }
}

/// <summary>
/// 关闭跟随主控Camera
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("关闭跟随主控Camera")]
    public class DisableCameraSmoothFlowMove : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmBool bIsFlow;
        public override void OnEnter()
        {
            // Passes bIsFlow to the static SetFlowCharacter, so the same action can turn camera
            // following on or off.
            cMainCameraManager.SetFlowCharacter(bIsFlow.Value);
            Finish();
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class StartMainCameraManualMode : FsmStateAction
    {
        public override void OnEnter()
        {
            // StopMainCameraManualMode calls the matching StopFloatMovedMode.
            cMainCameraManager.Instance.StartFloatMovedMode();
            Finish();
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class StopMainCameraManualMode : FsmStateAction
    {
        public override void OnEnter()
        {
            cMainCameraManager.Instance.StopFloatMovedMode();
            Finish();
        }
    }
}


namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class PlayRadialBlurEffect : FsmStateAction
    {
        public override void OnEnter()
        {
            // All four arguments are fixed here, so every FSM using this action plays the same
            // radial blur. Changing them changes it everywhere.
            cMainCameraManager.Instance.PlayRadialBlurEffect(3.0f, 1f, 0, 0.8f);
            Finish();
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class PlayTimeScaleEffect : FsmStateAction
    {
        /// <summary>
        /// Passes Lenght and ScaleFactor to TimeEffectManager. If either is None, the action
        /// finishes without any time effect.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmFloat Lenght;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat ScaleFactor;

        public override void OnEnter()
        {
            if (Lenght.IsNone)
            {
                Finish();
                return;
            }
            if (ScaleFactor.IsNone)
            {
                Finish();
                return;
            }

            //TimeScale
            TimeEffectManager.Instance.PlayTimeEffect(Lenght.Value, ScaleFactor.Value);

            Finish();
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class PlayTimeScaleEffectWithRecover : FsmStateAction
    {
        /// <summary>
        /// Works like PlayTimeScaleEffect but also passes RecoverLenght to the three-argument
        /// PlayTimeEffect. Any of the three being None cancels the call.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmFloat Lenght;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat ScaleFactor;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat RecoverLenght;


        public override void OnEnter()
        {
            if (Lenght.IsNone)
            {
                Finish();
                return;
            }
            if (ScaleFactor.IsNone)
            {
                Finish();
                return;
            }
            if (RecoverLenght.IsNone)
            {
                Finish();
                return;
            }
            //TimeScale
            TimeEffectManager.Instance.PlayTimeEffect(Lenght.Value, ScaleFactor.Value, RecoverLenght.Value);
            Finish();
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Moves MoveObject along its own forward axis by MoveSpeed units per second, every frame the
    /// state is active.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("自动向前移动")]
    public class ManualMoveForward : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject MoveObject;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat MoveSpeed;

        /// <summary>
        /// On success, entry doesn't call Finish, so the action keeps running and moving the object
        /// until the state exits.
        /// </summary>
        public override void OnEnter()
        {
            if (MoveObject.IsNone)
            {
                Finish();
                return;
            }

            if (MoveObject.Value == null)
            {
                Finish();
                return;
            }

            if (MoveSpeed.IsNone)
            {
                Finish();
                return;
            }
        }

        public override void OnUpdate()
        {
            // The checks are repeated each frame because the variables can change or the object
            // can be destroyed while the action runs. Any failing check simply skips that frame.
            if (MoveObject.IsNone)
            {
                return;
            }

            if (MoveObject.Value == null)
            {
                return;
            }

            if (MoveSpeed.IsNone)
            {
                return;
            }

            // Example: with a MoveSpeed of 2 and a smoothDeltaTime of 0.02, the object moves 0.04
            // units forward this frame. A negative speed moves it backward.
            MoveObject.Value.transform.position += MoveObject.Value.transform.forward * MoveSpeed.Value * Time.smoothDeltaTime;
        }
    }
}


// 取得角色的当前的hp
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Stores the HP that ArpgAUX reports for the character with string ID CharacterID into HP.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetCharacterHP : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString CharacterID;

        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmInt HP;

        public override void OnEnter()
        {
            if (CharacterID.IsNone)
            {
                Finish();
                return;
            }

            if (CharacterID.Value == null)
            {
                Finish();
                return;
            }

            if (CharacterID.Value == string.Empty)
            {
                Finish();
                return;
            }

            // A None ID or HP variable, or a null or empty ID, finishes without writing, and HP
            // keeps its old value.
            if (HP.IsNone)
            {
                Finish();
                return;
            }

            HP.Value = ArpgAUX.GetCharacterHP(CharacterID.Value);
            Finish();

            return;
        }
    }
}

/// <summary>
/// 获取角色是否被玩家致死
/// 
/// </summary>
namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Stores the bool that ArpgAUX.IsLastHit returns for CharacterID into Is, with the same input
    /// checks as GetCharacterHP.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class IsLastHit : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString CharacterID;

        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmBool Is;

        public override void OnEnter()
        {
            if (CharacterID.IsNone)
            {
                Finish();
                return;
            }

            if (CharacterID.Value == null)
            {
                Finish();
                return;
            }

            if (CharacterID.Value == string.Empty)
            {
                Finish();
                return;
            }

            if (Is.IsNone)
            {
                Finish();
                return;
            }

            Is.Value = ArpgAUX.IsLastHit(CharacterID.Value);
            Finish();
        }
    }
}


namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DisplayMovieText : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Name;

        [RequiredField]
        [Tooltip("")]
        public FsmString Text;

        public override void OnEnter()
        {

            Finish();
        }
    }
}


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Activates the resident cover window, then starts its StartFlowIn over time seconds.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ScreenFadeIn : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat time;

		public override void OnEnter()
		{
	  		// The cover window is activated before StartFlowIn is called. ScreenFadeOut skips this
	  		// step and calls CoverInstance directly.
	  		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COVER);
	        AllWndInstance.Instance.CoverInstance.StartFlowIn(time.Value);
	        Finish();
		}
    }
}


namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ScreenFadeOut : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat time;

        public override void OnEnter()
        {

            AllWndInstance.Instance.CoverInstance.StartFlowOut(time.Value);
            Finish();
        }
    }
}


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Sets the static ForceAutoPlay flag. It stays set after the state exits until
    /// DisableForceAutoPlay, or other code, clears it.
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class EnableForceAutoPlay : FsmStateAction
    {
        public override void OnEnter()
        {
            ManualAutoPlayModuleManager.ForceAutoPlay = true;
            Finish();
        }
    }
}

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DisableForceAutoPlay : FsmStateAction
    {
        /// <summary>
        /// Clears the static ForceAutoPlay flag that EnableForceAutoPlay sets.
        /// </summary>
        public override void OnEnter()
        {
            ManualAutoPlayModuleManager.ForceAutoPlay = false;
            Finish();
        }
    }
}
