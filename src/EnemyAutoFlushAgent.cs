/*
 * Unity component that polls, every 0.5 seconds inside coroutines, whether characters have reached
 * a target rectangle, and then informs the level state machine. SetBoxArea and SetBoxAreaX store
 * static XZ rectangles and trigger IDs. Each Start*PosCheckProcess method launches a checker
 * coroutine; once its position test passes, it writes those trigger IDs as FSM parameters, sends
 * an FSM event, ends waypoint navigation and clears the running flags. Each start also restarts a
 * manual-mode watcher that forces one AI decision when no click move happened within a configured
 * interval.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class EnemyAutoFlushAgent : MonoBehaviour
{
    /// <summary>
    /// Polling interval in seconds used by every checker coroutine.
    /// </summary>
    public static readonly float AutoFlushTimeDelta = 0.5f;
    /// <summary>
    /// Set by each Start method and cleared when a checker finishes; StopAutoFlushProcess stops
    /// coroutines only while it is set.
    /// </summary>
    bool AutoFlushProcessIsRunning = false;
    
    /// <summary>
    /// Trigger IDs for the plain box (SetBoxArea) and the X box (SetBoxAreaX); they stay
    /// int.MinValue until set.
    /// </summary>
    public static int _TriggerID = int.MinValue;
    public static int _TriggerIDX = int.MinValue;
    public static int _TriggerObjectID = int.MinValue;
    public static int _TriggerObjectIDX = int.MinValue;

    bool CorotineLock = false;

    /// <summary>
    /// Cleared when a checker succeeds or exits; the auto-play watcher loops only while it stays
    /// set.
    /// </summary>
    public bool IsProcessRunning = false;

    /* Position Check */
    public void StartPalsPosCheckProcess()
    {
        // Earlier checker coroutines keep running; only the auto-play watcher is replaced.
        IsProcessRunning = true;
        this.StartCoroutine(CheckPalsPosIsInProcess());
        StartCheckAutoPlay();
        AutoFlushProcessIsRunning = true;
    }
	
	
	public void StartEnemyPosCheckProcess()
    {
        IsProcessRunning = true;
        this.StartCoroutine(CheckEnemyPosIsInProcess());
        StartCheckAutoPlay();
        AutoFlushProcessIsRunning = true;
    }
	

	
	public void StartMasterPosCheckProcess()
    {
        IsProcessRunning = true;
        this.StartCoroutine(CheckMasterPosIsInProcess());
        StartCheckAutoPlay();
        AutoFlushProcessIsRunning = true;
    }
	

    /* Auto Play */
    public static bool ClickMovedSinceLastAutoPlayCheck = false;
    /// <summary>
    /// Handle kept so StartCheckAutoPlay can stop the previous watcher before starting a new one;
    /// without it, watchers would pile up with each start.
    /// </summary>
    System.Collections.IEnumerator CheckAutoPlay_Coroutine = null;
    void StartCheckAutoPlay()
    {
        if (CheckAutoPlay_Coroutine != null)
        {
            StopCoroutine(CheckAutoPlay_Coroutine);
        }

        CheckAutoPlay_Coroutine = CheckAutoPlay_InManualMode();
        StartCoroutine(CheckAutoPlay_Coroutine);
    }

    /// <summary>
    /// Auto-play watching applies only in story, elite and activity spaces.
    /// </summary>
    bool CheckSpace()
    {
        return GameWorld.Instance.IsStorySpace() || GameWorld.Instance.IsEliteSpace() || GameWorld.Instance.IsActivitySpace();
    }

    /// <summary>
    /// Each round clears the click flag and waits AutoPlaySwitchTime seconds. If no click move set
    /// the flag meanwhile, auto play is off and the level isn't settled, it briefly switches
    /// AutoPlay on so the manual character's AI makes one decision, then restores AutoPlay from the
    /// battle UI's real setting.
    /// </summary>
    System.Collections.IEnumerator CheckAutoPlay_InManualMode()
    {
        if (!CheckSpace()) yield break;
        while (CheckSpace() && IsProcessRunning && !LevelConditionManager.IsSettle)
        {
            ClickMovedSinceLastAutoPlayCheck = false;
            yield return new WaitForSeconds(ConstValue.AutoPlaySwitchTime.Value);

            if (!IsProcessRunning || ManualAutoPlayModuleManager.AutoPlay || LevelConditionManager.IsSettle)
            {
            }
            else
            {
                if (!ClickMovedSinceLastAutoPlayCheck)
                {
                    // Setting AutoPlay also writes the player preference and the character flags,
                    // so the restore two lines down rewrites them as well.
                    ManualAutoPlayModuleManager.AutoPlay = true;
                    cCharacterManager.Instance.Manual.AI.ForceThink(false);
                    ManualAutoPlayModuleManager.AutoPlay = UIBattleComponent.IsAutoPlay_Real;
                }
            }

            // Extra frame wait before the loop conditions are tested again.
            yield return null;
        }
    }

    void OnDisable()
    {
    }

    public void StopAutoFlushProcess()
    {
        if (AutoFlushProcessIsRunning)
        {
            StopAllCoroutines();
            AutoFlushProcessIsRunning = false;
        }        
    }

    #region Boss 同场景 On_Enable 触发
    /// <summary>
    /// Polls until the master's XZ distance to the last enemy group position is within
    /// LastEnemyRadiusBorn; for a group at (10,0,10) and the master at (11,0,11) the distance is
    /// about 1.41, under the 1.9 minimum radius, so the loop ends.
    /// </summary>
    IEnumerator AutoFlushProcess()
    {
        while (true)
        {
            yield return new WaitForSeconds(AutoFlushTimeDelta);

            Vector2 WayPointPositions = new Vector2();
            WayPointPositions.x = ManualAutoPlayModuleManager.LastEnemyGroupPos.x;
            WayPointPositions.y = ManualAutoPlayModuleManager.LastEnemyGroupPos.z;

            Vector2 ManualCurrentPos = new Vector2();
            ManualCurrentPos.x = FormationManager.Position_Master.x;
            ManualCurrentPos.y = FormationManager.Position_Master.z;

            if (Vector2.Distance(WayPointPositions, ManualCurrentPos) <= ManualAutoPlayModuleManager.LastEnemyRadiusBorn) break;
        }

        AutoFlushProcessIsRunning = false;
    }
    #endregion

    #region Follow
    /// <summary>
    /// Checks the current enemy when one is set, real and present, otherwise the local player's
    /// camp; every member checked must be inside the plain box.
    /// </summary>
    IEnumerator CheckPalsPosIsInProcess()
    {
        while (true)
        {
            yield return new WaitForSeconds(AutoFlushTimeDelta);

            CorotineLock = false;

            bool allisok = true;
            IsProcessRunning = true;

            List<iCharacterControllerBaseInterface> pals = new List<iCharacterControllerBaseInterface>();

            if (LevelMainLogicModule.CurrentEnemyID != 0 && !SeperatePersonMgr.instance.IsVirtualPerson(LevelMainLogicModule.CurrentEnemyID))
            {
                iCharacterControllerBaseInterface enemy = cCharacterManager.Instance.GetCharacterInAllGroup(LevelMainLogicModule.CurrentEnemyID);
                if (enemy != null && enemy.Root != null)
                {
                    pals.Add(enemy);
                }
            }

            // Reuses the manager's own list, which is only read below.
            if (pals.Count == 0)
            {
                pals = cCharacterManager.Instance.LocalPlayerCampCharactersList;
            }

            // Virtual persons are skipped. A null or rootless entry ends the scan with allisok
            // unchanged, so only members checked before it count, and an empty list passes at
            // once.
            for (int i = 0; i < pals.Count; i++)
            {
                iCharacterControllerBaseInterface pal = pals[i];
                if (pal != null && SeperatePersonMgr.instance.IsVirtualPerson(pal.ID))
                {
                    continue;
                }

                if (pal == null || pal.Root == null)
                {
                    break;
                }

                allisok &= IsInBoxeArea(pal.Root.transform.position.x, pal.Root.transform.position.z);
                if (!allisok)
                {
                    break;
                }
            }

            // Arrow to the last enemy group is redrawn on every tick until success.
            WayPointSearch.CreateArrow( ManualAutoPlayModuleManager.LastEnemyGroupPos );
            
            // Trigger IDs are written before the event so the FSM can read them when it handles
            // NavTriggerIsFired.
            if (allisok)
            {
                IsProcessRunning = false;

                LevelMainLogicModule.SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_TriggerID_int, _TriggerID);
                LevelMainLogicModule.SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_TriggerObjectID_int, _TriggerObjectID);

                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_NavTriggerIsFired);

                WayPointSearch.HideArrow();
                break;
            }

            CorotineLock = true;
        }

        // Shared exit after success: stops waypoint navigation and marks the process idle.
        IsProcessRunning = false;
        WayPointManager.Instance.End();

        AutoFlushProcessIsRunning = false;
    }
    #endregion



    #region AreaX
    /// <summary>
    /// Tests only the current enemy against the X box. A missing enemy or root leaves allisok true,
    /// so the event fires on the first tick.
    /// </summary>
    IEnumerator CheckEnemyPosIsInProcess()
    {
        while (true)
        {
            yield return new WaitForSeconds(AutoFlushTimeDelta);

            IsProcessRunning = true;

            CorotineLock = false;

            bool allisok = true;

            iCharacterControllerBaseInterface enemy = cCharacterManager.Instance.GetCharacterInAllGroup(LevelMainLogicModule.CurrentEnemyID);

            if (enemy != null && enemy.Root != null)
            {
                allisok &= IsInBoxeAreaX(enemy.Root.transform.position.x, enemy.Root.transform.position.z);
            }

            if (allisok)
            {
                IsProcessRunning = false;

                LevelMainLogicModule.SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_TriggerID_int, _TriggerIDX);
                LevelMainLogicModule.SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_TriggerObjectID_int, _TriggerObjectIDX);

                // X box success sends MoveTriggerIsFired and uses the X trigger IDs.
                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_MoveTriggerIsFired);

                break;
            }

            CorotineLock = true;
        }

        IsProcessRunning = false;
        WayPointManager.Instance.End();

        AutoFlushProcessIsRunning = false;
    }
    #endregion
	
	
    #region Area
    /// <summary>
    /// Tests the master position against the plain box; on entry it hides the arrow and puts every
    /// non-idle friend into the idle state before sending NavTriggerIsFired.
    /// </summary>
    IEnumerator CheckMasterPosIsInProcess()
    {
        while (true)
        {
            yield return new WaitForSeconds(AutoFlushTimeDelta);

            IsProcessRunning = true;
            WayPointSearch.CreateArrow( ManualAutoPlayModuleManager.LastEnemyGroupPos );
            if (IsInBoxeArea(FormationManager.Position_Master.x, FormationManager.Position_Master.z))
            {
                WayPointSearch.HideArrow();

                var item = cCharacterManager.GetFriendCharacterDic().GetEnumerator();
				while (item.MoveNext())
				{
                    var iter = item.Current;
                    if (!iter.Value.IDLE) {
                        iter.Value.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_IDLE, true);
                    }
                }

                IsProcessRunning = false;

                LevelMainLogicModule.SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_TriggerID_int, _TriggerID);   //  StoryNode
                LevelMainLogicModule.SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_TriggerObjectID_int, _TriggerObjectID);

                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_NavTriggerIsFired);

                break;
            }
        }


        IsProcessRunning = false;
        WayPointManager.Instance.End();

        AutoFlushProcessIsRunning = false;
    }
    #endregion

    #region AreaX
    /// <summary>
    /// Stores an axis-aligned rectangle centred on pos in the XZ plane, with world z on the Rect's
    /// y axis. Example: pos (10,0,20) and size (4,0,6) give x from 8 to 12 and z from 17 to 23.
    /// </summary>
    public static void SetBoxArea(Vector3 pos, Vector3 size, int _triggerID = int.MinValue, int _triggerObjectID = int.MinValue)
    {
        _BoxArea =  Rect.MinMaxRect(pos.x - size.x / 2, pos.z - size.z / 2, pos.x + size.x / 2, pos.z + size.z / 2);
        _TriggerID = _triggerID;
        _TriggerObjectID = _triggerObjectID;
    }

    public static void SetBoxAreaX(Vector3 pos, Vector3 size, int _triggerID = int.MinValue, int _triggerObjectID = int.MinValue)
    {
        _BoxAreaX = Rect.MinMaxRect(pos.x - size.x / 2, pos.z - size.z / 2, pos.x + size.x / 2, pos.z + size.z / 2);
        _TriggerIDX = _triggerID;
        _TriggerObjectIDX = _triggerObjectID;
    }

    /// <summary>
    /// Bounds are inclusive, so a point on the edge counts as inside.
    /// </summary>
    public bool IsInBoxeArea(float _x, float _z)
    {
        return _BoxArea.xMin <= _x && _x <= _BoxArea.xMax && _BoxArea.yMin <= _z && _z <= _BoxArea.yMax;
    }

    public bool IsInBoxeAreaX(float _x, float _z)
    {
        return _BoxAreaX.xMin <= _x && _x <= _BoxAreaX.xMax && _BoxAreaX.yMin <= _z && _z <= _BoxAreaX.yMax;
    }

    public static Rect _BoxAreaX;
    public static Rect _BoxArea;
    #endregion
}
