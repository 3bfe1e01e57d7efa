/*
 * Provides PlayMaker state actions that a level's main state machine uses to run tower trial
 * battles and ordinary battle presentation. The tower actions share the FSM integer
 * "CurrentGroupId" through LevelMainLogicModule. LevelLastEnemyIndex resets it to 0,
 * TowerSetCurrentGroupId turns 0 into a base wave id or steps it forward, and TowerBornMonster and
 * TowerMonsterTalk read it to spawn and talk for that wave. The remaining actions mostly make one
 * call into a UI, navigation or scene manager and finish at once. Some actions end by sending a
 * level event instead of calling Finish, so the state machine's transitions pick what runs next.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("跳到指定波数战斗")]
	[ActionCategory("@ARPG_LevelLogic")]
	public class LevelLastEnemyIndex : FsmStateAction
	{
		/// <summary>
		/// Parameterless constructor so PlayMaker can create the action when a state uses it.
		/// </summary>
		public  LevelLastEnemyIndex(){}
		/// <summary>
		/// Prepares a tower battle: records the last enemy index and resets the wave counter to 0,
		/// which TowerSetCurrentGroupId later reads as "no wave started yet".
		/// </summary>
		public override void OnEnter()
		{
            // This index keys the CraftSpace row below and is also stored for later states as
            // "Group_Last_index".
            int groupId = Assets.Script.Game.BattleFormationManager.Instance.LastEnemyIndex();

            LevelMainLogicModule.SetLevelFsmParameter("Group_Last_index", groupId);

            LevelMainLogicModule.SetLevelFsmParameter("CurrentGroupId", 0);
            
            // The same index selects the CraftSpace row passed to InitTowerBattleHoldDown.
            CraftSpace item = ViSealedDB<CraftSpace>.Data(groupId);
            Assets.Script.Game.BattleFormationManager.Instance.InitTowerBattleHoldDown(item);

            Finish();
		}
	}



    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("试炼刷怪")]
    public class TowerSetCurrentGroupId : FsmStateAction
    {
        public TowerSetCurrentGroupId() { }
        /// <summary>
        /// Picks the next wave id, or ends the trial, and leaves the choice to the state machine.
        /// Finish is called only when a wave id is stored. Otherwise the settle event is sent,
        /// which moves the FSM on.
        /// </summary>
        public override void OnEnter()
        {
            int hasAlive = Assets.Script.Game.BattleFormationManager.Instance.HasAliveServant(); ;
            // A count of zero means no servants are alive, so the battle goes straight to
            // settlement.
            if (hasAlive > 0)
            {
                int currGroupId = 0;
                int groupId = Assets.Script.Game.BattleFormationManager.Instance.LastEnemyIndex();
                FsmInt t_curGroupId = LevelMainLogicModule.MainController.FsmVariables.FindFsmInt("CurrentGroupId");
                // 0 is the value LevelLastEnemyIndex writes, so this branch runs once, on the
                // first wave of the battle.
                if (t_curGroupId.Value == 0)
                {

                    // Composes a full group id from the map and enemy index. For example, MapID 3
                    // and index 5 give 3*10000 + 5*10 = 30050, and later calls step it to 30051,
                    // 30052 and so on.
                    currGroupId = cGameChiefDispatcher.MapID * 10000 + groupId * 10;
                    LevelMainLogicModule.SetLevelFsmParameter("CurrentGroupId", currGroupId);
                    Finish();
                }
                else
                {
                    // Later waves take the next consecutive id, and the trigger table decides
                    // whether that wave exists.
                    currGroupId = t_curGroupId.Value + 1;
                    List<TriggerObjectStruct> towerList = LevelMainLogicModule.GetTriggerObjectListByFullGroupID(currGroupId);
                    // A null or empty list means the previous wave was the last one, so the trial
                    // goes to settlement instead of storing an id with nothing to spawn.
                    if (towerList == null || towerList.Count == 0)
                    {
                        LevelMainLogicModule.SendLevelFsmEvent("LevelEvent_TowerBattleEnterSettle");
                    }
                    else
                    {
                        LevelMainLogicModule.SetLevelFsmParameter("CurrentGroupId", currGroupId);
                        Finish();
                    }
                }
            }
            else
            {
                LevelMainLogicModule.SendLevelFsmEvent("LevelEvent_TowerBattleEnterSettle");
            }
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("试炼刷怪")]
    public class TowerBornMonster : FsmStateAction
    {
        public TowerBornMonster() { }
        /// <summary>
        /// Spawns the trigger characters of the wave stored in "CurrentGroupId". The action stays
        /// active until the spawn is reported complete.
        /// </summary>
        public override void OnEnter()
        {
            FsmInt t_curGroupId = LevelMainLogicModule.MainController.FsmVariables.FindFsmInt("CurrentGroupId");
            GameWorld.Instance.Scene.TriggerAction_BornTriggerCharacter(t_curGroupId.Value);
        }
        /// <summary>
        /// Polled every frame until the local player controller reports NPC creation done, so the
        /// next state only starts once the monsters exist.
        /// </summary>
        public override void OnUpdate()
        {
            bool createOk = LocalPlayerControler.Instance.IsCreateNpcOk();
            if (createOk)
            {
                Finish();
            }
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("试炼内存清理")]
    public class TowerBattleOverRelease : FsmStateAction
    {
        public TowerBattleOverRelease() { }
        /// <summary>
        /// Clears enemy entities first, then empties both object pools, so enemies are released
        /// before their pools are cleared.
        /// </summary>
        public override void OnEnter()
        {
            GameEntityManager.ClearEnemyEntity();
            PoolManager.Instance.ClearAllPool();
            GameObjectPoolManager.Instance.ClearAllPool();
            Finish();
        }
    }

    [Tooltip("试炼角色状态清理")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class TowerBattleClearCharacterState : FsmStateAction
    {
        public TowerBattleClearCharacterState() { }
        public override void OnEnter()
        {
            // Walks every entity, skipping null slots. For each one it removes buffs of the
            // level-over clear type and turns target checking and targetability back on for
            // entities that have a character controller.
            for (int i = 0; i < GameEntityManager.EntitieList.Count; ++i)
            {
                GameBattleEntity pEntity = GameEntityManager.EntitieList[i];
                if (pEntity != null)
                {
                    pEntity.ClearBuff((int)EBuffClearType.EBuffClearType_LevelOver);//清除副本内buff和debuff
					iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(pEntity.ID);
					if (pCharacter != null){
						pCharacter.SetCheckAttackTarget(true);
						pCharacter.AvailableTarget = true;
					}
                }
            }
			Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("试炼刷怪")]
    public class PreLoadTowerMonster : FsmStateAction
    {
        public PreLoadTowerMonster() { }
        public override void OnEnter()
        {
            // Builds the preload list for the tower's characters, with false as its argument, and
            // hands it to the main object to start loading.
            List<CharacterPreLoadingUnit> charList = ChallengePreLoadingModule.CalcTowerPreLoadCharacterList(false);
            Main.instance.StartTowerPreLoad(charList);
            Finish();
        }
    }

    /// <summary>
    /// 试炼怪物对话
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("试炼怪物对话")]
    public class TowerMonsterTalk : FsmStateAction
    {
        public TowerMonsterTalk() { }
        public override void OnEnter()
        {
            // Reads the current wave id set by TowerSetCurrentGroupId and gets that wave's trigger
            // objects.
            FsmInt t_curGroupId = LevelMainLogicModule.MainController.FsmVariables.FindFsmInt("CurrentGroupId");
            List<TriggerObjectStruct> towerList = LevelMainLogicModule.GetTriggerObjectListByFullGroupID(t_curGroupId.Value);
            // For each trigger object, scans the whole talk table and plays the first talk whose
            // TriggerID matches. The break stops the scan, so at most one talk plays per trigger
            // object. The cost is triggers times talk rows.
            for (int i = 0;i < towerList.Count;i++)
            {
                TriggerObjectStruct triggerData = towerList[i];
                for(int j = 0;j < ViSealedDB<TalkBasicStruct>.Datas.Count;j++)
                {
                    TalkBasicStruct talkBasic = ViSealedDB<TalkBasicStruct>.Datas[j];
                    if(talkBasic.TriggerID == triggerData.ID)
                    {
                        TalkDialogMgr.instance.PlayDialogTalk(talkBasic.ID);
                        break;
                    }
                }
            }


            Finish();
        }
    }

    [Tooltip("显示试炼npc")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class LevelShowTowerNpc : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt TriggerObjectID;
        public LevelShowTowerNpc() { }
        public override void OnEnter()
        {
            // The FSM int is cast to ulong because ShowNpc takes an unsigned id.
            cCharacterManager.Instance.ShowNpc((ulong)TriggerObjectID.Value);
            Finish();
        }

    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("切换试炼战斗UI")]
    public class SwitchTowerBattleWnd : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt WndMode;

        [RequiredField]
        [Tooltip("")]
        public FsmBool PlayTweenEffect;

        public SwitchTowerBattleWnd() { }
        /// <summary>
        /// Switches the tower battle UI to either the wait mode or the fighting mode, using the
        /// chosen tween flag. Any other WndMode value shows nothing, and the action still finishes.
        /// </summary>
        public override void OnEnter()
        {
            if (WndMode.Value == (int)BattleWndModeEnum.BATTLE_TOWER_WAIT)
            {
                UIBattleDAL.Instance.ShowTowerBattleUI(BattleWndModeEnum.BATTLE_TOWER_WAIT, PlayTweenEffect.Value);
            }
            else if(WndMode.Value == (int)BattleWndModeEnum.BATTLE_TOWER_FIGHTING)
            {
                UIBattleDAL.Instance.ShowTowerBattleUI(BattleWndModeEnum.BATTLE_TOWER_FIGHTING, PlayTweenEffect.Value);
            }
            Finish();
        }
    }

    [Tooltip("试炼副本战斗开始")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class TowerBattleStart : FsmStateAction
    {
        public TowerBattleStart() { }
        /// <summary>
        /// Finish only marks the action done and does not return, so the start effect below still
        /// plays in this same call.
        /// </summary>
        public override void OnEnter()
        {
            Finish();

            // Plays the trial start UI effect; 0.2 and 2 are the two float arguments passed to
            // PlayEffect.
            AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleTowerStart", 0.2f, 2f);
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("试炼副本战斗开始(任务生成、布阵)")]
    public class TowerBattleStartTip : FsmStateAction
    {
        public TowerBattleStartTip() { }
        public override void OnEnter()
        {
            // Picks a random condition row starting at 1, then clamps it. With 6 condition rows,
            // for example, the result is kept within 1..5.
            int index = NGUITools.RandomRange(1, ViSealedDB<CraftSpaceCondition>.Datas.Count - 1);
            if (index < 1)
            {
                index = 1;
            }
            else if (index > ViSealedDB<CraftSpaceCondition>.Datas.Count - 1)
            {
                index = ViSealedDB<CraftSpaceCondition>.Datas.Count - 1;
            }

            // The chosen row initialises the trial task data before the start tip window opens.
            // The battle view is hidden so the tip plays without the battle HUD.
            TowerBattleTaskManager.Instance.InitData(index);
            AllWndInstance.Instance.BattleWndInstance.HudComp.activeBattleViewShow(false);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BATTLE_START_TIP);
            AllWndInstance.Instance.TowerBattleStartTipWndInstance.playTowerBattleStart();
            Finish();
        }
    }

    [Tooltip("显示试炼副本或者宝箱")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowTowerBattleNpc : FsmStateAction
    {
        public ShowTowerBattleNpc() { }
        /// <summary>
        /// Routes on the type of the CraftSpace row one before the last enemy index: type 3 sends
        /// the buff-result event and types 1 or 2 send the chest-result event. Any other type just
        /// finishes, so no event is sent.
        /// </summary>
        public override void OnEnter()
        {
            // The minus one reads the row before the one LevelLastEnemyIndex and
            // TowerBattleTimeOut use. For example, an index of 8 reads row 7.
            int groupId = Assets.Script.Game.BattleFormationManager.Instance.LastEnemyIndex() - 1;
            CraftSpace item = ViSealedDB<CraftSpace>.Data(groupId);
            if (item.CraftType == 3)
            {
                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TowerResultBuff);
            }
            else if (item.CraftType == 1 || item.CraftType == 2)
            {
                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TowerResultChest);
            }
            else
            {
                Finish();
            }
            
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("开启NPC窗口")]
    public class OpenTowerBattleNpcWnd : FsmStateAction
    {
        public OpenTowerBattleNpcWnd() { }
        /// <summary>
        /// Uses the same CraftSpace row and type split as ShowTowerBattleNpc. Type 3 hides the
        /// tower UI and opens the NPC talk window. Types 1 and 2 show the pending rewards. Finish
        /// is called only in these two branches.
        /// </summary>
        public override void OnEnter()
        {
            int groupId = Assets.Script.Game.BattleFormationManager.Instance.LastEnemyIndex() - 1;
            CraftSpace item = ViSealedDB<CraftSpace>.Data(groupId);
            if (item.CraftType == 3)
            {
                UIBattleDAL.Instance.HideTowerBattleUI();
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_NPC_TALK);
                Finish();
            }
            else if (item.CraftType == 1 || item.CraftType == 2)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
                // Copies the pending rewards into a new list and then replaces the entrance
                // window's list with an empty one. The reward view keeps its own items, and the
                // same rewards are not shown a second time.
                List<RewardItems> list = new List<RewardItems>();
                for (int i = 0; i < AllWndInstance.Instance.TowerEntranceWndInstance.rewardItemList.Count; i++)
                {
                    list.Add(AllWndInstance.Instance.TowerEntranceWndInstance.rewardItemList[i]);
                }
                AllWndInstance.Instance.TowerEntranceWndInstance.rewardItemList = new List<RewardItems>(); ;
                AllWndInstance.Instance.RewardShowViewWndInstance.SetData(list, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
                UIBattleDAL.Instance.HideTowerBattleUI();
                Finish();
            }
        }

        public override void OnUpdate()
        {
           
        }
    }

    /// <summary>
    /// 试炼战斗结束
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("战斗结算")]
    public class StartTowerBattleSettle : FsmStateAction
    {
        public StartTowerBattleSettle()
        { }

        /// <summary>
        /// Does nothing on entry; settlement happens in OnUpdate, so it can wait while a ship skill
        /// is still running.
        /// </summary>
        public override void OnEnter()
        { }

        public override void OnUpdate()
        {
            if (GameSkillSelect.m_s_bIsExceShipSkill)
            {//在等待技能处理过程中。暂不处理过关
                return;
            }
           // The alive-servant count becomes the win flag, narrowed to a byte, so zero reports a
           // loss. The star count comes from the trial task manager.
           int beHasAliveServant = Assets.Script.Game.BattleFormationManager.Instance.HasAliveServant();
           BattleSpaceResult spaceResult = new BattleSpaceResult();
           spaceResult.IsFightWin = (byte)beHasAliveServant;
           spaceResult.StarValue = (byte)TowerBattleTaskManager.Instance.rewardStarCount;
           spaceResult.parameter1 = string.Empty;
           // parameter2 carries the formation manager's battle check value as a string. The other
           // parameters and the condition list are sent empty.
           spaceResult.parameter2 = Assets.Script.Game.BattleFormationManager.Instance.battleCheckValue.ToString();
           spaceResult.parameter3 = string.Empty;
           spaceResult.parameter4 = string.Empty;
           spaceResult.parameter5 = string.Empty;
           spaceResult.CompleteConditonList = new List<UInt32Property>();
           PlayerCellInvoker.OnNotifyBattleSpaceResult(Player.LocalPlayer, spaceResult);
           // Sets IsSettle after the result is sent to the player's cell, then finishes the
           // action.
           LevelConditionManager.IsSettle = true;
           Finish();
        }
    }

    [Tooltip("战斗超时结算")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class TowerBattleTimeOut : FsmStateAction
    {
        /// <summary>
        /// Seconds elapsed since entry, accumulated from frame deltas.
        /// </summary>
        float battleTime;
        /// <summary>
        /// The CraftSpace time limit in whole seconds; zero or below means no limit.
        /// </summary>
        int battleFightTime;
        /// <summary>
        /// Latches once the battle has ended, so the failure settlement runs only once.
        /// </summary>
        bool isTimeOut;
        public TowerBattleTimeOut() { }
        /// <summary>
        /// Loads the limit for the current enemy index and resets the timer. With no positive
        /// limit, the action finishes at once and does no timing.
        /// </summary>
        public override void OnEnter()
        {
            CraftSpace craftSpace = ViSealedDB<CraftSpace>.Data(Assets.Script.Game.BattleFormationManager.Instance.LastEnemyIndex());
            battleFightTime = craftSpace.LimitTime;
            battleTime = 0;
            isTimeOut = false;
            if (battleFightTime <= 0)
            {
                Finish();
            }
        }

        public override void OnUpdate()
        {
            if (isTimeOut)
            {
                return;
            }
            // Adds this frame's time, then reports the elapsed whole seconds to the task manager
            // and the remaining seconds to the HUD. For example, a 60 s limit with 12.7 s elapsed
            // shows 60 - 12 = 48.
            battleTime += Time.deltaTime;
            TowerBattleTaskManager.Instance.updateBattleTime((int)battleTime);
            if (AllWndInstance.Instance.BattleWndInstance != null &&
               AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.UpdateFightTime(battleFightTime-(int)battleTime);
            }
            int beHasAliveServant = Assets.Script.Game.BattleFormationManager.Instance.HasAliveServant();
            // Ends the battle as a loss when the limit is reached or no servants remain alive. It
            // closes the battle window, deactivates the level controller, pauses AI and enters
            // normal-fail challenge settlement.
            if (battleTime >= battleFightTime || beHasAliveServant == 0)
            {
                isTimeOut = true;
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
                if (LevelMainLogicModule.MainController != null && LevelMainLogicModule.MainController.gameObject != null)
                {
                    LevelMainLogicModule.MainController.gameObject.SetActive(false);
                }
                GameWorld.Instance.PauseAI();
                BattleRewardData data = new BattleRewardData();
                data.IsWin = false;
                AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
                cGameChiefDispatcher.Instance.EnterChallengeSellte(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL);
                Finish();
            }
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class BattleGateTriger : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt GateTrigerID;
        public BattleGateTriger() { }
        /// <summary>
        /// Runs the scene trigger with the given id. This action never calls Finish, so the state
        /// stays here until an event leaves it.
        /// </summary>
        public override void OnEnter()
        {
            GameWorld.Instance.Scene.RunTriger(GateTrigerID.Value);
        }

    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class CreateTrapNpc : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt nId;
        [RequiredField]
        [Tooltip("")]
        public FsmVector3 V3Pos;
        [Tooltip("")]
        [RequiredField]
        public FsmFloat fAngle;
        [RequiredField]
        [Tooltip("")]
        public FsmBool bIsShow;
        public CreateTrapNpc() { }
        public override void OnEnter()
        {
            // Creates a local trap NPC of template nId at the given position and angle, visible or
            // not as bIsShow says.
            GameWorld.Instance.Scene.CreateLocalTrapNpc(V3Pos.Value, nId.Value, fAngle.Value, bIsShow.Value);
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class GateFinishWin : FsmStateAction
    {
        public GateFinishWin() { }
        public override void OnEnter()
        {
            // Completes at once, so the state's own transitions decide what follows.
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class GateFinishFail : FsmStateAction
    {
        public GateFinishFail() { }
        public override void OnEnter()
        {
            // Completes at once, so the state's own transitions decide what follows.
            Finish();
        }
    }


    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class PlayLevelMovie : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt MovieID;
        public PlayLevelMovie() { }
        public override void OnEnter()
        {
            // Finishes at once without using MovieID.
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class PlayPreBattleMovie : FsmStateAction
    {
        public PlayPreBattleMovie() { }
        public override void OnEnter()
        {
            UIBattleDAL.Instance.PlayPreBattleEffect();
            Finish();
        }
    }



    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowGuaJiWnd : FsmStateAction
    {
        public ShowGuaJiWnd() { }
        /// <summary>
        /// Opens the resident idle-view window.
        /// </summary>
        public override void OnEnter()
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GUAJIVIEW);
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideGuaJiWnd : FsmStateAction
    {
        public HideGuaJiWnd() { }
        public override void OnEnter()
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GUAJIVIEW);
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowBattleWnd : FsmStateAction
    {
        public ShowBattleWnd() { }
        public override void OnEnter()
        {
            // Tower spaces show the tower battle UI in fighting mode, without the tween. Other
            // spaces show the regular battle UI.
            if (GameWorld.Instance.IsTowerSpace())
            {
                UIBattleDAL.Instance.ShowTowerBattleUI(BattleWndModeEnum.BATTLE_TOWER_FIGHTING, false);
            }
            else
            {
                UIBattleDAL.Instance.ShowBattleUI();
            }

            // Reactivates the HP HUD object only when it exists and is inactive.
            if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null && !AllWndInstance.Instance.HPWndWndInstance.HudComp.gameObject.activeSelf)
            {
                AllWndInstance.Instance.HPWndWndInstance.HudComp.gameObject.SetActive(true);
            }
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideAllBattleWnd : FsmStateAction
    {
        /// <summary>
        /// Both flags default to true, so by default the HP window and the damage text are hidden
        /// as well.
        /// </summary>
        public FsmBool EffectText = true;
        public FsmBool HpWnd = true;

        public HideAllBattleWnd() { }
        /// <summary>
        /// Hides the optional HP window and damage text, then always hides the battle window.
        /// </summary>
        public override void OnEnter()
        {
            if (HpWnd.Value)
            {
                AllWndInstance.Instance.HPWndWndInstance.Hide();
            }

            // 只处理掉血飘字界面，combo等一些飘浮飘字界面用另外一个处理
            if (EffectText.Value && DamageTextWnd.Instance.MainWnd != null)
            {
                DamageTextWnd.Instance.MainWnd.SetActive(false);
            }
        
            AllWndInstance.Instance.BattleWndInstance.Hide();
            Finish();
        }

    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ShowAllBattleWnd : FsmStateAction
    {
		public FsmBool EffectText = true;
		public FsmBool HpWnd = true;

        public ShowAllBattleWnd() { }
        public override void OnEnter()
        {
            // Shows the battle window and regular UI first, then, in tower spaces, the tower
            // fighting UI. The HP window and damage text follow their flags, both true by default.
            AllWndInstance.Instance.BattleWndInstance.Show();

            UIBattleDAL.Instance.ShowBattleUI();

            if (GameWorld.Instance.IsTowerSpace())
            {
                UIBattleDAL.Instance.ShowTowerBattleUI(BattleWndModeEnum.BATTLE_TOWER_FIGHTING, false);
            }

			if (HpWnd.Value)
			{
				AllWndInstance.Instance.HPWndWndInstance.Show();
			}


			// 只处理掉血飘字界面，combo等一些飘浮飘字界面用另外一个处理
			if (EffectText.Value && DamageTextWnd.Instance.MainWnd != null)
			{
				DamageTextWnd.Instance.MainWnd.SetActive(true);
			}

            Finish();
        }

    }


    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideBattleWnd : FsmStateAction
    {
        /// <summary>
        /// Defaults to true, so the skill text window is destroyed unless this is cleared.
        /// </summary>
        public FsmBool HideSkillText = true;

        public HideBattleWnd() { }
        public override void OnEnter()
        {
            // In tower spaces the tower UI is hidden before the regular battle UI. Outside towers
            // only the regular UI is hidden.
            if (GameWorld.Instance.IsTowerSpace())
            {
                 UIBattleDAL.Instance.HideTowerBattleUI();
            }
            UIBattleDAL.Instance.HideBattleUI();
            if (HideSkillText.Value)
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SKILLTEXT);
            }
            Finish();
        }

    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideHeroBloodWnd : FsmStateAction
    {
        public HideHeroBloodWnd() { }
        public override void OnEnter()
        {
            AllWndInstance.Instance.HPWndWndInstance.HideAllFriendHP();
            Finish();
        }

    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowHeroBloodWnd : FsmStateAction
    {
        public ShowHeroBloodWnd() { }
        public override void OnEnter()
        {
            AllWndInstance.Instance.HPWndWndInstance.ActiveFriendHP();
            Finish();
        }

    }



    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ShowSpaceProcess : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt StartProcess;

        [Tooltip("")]
        public FsmInt TargetProcess;

        [Tooltip("")]
        public FsmInt MaxProcess;

        public ShowSpaceProcess() { }
        public override void OnEnter()
        {
            // Passes the start, target and max values straight to the space progress display.
            // TargetProcess and MaxProcess are optional in the editor.
            UIBattleDAL.Instance.ShowSpaceProcess(StartProcess.Value, TargetProcess.Value, MaxProcess.Value);
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideSpaceProcess : FsmStateAction
    {
        public HideSpaceProcess() { }
        public override void OnEnter()
        {
            UIBattleDAL.Instance.HideSpaceProcess();
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class GuaJiPlayAbSorbText : FsmStateAction
    {
        public GuaJiPlayAbSorbText() { }
        public override void OnEnter()
        {
            AllWndInstance.Instance.GuaJiViewInstance.PlayAbSorbText();
            Finish();
        }
    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class GuaJiDropGold : FsmStateAction
    {
        public GuaJiDropGold() { }
        public override void OnEnter()
        {
            AllWndInstance.Instance.GuaJiViewInstance.BoosDropGold();
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class DropGoldByPos : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmGameObject Obj;

        public DropGoldByPos() { }
        public override void OnEnter()
        {
            // With no object, or an empty object reference, the action finishes without dropping
            // anything.
            if (Obj == null || Obj.Value == null)
            {
                Finish();
                return;
            }
            // Creates a drop at the object's world position, using item id 10010 and the
            // count-like argument 3 as written.
            DropItemObjectManager.Instance.CreateDropItem(10010, Obj.Value.transform.position, 3);
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class GuaJiDropXianYu : FsmStateAction
    {
        public GuaJiDropXianYu() { }
        public override void OnEnter()
        {
            AllWndInstance.Instance.GuaJiViewInstance.BoosDropXianYu();
            Finish();
        }
    }


    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class GuaJiDropYuanBao : FsmStateAction
    {
        public GuaJiDropYuanBao() { }
        public override void OnEnter()
        {
			AllWndInstance.Instance.GuaJiViewInstance.BoosDropYuanBao();
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ShowMovieDialog : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt MovieID;

        public FsmBool HideSkip = false;

        public FsmBool OnlySkip = false;

        public ShowMovieDialog() { }
        public override void OnEnter()
        {
            // PlayMovie receives only the two skip flags; HideSkip and OnlySkip both default to
            // false.
            UIBattleDAL.Instance.PlayMovie(HideSkip.Value,OnlySkip.Value);
            Finish();
        }

    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class PlayMovieTalk : FsmStateAction
    {

        [RequiredField]
        [Tooltip("")]
        public FsmInt MovieID;

        public FsmBool HideSkip = false;
        public PlayMovieTalk() { }
        public override void OnEnter()
        {
            // Plays the dialog content for MovieID, with the skip button hidden when HideSkip is
            // true.
            UIBattleDAL.Instance.PlayDialogContent(MovieID.Value, HideSkip.Value);
            Finish();
        }

    }

    /// <summary>
    /// 判断是否需要跳过剧情
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class CheckMoviePlay : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt MovieID;
        public CheckMoviePlay() { }
        public override void OnEnter()
        {
            // Looks up the stars the local player has earned on the level selected in the
            // formation window. Any stars above zero send the movie-skip event, which moves the
            // FSM on. Otherwise the action finishes, so the movie plays.
            int earnedStars = LocalPlayerControler.Instance.GetStars(AllWndInstance.Instance.FormationWndInstance.levelId, false);
            if (earnedStars > 0)
            {
                LevelMainLogicModule.MovieSkipEvent();
            }
            else
            {
                Finish();
            }
        }
    }


    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideMovieDialog : FsmStateAction
    {

        public HideMovieDialog() { }
        public override void OnEnter()
        {
            UIBattleDAL.Instance.StopMovie();
            Finish();
        }

    }

    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideDialogWnd : FsmStateAction
    {

        public HideDialogWnd() { }
        public override void OnEnter()
        {
            AllWndInstance.Instance.DialogWndInstance.Hide();
            Finish();
        }

    }



    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ActiveAllLevelNavSpace : FsmStateAction
    {
        public ActiveAllLevelNavSpace() { }
        public override void OnEnter()
        {
            // Activates every navigation space layer; DeactiveAllLevelNavSpace calls the matching
            // function to deactivate them all.
            NavigationDataDefine.ActiveAllSpaceLayer();
            Finish();
        }
    }


    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class DeactiveAllLevelNavSpace : FsmStateAction
    {
        public DeactiveAllLevelNavSpace() { }
        public override void OnEnter()
        {
            NavigationDataDefine.DeactiveAllSpaceLayer();
            Finish();
        }
    }


    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ActiveLevelNavSpace : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public NavigationDataDefine.SPACE_INDICATOR SpaceIndicator;

        public ActiveLevelNavSpace() { }
        public override void OnEnter()
        {
            // Activates only the layer chosen in the editor's enum field.
            NavigationDataDefine.ActiveSpaceLayer(SpaceIndicator);
            Finish();
        }
    }


    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class DeactiveLevelNavSpace : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public NavigationDataDefine.SPACE_INDICATOR SpaceIndicator;

        public DeactiveLevelNavSpace() { }
        public override void OnEnter()
        {
            // Deactivates only the layer chosen in the editor's enum field.
            NavigationDataDefine.DeactiveSpaceLayer(SpaceIndicator);
            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class TriggerObjectData : FsmStateAction
    {
        [Tooltip("")]
        [RequiredField]
        public FsmInt TriggerObjectID;

        /// <summary>
        /// The fields from here down are outputs filled by OnEnter.
        /// </summary>
        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool TriggerObjectIsValid;

        [Tooltip("")]
        public FsmInt MonsterTemplate;

        [Tooltip("")]
        public FsmString PrefabName;

        [Tooltip("")]
        public FsmFloat DelayTime;

        public TriggerObjectData() { }
        public override void OnEnter()
        {
            // When the trigger object exists, it copies the monster id, prefab name and delay into
            // the outputs and sets the valid flag. When it is missing, only the flag is set to
            // false and the other outputs keep whatever values they held before.
            TriggerObjectStruct ts = ViSealedDB<TriggerObjectStruct>.GetData(TriggerObjectID.Value);
            if(ts != null)
            {
                TriggerObjectIsValid.Value = true;
                MonsterTemplate.Value = ts.MonsterID;
                PrefabName.Value = ts.PrefabName;
                DelayTime.Value = ts.Delay;
            }
            else
            {
                TriggerObjectIsValid.Value = false;
            }
            Finish();
        }
    }



    [Tooltip("")]
    [ActionCategory("@ARPG_LevelLogic")]
    public class PlayBattleStartUi : FsmStateAction
    {
        public PlayBattleStartUi() { }
        public override void OnEnter()
        {
            UIBattleDAL.Instance.PlayBattleStartEffect();
            Finish();
        }

    }

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
	public class StopLevelTime : FsmStateAction
    {
		public StopLevelTime() { }

        public override void OnEnter()
        {
            // Stops the level timer, then finishes at once.
            LevelTimeModule.StopLevelTime();
            Finish();
        }
    }
    
}
