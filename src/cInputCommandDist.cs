/*
 * Turns screen input (taps, double taps and touch down/keep/up) into character commands for the
 * player's side. Each entry point first checks for UI hits, the game state and the battle-tower
 * place. It then raycasts into the scene to choose between attacking a picked enemy, holding a
 * friendly character, or moving to a navigable ground point. A touch sequence shares the static
 * m_s_pClickCharacter: _ProcessDown sets it when a friend is picked, _ProcessKeep draws a coloured
 * drag line from that character, and _ProcessUp issues the move, skill-position or attack command
 * and then clears it. Down also starts a slow-motion window (m_bIsTimeScale plus a 2-second timer)
 * that Keep deepens and that Up or OnLifeTimer restore to normal speed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reached as a singleton through Instance; the pick state lives in static fields, so every access
/// path sees the same held character.
/// </summary>
public class cInputCommandDist
{    
	/// <summary>
	/// Invoked from _ProcessUp with the character picked on touch down, when there is one.
	/// </summary>
	public delegate void OnClickCharacterorCallBack(iCharacterControllerBaseInterface controller);
    /// <summary>
    /// Invoked from _ProcessUp when no character was picked; the argument it receives is then null.
    /// </summary>
    public delegate void OnClickNoCharacterorCallBack(iCharacterControllerBaseInterface controller);
	
    private bool _InRaltionSkill = false;

    /// <summary>
    /// While true, a ground tap in _ProcessUp is not a move: it stores the ground-snapped point in
    /// TargetPos and posts the skill-position event to CurrentActionController. It also lets
    /// _ProcessDown and _ProcessUp run while GameSkillSelect.m_s_bIsExceShipSkill is set.
    /// </summary>
    public bool InRalationSkill
    {
        get { return _InRaltionSkill; }
        set { _InRaltionSkill = value; }
    }

    /// <summary>
    /// FSM that receives SkillEvent_PostSkillPos from _ProcessUp and shotRandomPos, each time after
    /// TargetPos has been written.
    /// </summary>
    public PlayMakerFSM CurrentActionController;
    private bool _InEnemyRaltionSkill = false;

    public bool InEnemyRalationSkill
    {
        get { return _InEnemyRaltionSkill; }
        set { _InEnemyRaltionSkill = value; }
    }

    /// <summary>
    /// Enemy-side counterpart, fed only by shotRandomEnemyPos together with TargetEnemyPos.
    /// </summary>
    public PlayMakerFSM CurrentEnemyActionController;

	/// <summary>
	/// Last skill target point; written before the event is sent, so the FSM can read it while
	/// handling the event.
	/// </summary>
	public Vector3 TargetPos = Vector3.zero;

    public Vector3 TargetEnemyPos = Vector3.zero;
    /// <summary>
    /// Touch phase passed to _ProcessTouch. Down, Up and Keep each route to a handler; None matches
    /// no case and does nothing.
    /// </summary>
    public enum EnTouch
    {
	    EnTouch_Down = 0x00,
		EnTouch_Up = 0x01,
	    EnTouch_Keep = 0x02,
	    EnTouch_None = 0x03,
	};

    #region variables
    private static float mLastAttackCommandTime = float.MinValue;
    private static readonly float mDoubleAttackLimitTimeLenght = 0.08f;  //最大双击间隔时间（单位秒）   
    /// <summary>
    /// Offsets tried in order: the exact point first, then the four diagonals. _ProcessDown scales
    /// them by FingerScreenHalfOffset in pixels; CalcPath scales them by 0.5 world units on x and
    /// z.
    /// </summary>
    private static List<Vector2> listOffsetPair = new List<Vector2>() 
    {
        new Vector2(0, 0), 
        new Vector2(1, 1),
        new Vector2(1, -1),
        new Vector2(-1, -1),
        new Vector2(-1, 1),        
    };
    /// <summary>
    /// Half a finger width in pixels: FingerWidth divided by 2.54 gives inches, times dpi gives
    /// pixels, then halved. A dpi of 0 or less falls back to 480, so a width of 1 gives 1 / 2.54 *
    /// 480 * 0.5 ≈ 94.5 pixels. The value is computed once, at class initialisation.
    /// </summary>
    private static float FingerScreenHalfOffset = ConstValue.FingerWidth / 2.54f * ((Screen.dpi <= 0) ? 480 : Screen.dpi) * 0.5f;

    /// <summary>
    /// Id of the enemy last tapped for one-tap combat in _ProcessUp; starts at the error id.
    /// </summary>
    public static ulong m_ulAttackJiHuoId = cCharacterManager.ErrorUniqueCharacterID;

	public OnClickCharacterorCallBack onClickCharacterorCallBack;
    public OnClickNoCharacterorCallBack onClickNoCharacterorCallBack;

    /// <summary>
    /// Character held by the current touch. _ProcessDown sets it to a friend; _ProcessUp reads it
    /// and resets it to null on the paths that issue a command.
    /// </summary>
    public static iCharacterControllerBaseInterface m_s_pClickCharacter = null;
    /// <summary>
    /// Last non-virtual character that received a tap command; it is kept after m_s_pClickCharacter
    /// is cleared.
    /// </summary>
    public static iCharacterControllerBaseInterface m_s_pPreClickCharacter = null;

    /// <summary>
    /// True while the drag slow-motion window is active. _ProcessKeep lowers Time.timeScale only
    /// while it is set, and _ProcessUp or OnLifeTimer reset it together with the scale.
    /// </summary>
    public bool m_bIsTimeScale;
    /// <summary>
    /// Timer node for the 2-second limit on the slow motion armed in ProcessSingleClickDownCommand.
    /// </summary>
    private ViTimeNode1 _LifeTimeNode = new ViTimeNode1();

    /// <summary>
    /// Path buffer filled by CalcPath during a drag. MoveToCommand performs its longer-range moves
    /// only while it holds fewer than 2 points.
    /// </summary>
    private List<Vector3> m_ListMovePath = new List<Vector3>();
    #endregion

    #region Property

    private static cInputCommandDist _mInstance = null;
    /// <summary>
    /// Created on first access; _mInstance is assigned nowhere else.
    /// </summary>
    public static cInputCommandDist Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new cInputCommandDist();
            return _mInstance;
        }
    }

    #endregion

    #region public method

    /// <summary>
    /// Stamps the real-time clock into the static last-attack time.
    /// </summary>
    public void Init()
    {
        mLastAttackCommandTime = Time.realtimeSinceStartup;
    }

    #endregion

    #region private method

    /// <summary>
    /// True when UIFrameCheck.UIProcessFlag is clear; the click and touch entry points test this so
    /// that input the UI is handling does not also reach the world.
    /// </summary>
    private bool _IsMouseEventDone()
    {
        return !UIFrameCheck.UIProcessFlag;
    }

    //单点点击，移动或攻击
    public void ProcessSingleClick(Vector3 ScreenPos, bool _dragging = false)
    {        
		Vector2 pos;
		pos.x = ScreenPos.x;
		pos.y = ScreenPos.y;

        // Taps that land on a UI widget stop here.
        if (UICamera.Raycast(ScreenPos))
        {
            return;
        }
        if (!_IsMouseEventDone())
        {
            return;
        }
        // Only the main-city and challenge states are handled; a tap in any other state is
        // ignored.
        switch (cGameChiefDispatcher.Instance.State)
        {
            case cGameChiefDispatcher.MainState.MAINCITYSTATE:
            case cGameChiefDispatcher.MainState.CHALLENGEMODESTATE:
                {

                    // Inside a battle tower the tap is ignored unless the player is at the tower's
                    // current battle place; other battle-progress types pass through.
                    if (GameWorld.Instance.Scene != null)
                    {
                        var battleprogress = GameWorld.Instance.Scene.GetBattleProgress();
                        if (battleprogress!=null)
                        {
                            var battleTower= battleprogress as BattleTowerSpace;
                            if (battleTower!=null)
                            {
                                if (!battleTower.IsCurBattlePlace())
                                {
                                    return;
                                    
                                }
                            }
                           
                        }
                       
                    }
				    if (!cGameChiefDispatcher.mChallengeSellteIsProcessing)   //结算界面开启时屏蔽点击事件
					    _ProcessSingleClick(ScreenPos, _dragging);
                    break;
                }
        };
    }

    public void ProcessSlideCenter(Vector3 ScreenPos)
    {
    }

    public void ProcessSlide(Vector3 ScreenPos_Start, Vector3 ScreenPos_End)
    {
    }

	/// <summary>
	/// In the main-city state a double tap does nothing. In challenge mode it faces the same
	/// battle-tower place check as single taps before the sprint.
	/// </summary>
	public void ProcessDoubleClick(Vector3 ScreenPos)
	{
	    switch (cGameChiefDispatcher.Instance.State)
	    {
            case cGameChiefDispatcher.MainState.MAINCITYSTATE:
	            break;
			case cGameChiefDispatcher.MainState.CHALLENGEMODESTATE:
			{
                if (GameWorld.Instance.Scene != null)
                {
                    var battleprogress = GameWorld.Instance.Scene.GetBattleProgress();
                    if (battleprogress != null)
                    {
                        var battleTower = battleprogress as BattleTowerSpace;
                        if (battleTower != null)
                        {
                            if (!battleTower.IsCurBattlePlace())
                            {
                                return;
                            }
                        }

                    }

                }
                    _ProcessDoubleClick(ScreenPos);
                    break;
                }
            default: break;

        };
	}
	//双击行走
    public void _ProcessDoubleClick(Vector3 ScreenPos)
    {
		if (UICamera.Raycast(ScreenPos))
        {
			return;
		}
		if (!_IsMouseEventDone())
        {
            return;
        }

        Ray mouseRay = cMainCameraManager.mMainCamera.ScreenPointToRay(ScreenPos);
        // A layer index shifted into a one-bit mask; for example, index 8 gives 256.
        int _ScreenLayerMask = 1 << UnityLayerAndTags.mUnityLayer_Ground_LayerIndex;

        RaycastHit hit;
        if (Physics.Raycast(mouseRay, out hit, float.PositiveInfinity, _ScreenLayerMask))
        {
            SprintCommand(hit.point);
        }
    }

    /// <summary>
    /// Double-tap detector that receives every tap. The first tap records its time and position in
    /// cInputSystem's static fields. A second tap within m_s_fDoubleTime seconds and closer than
    /// m_s_fdoubleDis pixels clears them and dispatches a double click instead of a single one. For
    /// example, with a window of 0.3, taps at 1.00 and 1.20 seconds a few pixels apart form a
    /// double click, and a third tap at 1.35 starts a new pair.
    /// </summary>
    public void ProcessDoubleClickPre(Vector2 ScreenPos)
    {
		Vector2 pos;
		pos.x = ScreenPos.x;
		pos.y = ScreenPos.y;

		if (UICamera.Raycast(ScreenPos))
        {
            return;
        }
        // Time since the stored first tap. The next check treats a stored time of 0 as "no pending
        // tap", so this value only matters once a first tap exists.
        float _deltaTime = Time.time - cInputSystem.m_s_fCurTime;

        //对当前时间与前次不同,将前次时间置空为当前时间
        if (cInputSystem.m_s_fCurTime == 0 || _deltaTime >= cInputSystem.m_s_fDoubleTime
            || cInputSystem.m_s_VecPrePos == Vector3.zero
            || cInputSystem.m_s_fdoubleDis <= Vector2.Distance(cInputSystem.m_s_VecPrePos, ScreenPos))
        {
		    cInputSystem.m_s_fCurTime = Time.time;
		    // The Vector2 is widened to a Vector3 with z = 0; a zero stored position serves as the
		    // "no tap" marker tested above.
		    cInputSystem.m_s_VecPrePos = ScreenPos;
        }
        else
        {
            //如果当前时间点距离上一次点击时间点差距小于两次点击时间最小差距 就判断双击有效
            if (_deltaTime < cInputSystem.m_s_fDoubleTime
                && cInputSystem.m_s_VecPrePos != Vector3.zero
                && cInputSystem.m_s_fdoubleDis > Vector2.Distance(cInputSystem.m_s_VecPrePos, ScreenPos))
            {
                // Reset so that a third quick tap starts a new pair instead of pairing again with
                // this one.
                cInputSystem.m_s_fCurTime = 0f;
                cInputSystem.m_s_VecPrePos = Vector3.zero;

                // The first tap of the pair already ran as a single click; this second tap only
                // triggers the double-click sprint, because of the return below.
                ProcessDoubleClick(ScreenPos);

                return;
            }

            cInputSystem.m_s_fCurTime = 0f;
            cInputSystem.m_s_VecPrePos = Vector3.zero;
        }

        // Reached for a tap that starts or restarts a pair.
        Instance.ProcessSingleClick(ScreenPos);
	}

	/// <summary>
	/// Resolves a tap after the gates. If the manual character's mock id names a valid skill
	/// character that is neither itself nor a friend, the tap is swallowed. Otherwise a ray against
	/// the enemy and neutral pick layers picks an attack target. Dragging skips that ray; a miss or
	/// a drag moves the manual character to the navigable point under the ray, first turning on the
	/// guard-hero formation state when auto play is off.
	/// </summary>
	public void _ProcessSingleClick(Vector3 ScreenPos, bool _dragging = false)
	{
        if (cCharacterManager.Instance != null)
        {
            if (cCharacterManager.Instance.Manual != null)
            {
                ulong Id = GameWorld.Instance.GetMockID(cCharacterManager.Instance.Manual.ID);
                bool bValidSkillCharacter = (Id != cCharacterManager.ErrorUniqueCharacterID) &&
                    Id != cCharacterManager.Instance.Manual.ID &&
                    !GameWorld.Instance.IsFriend(cCharacterManager.Instance.Manual.ID, Id) &&
                    cCharacterManager.SkillValidCharacter(Id);
                if (bValidSkillCharacter)
                {
                    return;
                }
            }
		}
        Ray cRay = cMainCameraManager.mMainCamera.ScreenPointToRay(ScreenPos);
        int _LayerMask = UnityLayerAndTags.mUnityLayer_Enemy_pick_LayerMask
            | UnityLayerAndTags.mUnityLayer_Neutral_pick_LayerMask;
        RaycastHit hit;
        
       // Dragging input never attacks, so a drag released over an enemy still counts as a move.
       if (!_dragging && Physics.Raycast(cRay, out hit, float.PositiveInfinity, _LayerMask))
	   {
		   ProcessSingleClickCommand(hit.collider.gameObject);
	   }
		else
		{
			Vector3 validPosition = NavigationCommon.GetValidNavPosition(cRay);
            // ERRORPOSITIONVEC3 marks a ray that found no navigable ground; the tap is then
            // dropped.
            if (validPosition != SectionCell.ERRORPOSITIONVEC3)
            {
                if (!ManualAutoPlayModuleManager.AutoPlay)
                {
                    if (GameWorld.Instance != null && GameWorld.Instance.Scene != null && GameWorld.Instance.Scene.GetBattleProgress() != null)
                    {
                        GameWorld.Instance.Scene.GetBattleProgress().FormationOpenGuardHeroState(true);
                    }
                }
                MoveToCommand(validPosition);
            }
        }
    }

    /// <summary>
    /// Attacks a picked enemy that is an available target. The manual character gets a
    /// normal-attack command; then it and the heroes at battle-progress indexes 1 and 2 receive the
    /// same target. The aim point is the enemy's shoot-target transform when it has one, otherwise
    /// the position of the collider object that was hit.
    /// </summary>
    private void ProcessSingleClickCommand(GameObject _damageObject)
    {
        if (cCharacterManager.Instance.Manual == null)
            return;
        var _Agent = _damageObject.GetComponent<PickAgent>();

        if (_Agent != null && _Agent.Owner.Camp == CharacterCamp.Camp_Enemy && _Agent.Owner.AvailableTarget == true)
        {
            cCharacterManager.Instance.Manual.NormalAttack_ManualCommand(_Agent.Owner.mCharacterID);
            // Looked up before the branch; if GetFriendCharacter returns null for either id, that
            // hero is simply skipped.
            ulong KnightId = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(1);
            ulong MagicianId = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(2);

            if (_Agent.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef == null)
            {
                GameWorld.Instance.Scene.GetBattleProgress().SetAttackTargetEffect(_Agent.Owner.ID);
                GameWorld.Instance.Scene.GetBattleProgress().FormationOpenGuardState(false);

                cCharacterManager.Instance.Manual.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                _damageObject.transform.position);
                iCharacterControllerBaseInterface pKnight = cCharacterManager.Instance.GetFriendCharacter(KnightId);
                iCharacterControllerBaseInterface pMagician = cCharacterManager.Instance.GetFriendCharacter(MagicianId);

                if (pKnight != null)
                {
                    pKnight.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                        _damageObject.transform.position);

                }

                if (pMagician != null)
                {
                    pMagician.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                        _damageObject.transform.position);
                }
            }
            else
            {
                GameWorld.Instance.Scene.GetBattleProgress().SetAttackTargetEffect(_Agent.Owner.ID);
                GameWorld.Instance.Scene.GetBattleProgress().FormationOpenGuardState(false);
                cCharacterManager.Instance.Manual.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                _Agent.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);
                iCharacterControllerBaseInterface pKnight = cCharacterManager.Instance.GetFriendCharacter(KnightId);
                iCharacterControllerBaseInterface pMagician = cCharacterManager.Instance.GetFriendCharacter(MagicianId);

                if (pKnight != null)
                {
                    pKnight.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                        _Agent.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);

                }

                if (pMagician != null)
                {
                    pMagician.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                        _Agent.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);
                }
            }
        }		
    }

    /// <summary>
    /// Sends a picked enemy target to one character: the manual character when no friend is held,
    /// otherwise whichever of hero 1, hero 2 or the manual character matches the held character by
    /// id. m_bIsInputMoveFinash is cleared before each target command.
    /// </summary>
    private void ProcessSingleClickUpCommand(GameObject _damageObject)
    {
        if (cCharacterManager.Instance.Manual == null)
            return;
        var _Agent = _damageObject.GetComponent<PickAgent>();


        if (_Agent != null && _Agent.Owner.Camp == CharacterCamp.Camp_Enemy && _Agent.Owner.AvailableTarget == true)
        {
            // No held friend: the manual character attacks, aiming at the shoot-target transform,
            // and ShowJiHuo marks the clicked object.
            if (m_s_pClickCharacter == null)
            {
                cCharacterManager.Instance.Manual.m_bIsInputMoveFinash = false;
                cCharacterManager.Instance.Manual.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                _Agent.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);
                UseInputFlagManager.ShowJiHuo(_damageObject.transform);
            }
            else
            {

                ulong KnightId = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(1);
                ulong MagicianId = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(2);
                if (m_s_pClickCharacter.ID == KnightId)
                {
                    iCharacterControllerBaseInterface pKnight = cCharacterManager.Instance.GetFriendCharacter(KnightId);


                    if (pKnight != null)
                    {
                        GameWorld.Instance.Scene.GetBattleProgress().SetAttackTargetEffect(_Agent.Owner.ID);
                        pKnight.m_bIsInputMoveFinash = false;
                        pKnight.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                            _damageObject.transform.position);
                        
                    }
                }
                if (m_s_pClickCharacter.ID == MagicianId)
                {
                    iCharacterControllerBaseInterface pMagician = cCharacterManager.Instance.GetFriendCharacter(MagicianId);
                    if (pMagician != null)
                    {
                        GameWorld.Instance.Scene.GetBattleProgress().SetAttackTargetEffect(_Agent.Owner.ID);
                        pMagician.m_bIsInputMoveFinash = false;
                        pMagician.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                            _damageObject.transform.position);
                        
                    }
                }
                if (m_s_pClickCharacter.ID == cCharacterManager.Instance.Manual.ID)
                {
                    GameWorld.Instance.Scene.GetBattleProgress().SetAttackTargetEffect(_Agent.Owner.ID);
                    cCharacterManager.Instance.Manual.m_bIsInputMoveFinash = false;
                    cCharacterManager.Instance.Manual.SelectAttackTarget_ManualCommand(_Agent.Owner.mCharacterID, _Agent.Owner.mCharacterRootGameObjectRef.transform.position,
                        _damageObject.transform.position);

                }
            }
        }		
    }

    /// <summary>
    /// Holds a picked friendly character in m_s_pClickCharacter for the rest of the touch. Outside
    /// JiangHu spaces it also shows the drag flag just above the character's top dummy point and
    /// starts slow motion, limited to 2 seconds by the life timer.
    /// </summary>
    private void ProcessSingleClickDownCommand(GameObject _damageObject)
    {
        if (cCharacterManager.Instance.Manual == null)
            return;
        var _Agent = _damageObject.GetComponent<PickAgent>();


        // Enemy and neutral picks are ignored here; touch down only grabs friends.
        if (_Agent != null && _Agent.Owner != null && _Agent.Owner.Camp == CharacterCamp.Camp_Friend)
        {
            m_s_pClickCharacter = _Agent.Owner;
            if (!GameWorld.Instance.IsJiangHuSpace())
            {
                Vector3 pos = m_s_pClickCharacter.GetDummyPoint(FutterTextType.TOP);
                
                pos.y += 0.1f;

                // In space type 1200, when GetGroundHeight returns -100 under the flag point, the
                // pick is released again: the flag hides and the held character is cleared, so the
                // rest of the touch behaves like an empty tap.
                if (GameWorld.Instance.GetSpaceType() == 1200)
                {
                    if (NavigationCommon.GetGroundHeight(new Vector2(pos.x, pos.z)) == -100.0F)
                    {
                        UseInputFlagManager.HideDrogFlag();
                        m_s_pClickCharacter = null;
                        return;
                    }
                }
                UseInputFlagManager.ShowDrogFlag(pos);
                m_bIsTimeScale = true;
                // Arms OnLifeTimer for 2 seconds later, so slow motion ends even if the finger
                // stays down.
                ViTimerInstance.SetTime(_LifeTimeNode, 2F, OnLifeTimer);
            }
        }
    }

    /// <summary>
    /// Sends a normal attack toward a world point for the manual character; blocked during movies
    /// and while manual input is disabled.
    /// </summary>
    private void AttackTargetPositionCommand(Vector3 TargetPos)
    {
        if (cCharacterManager.Instance.Manual == null)
            return;
        // 放映状态屏蔽主角的普通输入
        if (SceneLogicObjectManager.Movie || cInputSystem.DisableManualInput)
            return;

        cCharacterManager.Instance.Manual.NormalAttackTarget_ManualCommand(TargetPos);
    }

    /// <summary>
    /// Moves a tapped character unless a movie is playing, input is disabled, or the character is
    /// being knocked. While its AI is in a skill state, the move goes ahead only for skill 102213
    /// or a normal-type skill, and the character sent is the manual one, through the private
    /// MoveToCommand. In any other state the given character receives the manual-input move.
    /// Afterwards the attack-target effect hides, the move flag appears at the target, and the
    /// manual character's ground selection is set.
    /// </summary>
    public void ClickMoveToCommand(iCharacterControllerBaseInterface pCharacter, Vector3 TargetPosition)
    {
        if (pCharacter == null)
            return;
        // 放映状态屏蔽主角的普通输入
        if (SceneLogicObjectManager.Movie || cInputSystem.DisableManualInput)
            return;
        if (pCharacter.m_bIsKnock || pCharacter.KnockActionIsProcessing)
            return;

        if (pCharacter.AI.STATE == AIState.State.AISTATE_SKILL)
        {
            if(pCharacter.AI.AISkill != 102213 && pCharacter.AI.AISkillType != SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL)
                return;
            
            MoveToCommand(TargetPosition);
        }
        else
        {
            pCharacter.ExecManualCommand = true;
            pCharacter.MoveTo_Unity_ManualInputCommand(TargetPosition);
        }
        
        // Tells the auto-play flush logic that a click move has happened since its last check.
        EnemyAutoFlushAgent.ClickMovedSinceLastAutoPlayCheck = true;
        if(GameWorld.Instance.Scene.GetBattleProgress()!=null)
            GameWorld.Instance.Scene.GetBattleProgress().HideAttackTargetEffect();
        UseInputFlagManager.SetMoveTargetFlagPosition(TargetPosition);
        UseInputFlagManager.ShowMoveTargetFlag();
        cCharacterManager.Instance.Manual.SelectGroundPos_GroundCommand(TargetPosition);
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            //远程玩家操作主角真正移动
            RemoteSlavePlayerManager.EndMainPlayerNav(false);
        }
    }

    /// <summary>
    /// Drag-release move with three distance ranges, measured on the horizontal plane because the
    /// character's height is replaced by the target's. From 4 to 15 units, the character is placed
    /// through SetShunYiPos at the target, with manual skill 2000301 locked and its AI forced to
    /// think. Over 15, it first turns toward the target and the point is cut to 15 units along its
    /// facing. Under 4, it walks there and the move flag is shown. The first two ranges act only
    /// while m_ListMovePath holds fewer than 2 points.
    /// </summary>
    public void MoveToCommand(iCharacterControllerBaseInterface pCharacter, Vector3 TargetPosition, bool isShowMoveFlag = true)
    {
        if (pCharacter == null || pCharacter.AI == null|| pCharacter.mCharacterRootGameObjectRef == null)
            return;
        
        if (SceneLogicObjectManager.Movie || cInputSystem.DisableManualInput || pCharacter.m_bIsKnock ||  pCharacter.KnockActionIsProcessing||SeperatePersonMgr.instance.IsVirtualPerson(pCharacter.ID))
            return;

        pCharacter.ExecManualCommand = true;

        Vector3 charPos = pCharacter.RootPosition;
        charPos.y = TargetPosition.y;
        // Example: a character at (0, 5, 0) and a target at (9, 0, 12) give charPos (0, 0, 0) and
        // dis 15, which falls in the 4–15 range.
        float dis = Vector3.Distance(charPos, TargetPosition);

        pCharacter.m_bIsDrogEnd = true;
        bool isExistMoveMessage = false;
        if (dis >= 4 && dis <= 15)
        {
            if (m_ListMovePath.Count < 2)
            {
                isExistMoveMessage = true;
            }
            if (isExistMoveMessage)
            {
                pCharacter.SetShunYiPos(TargetPosition);
                pCharacter.LockManualSkill(2000301);
                pCharacter.AI.ForceThink(true);
            }
        }
        else if (dis > 15)
        {
            if (m_ListMovePath.Count < 2)
            {
                isExistMoveMessage = true;
            }
            if (isExistMoveMessage)
            {
                pCharacter.LookAt(TargetPosition);
                // For example, a target 40 units away becomes a point 15 units ahead of the
                // character's world position, in the direction LookAt has just set.
                TargetPosition = pCharacter.mWorldPosition + pCharacter.mCharacterRootGameObjectRef.transform.forward.normalized*15;
                pCharacter.SetShunYiPos(TargetPosition);
                pCharacter.LockManualSkill(2000301);
                pCharacter.AI.ForceThink(true);
            }
        }
        else
        {
            pCharacter.MoveTo_Unity_ManualInputCommand(TargetPosition);
            UseInputFlagManager.SetMoveTargetFlagPosition(TargetPosition);
            if (isShowMoveFlag)
            {
                UseInputFlagManager.ShowMoveTargetFlag();
            }
            if (cCharacterManager.Instance.Manual != null)
            {
                cCharacterManager.Instance.Manual.SelectGroundPos_GroundCommand(TargetPosition);
            }
        }
        // Runs for all three ranges, including when the path-count check issued no move.
        SpaceBattleProgress spaceBattle = GameWorld.Instance.Scene.GetBattleProgress();
        if (spaceBattle != null)
        {
            spaceBattle.HideAttackTargetEffect();
        }
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            //远程玩家操作主角真正移动
            RemoteSlavePlayerManager.EndMainPlayerNav(false);
        }
    }

    /// <summary>
    /// Tap move for the manual character, with the same gates as the other manual commands. It also
    /// hides the attack-target effect and sets the ground selection to the target. It expects
    /// battle progress to exist, since GetBattleProgress is used without a null check.
    /// </summary>
    private void MoveToCommand(Vector3 TargetPosition)
    {
        if (cCharacterManager.Instance.Manual == null)
            return;
        // 放映状态屏蔽主角的普通输入
        if (SceneLogicObjectManager.Movie || cInputSystem.DisableManualInput)
            return;

        cCharacterManager.Instance.Manual.MoveTo_Unity_ManualCommand(TargetPosition);
        GameWorld.Instance.Scene.GetBattleProgress().HideAttackTargetEffect();
        UseInputFlagManager.ShowMoveTargetFlag();

        cCharacterManager.Instance.Manual.SelectGroundPos_GroundCommand(TargetPosition);
    }

    /// <summary>
    /// Double-tap sprint for the manual character, with the same movie and disabled-input gates.
    /// </summary>
    private void SprintCommand(Vector3 SprintTarget)
    {
        if (cCharacterManager.Instance.Manual == null)
            return;
        // 放映状态屏蔽主角的普通输入
        if (SceneLogicObjectManager.Movie || cInputSystem.DisableManualInput)
            return;

        cCharacterManager.Instance.Manual.Sprint_ManualCommand(SprintTarget);
    }

	//公共调用接口
	public void _ProcessTouch(EnTouch entouch, Vector2 ScreenPos_Start)
	{
		if (_IsMouseEventDone() == false)
			return;
        //如果双方结算结束  触屏点击无效
        if (LevelConditionManager.IsSettle)
        {
            return;
        }
        switch (cGameChiefDispatcher.Instance.State)
        {
            case cGameChiefDispatcher.MainState.MAINCITYSTATE:
			case cGameChiefDispatcher.MainState.CHALLENGEMODESTATE:
			{
                //战斗过关限制是否可操作
                if (GameWorld.Instance.Scene != null)
                {
                    var battleprogress = GameWorld.Instance.Scene.GetBattleProgress();
                    if (battleprogress != null)
                    {
                        var battleTower = battleprogress as BattleTowerSpace;
                        if (battleTower != null)
                        {
                            if (!battleTower.IsCurBattlePlace())
                            {
                                return;

                            }
                        }

                    }

                }
				break;
			}
            default:
                break;
        };

		switch (entouch)
		{
			case EnTouch.EnTouch_Down:
                _ProcessDown(ScreenPos_Start);
				break;
			case EnTouch.EnTouch_Up:
                _ProcessUp(ScreenPos_Start);
				break;
			case EnTouch.EnTouch_Keep:
                _ProcessKeep(ScreenPos_Start);
				break;
		}
	}

    /// <summary>
    /// Starts a touch by clearing the held character and probing up to five screen points against
    /// the neutral and NPC pick layers: the exact point, then four diagonals half a finger width
    /// away. The first hit goes to ProcessSingleClickDownCommand and the probing stops. Ship-skill
    /// mode without a relation skill, arena spaces and UI hits end the call before anything is
    /// cleared.
    /// </summary>
    public void _ProcessDown(Vector2 ScreenPos_Start)
    {
        if ((GameSkillSelect.m_s_bIsExceShipSkill && !InRalationSkill)|| GameWorld.Instance.IsArenaSpace())
            return;

        if (UICamera.Raycast(ScreenPos_Start))
        {
            return;
        }

        int _monsterMask = UnityLayerAndTags.mUnityLayer_Neutral_pick_LayerMask;
		int _KongFuMask = UnityLayerAndTags.mUnityLayer_NPC_pick_LayerMask;
        
        // Cleared before probing, so a miss leaves no friend held over from an earlier touch.
        m_s_pClickCharacter = null;

        Vector2 offset;
        for (int index = 0; index < listOffsetPair.Count; ++index)
        {
            offset = listOffsetPair[index];
            // For example, with a half-offset of 94.5 pixels, a touch at (500, 300) probes (500,
            // 300), (594.5, 394.5), (594.5, 205.5), (405.5, 205.5) and (405.5, 394.5), in that
            // order.
            Vector2 vTempPos = ScreenPos_Start + offset * FingerScreenHalfOffset;
            
            RaycastHit hit;
            Ray mouseRay = cMainCameraManager.mMainCamera.ScreenPointToRay(vTempPos);

			if (Physics.Raycast(mouseRay, out hit, float.PositiveInfinity, _monsterMask | _KongFuMask))
            {
                ProcessSingleClickDownCommand(hit.collider.gameObject);
                break;
            }
        }
    }
    /// <summary>
    /// Ends a touch. It first hides the drag visuals and restores normal time. Then, in order, the
    /// tap may be swallowed by a UI hit, by ship-skill or arena mode, or by a hostile mock skill
    /// character; it may become a one-tap attack on an enemy or neutral; the click callbacks fire;
    /// finally the navigable point under the finger becomes a move for the manual or held
    /// character, or a skill position while a relation skill is active.
    /// </summary>
    public void _ProcessUp(Vector2 ScreenPos_Start)
    {
        UseInputFlagManager.HideDrogMove();
        UseInputFlagManager.HideDrogFlag();

        // Restored before any early return, so a tap that ends on UI cannot leave the game in slow
        // motion.
        if (m_bIsTimeScale)
        {
            Time.timeScale = 1.0F;
            m_bIsTimeScale = false;
        }

        if (UICamera.Raycast(ScreenPos_Start))
        {
            m_s_pClickCharacter = null;
            return;
        }

        // This return leaves m_s_pClickCharacter as it is; _ProcessDown clears it at the next
        // touch.
        if ((GameSkillSelect.m_s_bIsExceShipSkill && !_InRaltionSkill)|| GameWorld.Instance.IsArenaSpace())
        {
            return;
        }

        Ray mouseRay = cMainCameraManager.mMainCamera.ScreenPointToRay(ScreenPos_Start);
        
        // Same mock-id test as in _ProcessSingleClick, skipped while a relation skill runs. A
        // match records the held character as the previous pick and swallows the tap.
        if (cCharacterManager.Instance != null && cCharacterManager.Instance.Manual != null && _InRaltionSkill == false)
        {
            ulong Id = GameWorld.Instance.GetMockID(cCharacterManager.Instance.Manual.ID);
            bool bValidSkillCharacter = (Id != cCharacterManager.ErrorUniqueCharacterID) &&
                Id != cCharacterManager.Instance.Manual.ID &&
                !GameWorld.Instance.IsFriend(cCharacterManager.Instance.Manual.ID, Id) &&
                cCharacterManager.SkillValidCharacter(Id);
            if (bValidSkillCharacter)
            {
                if (m_s_pClickCharacter != null && !SeperatePersonMgr.instance.IsVirtualPerson(m_s_pClickCharacter.ID))
                {
                    m_s_pPreClickCharacter = m_s_pClickCharacter;
                }
                m_s_pClickCharacter = null;
                return;
            }
        }

        //鼠标一键战斗
        if (UICamera.CanClickMove)
        {
            int _unifiedMask = UnityLayerAndTags.mUnityLayer_Enemy_pick_LayerMask | UnityLayerAndTags.mUnityLayer_Neutral_pick_LayerMask;

            RaycastHit hit;
            // The one-tap attack applies only when no friend was grabbed on touch down and no
            // relation skill is active.
            if (m_s_pClickCharacter == null && _InRaltionSkill == false
                && cCharacterManager.Instance.Manual != null
                )
            {
                if (Physics.Raycast(mouseRay, out hit, float.PositiveInfinity, _unifiedMask))
                {
                    CharacterTrggerBase trigger = hit.collider.GetComponent<CharacterTrggerBase>();
                    // A trigger flagged isClickStopMainPlayerMove absorbs the tap: no attack and
                    // no move.
                    if (null != trigger && trigger.isClickStopMainPlayerMove)
                    {
                        return;
                    }

                    PickAgent _AgentPoint = hit.collider.gameObject.GetComponent<PickAgent>();
                    if (_AgentPoint == null || _AgentPoint.Owner == null || _AgentPoint.Owner.mCharacterRootGameObjectRef == null)
                    {
                        return;
                    }
                    m_ulAttackJiHuoId = _AgentPoint.Owner.mCharacterID;
                    cCharacterManager.Instance.Manual.m_bIsInputMoveFinash = false;
                    cCharacterManager.Instance.Manual.SelectAttackTarget_ManualCommand(_AgentPoint.Owner.mCharacterID, _AgentPoint.Owner.mCharacterRootGameObjectRef.transform.position,
                    _AgentPoint.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);
                    // Without battle progress, the manual character still gets its target, but the
                    // heroes at indexes 1 and 2, the marker cleanup and ShowJiHuo are all skipped.
                    if (GameWorld.Instance.Scene.GetBattleProgress() == null)
                    {
                        return;
                    }
                    

                    ulong KnightId = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(1);
                    ulong MagicianId = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(2);

                    iCharacterControllerBaseInterface pKnight = cCharacterManager.Instance.GetFriendCharacter(KnightId);
                    if (pKnight != null)
                    {
                        pKnight.m_bIsInputMoveFinash = false;
                        pKnight.SelectAttackTarget_ManualCommand(_AgentPoint.Owner.mCharacterID, _AgentPoint.Owner.mCharacterRootGameObjectRef.transform.position,
                            _AgentPoint.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);

                    }

                    // The variable is reused for the hero at index 2.
                    pKnight = cCharacterManager.Instance.GetFriendCharacter(MagicianId);
                    if (pKnight != null)
                    {
                        pKnight.m_bIsInputMoveFinash = false;
                        pKnight.SelectAttackTarget_ManualCommand(_AgentPoint.Owner.mCharacterID, _AgentPoint.Owner.mCharacterRootGameObjectRef.transform.position,
                            _AgentPoint.mBindingHitedAgentComponent.mShootTargetPositionTransformAgentRef.position);
                    }

                    // Clears the input markers before ShowJiHuo marks the attacked collider.
                    UseInputFlagManager.HideDrogMove();
                    UseInputFlagManager.HideMoveTargetFlag();
                    UseInputFlagManager.HideAttackFlag();
                    UseInputFlagManager.HideAllFlag();
                    UseInputFlagManager.HideDrogFlag();
                    UseInputFlagManager.HideFirePos();
					UseInputFlagManager.ShowJiHuo(hit.collider.gameObject.transform);
                    return;
				}
            }
        }
        // The callbacks fire before the move logic, receiving the held character or null.
        if (m_s_pClickCharacter != null)
        {
            if (onClickCharacterorCallBack != null)
                onClickCharacterorCallBack(m_s_pClickCharacter);
        }
        else
        {
            if (onClickNoCharacterorCallBack != null)
                onClickNoCharacterorCallBack(m_s_pClickCharacter);
        }
		
        // In JiangHu spaces a held character is not moved; the pick just ends.
        if (GameWorld.Instance.IsJiangHuSpace() && m_s_pClickCharacter!=null)
        {
            m_s_pClickCharacter = null;
            return;
        }
        
        Vector3 validPosition = NavigationCommon.GetValidNavPosition(mouseRay);

        if(validPosition != SectionCell.ERRORPOSITIONVEC3)
        {
            if (!ManualAutoPlayModuleManager.AutoPlay)
            {
                if (GameWorld.Instance != null && GameWorld.Instance.Scene != null && GameWorld.Instance.Scene.GetBattleProgress() != null)
                {
                    GameWorld.Instance.Scene.GetBattleProgress().FormationOpenGuardHeroState(true);
                    
                }
            }
            // No held character: any local-camp character locked to move toward an enemy is
            // unlocked and the distance tip hidden. Then, if UICamera.CanClickMove allows it, the
            // manual character goes to the tapped point through ClickMoveToCommand.
            if (m_s_pClickCharacter == null && _InRaltionSkill == false)
            {
                foreach(iCharacterControllerBaseInterface cter in cCharacterManager.Instance.LocalPlayerCampCharactersList)
                {
                    if(cter.m_IsLockMoveToEnemy)
                    {
                        cter.ResetLockSkillStata();
                        AllWndInstance.Instance.BattleWndInstance.HideDistanceTip();
                    }
                }
                if (cCharacterManager.Instance.Manual != null && UICamera.CanClickMove)
                {
                    m_s_pClickCharacter = cCharacterManager.Instance.Manual;
                    m_s_pClickCharacter.m_bIsInputMoveFinash = false;
                    ClickMoveToCommand(m_s_pClickCharacter, validPosition);
                    if (!SeperatePersonMgr.instance.IsVirtualPerson(m_s_pClickCharacter.ID))
                    {
                        m_s_pPreClickCharacter = m_s_pClickCharacter;
                    }
                    m_s_pClickCharacter = null;
                }
            }
            else
            {
				// When a remote player is held, the manual character, not the remote player, is
				// sent to the point.
				if (m_s_pClickCharacter is RemotePlayerController)
				{
                    cCharacterManager.Instance.Manual.m_bIsInputMoveFinash = false;
                    ClickMoveToCommand(cCharacterManager.Instance.Manual, validPosition);
				    if (!SeperatePersonMgr.instance.IsVirtualPerson(m_s_pClickCharacter.ID))
				    {
				        m_s_pPreClickCharacter = m_s_pClickCharacter;
				    }
				    m_s_pClickCharacter = null;
					return;
				}
                // A held local character uses the ranged MoveToCommand, so a drag starting from a
                // friend follows the 4–15 and over-15 rules.
                if (_InRaltionSkill == false)
                {
                    foreach (iCharacterControllerBaseInterface cter in cCharacterManager.Instance.LocalPlayerCampCharactersList)
                    {
                        if (cter.m_IsLockMoveToEnemy)
                        {
                            cter.ResetLockSkillStata();
                            AllWndInstance.Instance.BattleWndInstance.HideDistanceTip();
                        }
                    }
                    m_s_pClickCharacter.m_bIsInputMoveFinash = false;
                    MoveToCommand(m_s_pClickCharacter, validPosition);
                    if (!SeperatePersonMgr.instance.IsVirtualPerson(m_s_pClickCharacter.ID))
                    {
                        m_s_pPreClickCharacter = m_s_pClickCharacter;
                    }
                    m_s_pClickCharacter = null;
                }
                else
                {
                    // Relation skill: the point is snapped to the ground height found from its x
                    // and z before being stored for the skill FSM.
                    Vector2 tempPos;
                    tempPos.x = validPosition.x;
                    tempPos.y = validPosition.z;
                    validPosition.y = NavigationCommon.GetGroundHeight(tempPos);
                    TargetPos = new Vector3(validPosition.x, validPosition.y, validPosition.z);

                    PMHelper.SendEvent(CurrentActionController, FSM_Skill_Event_Name.SkillEvent_PostSkillPos);
                    m_s_pClickCharacter = null;
                }
            }
        }
    }

    /// <summary>
    /// Feeds a given point to the player skill FSM the same way a relation-skill tap does, without
    /// any raycast.
    /// </summary>
    public void shotRandomPos(Vector3 Pos)
    {
        TargetPos = Pos;
        PMHelper.SendEvent(CurrentActionController, FSM_Skill_Event_Name.SkillEvent_PostSkillPos);
    }

    /// <summary>
    /// Enemy-side version: stores the point in TargetEnemyPos and posts the same event to
    /// CurrentEnemyActionController.
    /// </summary>
    public void shotRandomEnemyPos(Vector3 Pos)
    {
        TargetEnemyPos = Pos;
        PMHelper.SendEvent(CurrentEnemyActionController, FSM_Skill_Event_Name.SkillEvent_PostSkillPos);
    }

    /// <summary>
    /// Tries up to five start points: the start itself, then four diagonal shifts of 0.5 on x and
    /// z. Each try calls NavigationCommon.CalcPath into the list. It returns true as soon as
    /// m_ListMovePath holds exactly one point, and false after all five tries. _ProcessKeep passes
    /// m_ListMovePath, so MoveToCommand reads the same list on release.
    /// </summary>
    private bool CalcPath(Vector3 _startPos, Vector3 _targetPos, ref List<Vector3> _pathNodes)
    {
        Vector2 offset;
        for (int index = 0; index < listOffsetPair.Count; ++index)
        {
            offset = listOffsetPair[index];

            Vector3 newStartPos = _startPos;
            newStartPos.x += offset.x * 0.5f;
            newStartPos.z += offset.y * 0.5f;

            NavigationCommon.CalcPath(newStartPos, _targetPos, ref _pathNodes);
            if (m_ListMovePath.Count == 1)
            {
                Debug.Log("i =============== 2 ");
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Per-frame drag handler: it deepens slow motion, updates the joystick, and, while a
    /// non-virtual friend is held, draws a drag line from that character to the navigable point
    /// under the finger. The line's start colour shows the outcome: orange when enemies are within
    /// the character's ManualField radius of that point, green when none are, red when the
    /// character is being knocked or the path check fails.
    /// </summary>
    public void _ProcessKeep(Vector2 ScreenPos_Start)
    {
        // The scale drops by twice the frame time while it is at least 0.3. For example, 1.0 − 2 ×
        // 0.016 gives 0.968 on a 60 fps frame. It stops just under 0.3, and _ProcessUp or
        // OnLifeTimer set it back to 1.
        if (m_bIsTimeScale && Time.timeScale >= 0.3f)
        {
            Time.timeScale -= 2.0F*Time.deltaTime;
        }

        if (HayJoystick.Instance) HayJoystick.Instance.UpdateDragging(ScreenPos_Start);

        Ray mouseRay = cMainCameraManager.mMainCamera.ScreenPointToRay(ScreenPos_Start);
            // Touching UI only hides the drag line; slow motion keeps running.
            if (UIExtension.IsTouchingUI())
            {
                UseInputFlagManager.HideDrogMove();
                return;
            }

            Color _startColor = new Color(255f, 255f, 255f);
            Color _endColor = new Color(255f, 255f, 255f);
            if (m_s_pClickCharacter != null && cCharacterManager.Instance.Manual != null && !SeperatePersonMgr.instance.IsVirtualPerson(m_s_pClickCharacter.ID))
            {
                if (SeperatePersonMgr.instance.IsVirtualPerson(m_s_pClickCharacter.ID))
                {
                    UseInputFlagManager.HideDrogMove();
                    return;
                }
                Vector3 terminalPoint = NavigationCommon.GetValidNavPosition(mouseRay);
                if (terminalPoint == SectionCell.ERRORPOSITIONVEC3)
                {
                    UseInputFlagManager.HideDrogMove();
                    return;
                }
                
                if (m_s_pClickCharacter != null || GameWorld.Instance.IsJiangHuSpace())
                {
                    bool hasMoveMessage = true;
                    if (m_s_pClickCharacter.KnockActionIsProcessing || m_s_pClickCharacter.m_bIsKnock)
                    {
                        hasMoveMessage = false;
                    }
					//增加距离路点的判断  小于一定数值不进行寻路
                    Vector3 tempvec = m_s_pClickCharacter.RootPosition;
                    tempvec.y = terminalPoint.y;
                    // Distance on the horizontal plane. Targets under 4 units skip the path check
                    // and count as reachable unless the character is being knocked.
                    if (Vector3.Distance(tempvec, terminalPoint) >= 4f)
                    {
                        hasMoveMessage = hasMoveMessage && CalcPath(m_s_pClickCharacter.RootPosition, terminalPoint, ref m_ListMovePath);
                    }
                    if (hasMoveMessage)
                    {
                        if (terminalPoint != SectionCell.ERRORPOSITIONVEC3)
                        {
                            // The colour depends on enemies near the drop point, not near the
                            // character.
                            List<ulong> nearbyCharacterList = GameWorld.Instance.RadiusEnemys(m_s_pClickCharacter.ID, terminalPoint, m_s_pClickCharacter.AI.Config.ManualField);
                            if (nearbyCharacterList.Count != 0)
                            {
                                _startColor.r = 206f / 255f;
                                _startColor.g = 139f / 255f;
                                _startColor.b = 18f / 255f;
                                UseInputFlagManager.SetDrogMoveColor(_startColor, _endColor);
                            }
                            else
                            {
                                _startColor.r = 26f / 255f;//绿色
                                _startColor.g = 159f / 255f;
                                _startColor.b = 27f / 255f;
                                UseInputFlagManager.SetDrogMoveColor(_startColor, _endColor);
                            }
                        }
                        GameWorld.Instance.Scene.GetBattleProgress().HideAttackTargetEffect();
                    }
                    else
                    {
                        _startColor.r = 1f;//红色
                        _startColor.g = 0f;
                        _startColor.b = 0f;
                        UseInputFlagManager.SetDrogMoveColor(_startColor, _endColor);
                        GameWorld.Instance.Scene.GetBattleProgress().HideAttackTargetEffect();
                    }
                }
                // The line starts 0.8 above the root and the flag sits 0.1 above the top dummy
                // point. A dead held character hides the line instead, and JiangHu spaces never
                // draw either.
                if (terminalPoint != SectionCell.ERRORPOSITIONVEC3)
                {
                    Vector3 begin = m_s_pClickCharacter.RootPosition;
                    Vector3 end = terminalPoint;
                    begin.y += 0.8f;
                    
                    Vector3 dragCircleCenter = m_s_pClickCharacter.GetDummyPoint(FutterTextType.TOP);
                    dragCircleCenter.y += 0.1f;
                    if (m_s_pClickCharacter.IsDead)
                    {
                        UseInputFlagManager.HideDrogMove();
                        return;
                    }
                    if (!GameWorld.Instance.IsJiangHuSpace())
                    {
                        UseInputFlagManager.ShowDrogFlag(dragCircleCenter);
                        UseInputFlagManager.ShowDrogMove(begin, end);
                    }
                }
            }
    }

    /// <summary>
    /// Fires 2 seconds after a friend is grabbed: it ends slow motion if it is still active,
    /// detaches the timer node and clears the flag.
    /// </summary>
    public void OnLifeTimer(ViTimeNodeInterface node)
    {
        if(m_bIsTimeScale)
        {
            Time.timeScale = 1f;
        }
        _LifeTimeNode.Detach();
        m_bIsTimeScale = false;
    }
    #endregion

    /// <summary>
    /// Replaces both callbacks at once; a second registration overwrites the first instead of
    /// adding to it.
    /// </summary>
    public void RegisterClickCharacterorCallBack(OnClickCharacterorCallBack callBack , OnClickNoCharacterorCallBack notClickCallBack)
    {
        onClickCharacterorCallBack = callBack;
        onClickNoCharacterorCallBack = notClickCallBack;
    }

    /// <summary>
    /// Clears both callbacks; _ProcessUp checks each for null before invoking it.
    /// </summary>
    public void UnRegisterClickCharacterorCallBack()
    {
        onClickCharacterorCallBack = null;
        onClickNoCharacterorCallBack = null;
    }

    /// <summary>
    /// Returns the manual character's world position, or Vector3.zero when there is no manual
    /// character.
    /// </summary>
    private Vector3 GetPlayerPosition()
    {
        if (cCharacterManager.Instance.Manual == null)
        {
            return Vector3.zero;
        }
        else
        {
            return cCharacterManager.Instance.Manual.mWorldPosition;
        }
    }
}
