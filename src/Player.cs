/*
 * Client-side entity for a player: it is filled from a server property stream and has many
 * handlers that take decoded message payloads and push them into UI windows, the scene and battle
 * state. StartProperty creates the property object, StartInViewData and OnPropertyUpdate read it,
 * and EndProperty releases it, so those calls must come in that order. Space-entry handlers follow
 * one pattern: GameWorld.LoadMap, then Scene.AddNpc, AddEnemy or AddFriend for each payload entry,
 * then the static LevelConditionManager.mTotalEnemyCount is set to the number of enemies to beat.
 * Result handlers fill a result window or a BattleRewardData and then call
 * cGameChiefDispatcher.EnterChallengeSellte with a settle mode, several of them through
 * GetChallengeSellteMode. Many handlers read LocalPlayer or LocalPlayerID instead of this, and
 * most shared state lives in statics and singletons rather than in the instance.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
public class Player : ViSimpleEntity<PlayerReceiveProperty>, ViEntity, ViRPCEntity
{
	/// <summary>
	/// Null until StartProperty runs and set back to null by EndProperty. OnPropertyUpdate
	/// dereferences it without a check, so property updates must only arrive between those two
	/// calls.
	/// </summary>
	private PlayerReceiveProperty _property;
	/// <summary>
	/// Set to true only by the one-argument AddNPC overload; nothing in this class sets it back to
	/// false.
	/// </summary>
	public bool _TestNpc = false;
	public uint CurrentChallengeNPCId;
	/// <summary>
	/// Only OnClearSpace writes this field, and it only sets it to true; nothing in this class
	/// clears it again.
	/// </summary>
	public bool EndGame;

	/// <summary>
	/// Handle passed to YuanBao.CallbackList.Attach in StartInViewData. The subscription it holds
	/// is what makes _OnYuanBaoUpdateCallBack run on each YuanBao change.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViRPCInvoker _RPC = new ViRPCInvoker();
	private ViTupleCaller _eventCaller = new ViTupleCaller();
	private bool firstOpen = true;

	public PlayerReceiveProperty Property
	{
		get
		{
			return _property;
		}
	}

	public ViRPCInvoker RPC
	{
		get
		{
			return _RPC;
		}
	}

	public ViTupleCaller Caller
	{
		get
		{
			return _eventCaller;
		}
	}

	/// <summary>
	/// A player counts as local when no local player can be resolved yet (no controller instance,
	/// or the controller holds no player). Otherwise it is a reference comparison, so a second
	/// Player object with the same ID is not treated as local.
	/// </summary>
	public bool IsLocalPlayer
	{
		get
		{
			if (LocalPlayer == null)
				return true;
			return object.ReferenceEquals(LocalPlayer, this);
		}
	}

    /// <summary>
    /// Resolved through the LocalPlayerControler singleton on every access and not cached, so it is
    /// null whenever that singleton is missing.
    /// </summary>
    public static Player LocalPlayer
	{
		get
		{
			if (LocalPlayerControler.Instance != null)
				return LocalPlayerControler.Instance.LocalPlayer;
			return null;
		}
	}

    /// <summary>
    /// Reads from LocalPlayer, not from this instance, so it needs LocalPlayer and its Property to
    /// be set. It keeps only records whose RechargeID lies in [30, 40): 29 and 40 are skipped, 30
    /// through 39 are kept. OnResponeSingleChargeRewardConfig uses the same range for ChargeID.
    /// </summary>
    public List<PlayerRechargeProperty> ListRechargeProperty
    {
        get
        {
            Debug.Log("Player.LocalPlayer.Property.PlayerRechargeList.Array count == " + Player.LocalPlayer.Property.PlayerRechargeList.Array.Count);
            List<PlayerRechargeProperty> list = new List<PlayerRechargeProperty>();
            foreach (var iter in Player.LocalPlayer.Property.PlayerRechargeList.Array)
            {
                PlayerRechargeProperty temp = iter.Value.Property;
                uint tempChargeId = (uint)temp.RechargeID;
                // Half-open range check; the uint cast means a negative RechargeID becomes a large
                // value and is skipped by the upper bound.
                if (tempChargeId < 30 || tempChargeId >= 40)
                {
                    continue;
                }

                list.Add(iter.Value.Property);
            }
            Debug.Log("Player.LocalPlayer.ListRechargeProperty count == " + list.Count);
            return list;
        }
    }
    public void OnResponePlayerHangShowResult(HangRewardItem HangReward)
    {
        AllWndInstance.Instance.GuaJiViewInstance.SetData(HangReward);
    }
    public void OnResponePalyerReveiveEventReward(List<RewardItems> rewardItems)
    {
      
        // The reward window is activated as a resident window first and then filled with the
        // items, the same activate-then-SetData order used by the other reward popups in this
        // class.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardItems, string.Empty, UIRewardShowViewComponent.TipType.GotReward, 0);
    }
    public void OnResponePalyerEnterHangShowSpace(uint SpaceID, List<int> HangBattleSpace)
    {
      
    }
	/// <summary>
	/// Returns 0 only when the controller singleton is missing. When the singleton exists it reads
	/// ID straight from its LocalPlayer, so callers rely on that player having been assigned.
	/// </summary>
	public static ulong LocalPlayerID
	{
		get
		{
			if (LocalPlayerControler.Instance != null)
				return LocalPlayerControler.Instance.LocalPlayer.ID;
			return 0;
		}
	}

	public void NotifyNetworkMessage(String funcname)
	{
	}

    public void OnResponePlayerReveiveHangResult(HangRewardItem HangReward)
    {
        
    }

	/// <summary>
	/// Reuses the existing property object if there is one and only creates it on first use. The
	/// channel mask, the stream and this entity as owner are passed on for the initial read.
	/// </summary>
	public void StartProperty(UInt16 channelMask, ViIStream IS)
	{
		if(_property == null)
			_property = new PlayerReceiveProperty();
		_property.StartProperty(channelMask, IS, this);
	}

	/// <summary>
	/// Reads the entry payload in a fixed order: position, yaw, then a list of vectors. The order
	/// must match the order the server writes, because the stream has no field tags. Afterwards it
	/// names the character and subscribes to YuanBao changes.
	/// </summary>
	public void StartInViewData(ViIStream IS)
	{
		ViVector3 pos = default(ViVector3);
		ViVector3Serialize.Read(IS, ref pos);

		float yaw;
		IS.Read(out yaw);

		List<ViVector3> block;
		ViVector3Serialize.Read(IS, out block);

		// Calls the single-argument OnEnterSpace overload with the decoded position; that overload
		// has an empty body in this class.
		OnEnterSpace(pos);

		float destYaw = (float)ArpgUtility.Yaw2Angle(yaw);
		Vector3 placePos = MathConvert.Convert(pos);

		// The character is looked up by this entity's ID through GameWorld and may not exist yet,
		// hence the null check before setting the name.
		iCharacterControllerBaseInterface kCharacter = GetCharacter();
		if (kCharacter != null)
		{
			kCharacter.SetCharacterName(Property.RoleName.Value);
		}

		// 订阅元宝修改事件
		Property.YuanBao.CallbackList.Attach(_yuanBaoUpdateCallBack, _OnYuanBaoUpdateCallBack);

	}

	/// <summary>
	/// Deactivates the character first, while the entity ID can still resolve it, then lets the
	/// property object detach itself from this owner before dropping the reference. The null check
	/// makes a repeated call leave the property side alone.
	/// </summary>
	public void EndProperty()
	{
		iCharacterControllerBaseInterface kCharacter = GetCharacter();
		if (kCharacter != null)
		{
			kCharacter.Deactived();
		}
		if(_property != null)
		{
			_property.EndProperty(this);
			_property = null;
		}
	}

	/// <summary>
	/// PreStart, Start and End do nothing but forward to the ViSimpleEntity base implementation.
	/// </summary>
	public void PreStart()
	{
		base.PreStart();
	}

	public void Start()
	{
		base.Start();
	}

	public void End()
	{
		base.End();
	}

	public void OnPropertyUpdateStart(byte channel)
	{
	}

	/// <summary>
	/// Forwards each channel update to the property object with this entity as owner. It throws if
	/// StartProperty has not run or EndProperty has already cleared the field.
	/// </summary>
	public void OnPropertyUpdate(byte channel, ViIStream IS)
	{
		_property.OnPropertyUpdate(channel, IS, this);
	}

	public void OnPropertyUpdateEnd(byte channel)
	{
	}

	public void OnEnterSpace(UInt32 spaceID, ViVector3 kPos, Int32 iMovieID)
	{		
	}
	public void OnEnterSpace(ViVector3 pos)
	{
	}

	public void OnEnterSpace(UInt32 SpaceID, List<SpaceNPCProperty> kList)
	{

	}

    /// <summary>
    /// Entering a battle space. For the tower space the server list is thrown away and rebuilt from
    /// the local TriggerObjectStruct table. The map is then loaded, every NPC is placed, and each
    /// one counts as an enemy unless its MonsterType is 8, 6 or 9.
    /// </summary>
    public void OnEnterBattleSpace(UInt32 SpaceID, List<SpaceNPCProperty> kList)
    {
        if (SpaceID == ConstValue.TowerSpaceId.Value)
        {
            // The caller's list is cleared in place, so the caller sees the rebuilt list
            // afterwards.
            kList.Clear();
            var datas = ViSealedDB<TriggerObjectStruct>.Datas;
            for (int i = 0; i < datas.Count; i++)
            {
                // The space is taken from the row ID by integer division by 1000000. For example,
                // row 2000015 gives 2 and is used when SpaceID is 2. Other lookups in this class
                // divide by 10000 instead.
                int spaceId = datas[i].ID / 1000000;
                if (spaceId == SpaceID)
                {
                    SpaceNPCProperty property = new SpaceNPCProperty();
                    property.ID = (uint)datas[i].ID;
                    property.TemplateID = (uint)datas[i].MonsterID;
                    kList.Add(property);
                }
            }

            TalkingDataGA.OnEvent("1012");

        }

        // For SpaceID 103 a tracking action is sent carrying the selected server id, the local
        // player id and the map id.
        if (SpaceID == 103)
        {
            TaiWanGameSdk.TrackAction("1-3finish", string.Format("{0}", AllWndInstance.Instance.LoginWndInstance.selectedServer.serverID), LocalPlayerID.ToString(), "MapID", SpaceID.ToString());
        }


        // Reset before the map load, the same as in OnEnterActivitySpace.
        UIRalationComponent.RalationTypeEnter = false;
        // The map is loaded with the NOTREADY main state before any NPC is added, so the scene the
        // NPCs go into belongs to the new space.
        GameWorld.Instance.LoadMap(SpaceID, cGameChiefDispatcher.MainState.NOTREADY);

        // The counter is static and survives across battles, so it is zeroed before this space's
        // enemies are counted.
        LevelConditionManager.mTotalEnemyCount = 0;
        for (Int32 i = 0; i < kList.Count; i++)
        {
            SpaceNPCProperty property = kList[i];
            GameWorld.Instance.Scene.AddNpc(property);

            // The MonsterBasic record is dereferenced directly, so every TemplateID in the list
            // must exist in that table.
            MonsterBasic mb = ViSealedDB<MonsterBasic>.Data(kList[i].TemplateID);
            if(mb.MonsterType != 8 && mb.MonsterType != 6 && mb.MonsterType!=9)
            {
                LevelConditionManager.mTotalEnemyCount++;
            }
        }
        TDGAMission.OnBegin((SpaceID).ToString());
    }

	public void OnEnterActivitySpace()
	{
	}

   

    /// <summary>
    /// Static temporary ID source for NPCs spawned by AddNPC. It starts at 1000000000, each spawned
    /// NPC takes the current value and moves it up by one, and all Player instances share it.
    /// </summary>
    private static UInt64 NPCTempID = 1000000000;

    /// <summary>
    /// Entering an activity space. In the sword-fight formation, when a hero is chosen and the
    /// activity is a sword fight, the first special servant becomes the single enemy and the second
    /// becomes the friend. Otherwise every NPC is placed and the first special servant becomes the
    /// friend. An analytics event is then chosen by activity type.
    /// </summary>
    public void OnEnterActivitySpace(UInt32 SpaceID, List<SpaceNPCProperty> kNPCList, List<ServantInPlayerProperty> kSpecialServantList)
    {
        UIRalationComponent.RalationTypeEnter = false;

        GameWorld.Instance.LoadMap(SpaceID, cGameChiefDispatcher.MainState.NOTREADY);
        // All four conditions must hold. The activitySpace null test sits here, but the switch
        // below reads activitySpace unconditionally, so that switch needs it set on every path.
        if (AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_LEVEL_ACTIVITY
            && AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero() != null
            && GameWorld.Instance.activitySpace != null
            && GameWorld.Instance.activitySpace.ActivityType.Value == (int)ACTIVITY_TYPE.ACTIVITY_TYPE_SWORDFIGHT)
        {
            // Index 0 is read without a count check, so in this branch the list must contain at
            // least one entry.
            GameWorld.Instance.Scene.AddEnemy(kSpecialServantList[0]);
            // A friend slot is always filled. A missing second entry, or one whose ID is 0,
            // becomes an empty ServantInPlayerProperty, so AddFriend runs exactly once.
            if ((kSpecialServantList.Count > 1) && (kSpecialServantList[1].ID != 0))
            {
                GameWorld.Instance.Scene.AddFriend(kSpecialServantList[1]);
            }
            else
            {
                GameWorld.Instance.Scene.AddFriend(new ServantInPlayerProperty());
            }
            // Only the single opponent has to be defeated in this mode.
            LevelConditionManager.mTotalEnemyCount = 1;

        }
        else
        {
            for (Int32 i = 0; i < kNPCList.Count; i++)
            {
                SpaceNPCProperty property = kNPCList[i];
                GameWorld.Instance.Scene.AddNpc(property);
            }
            // The same fallback as the sword-fight branch, but it uses index 0 because no enemy
            // servant was taken from this list.
            if ((kSpecialServantList.Count > 0) && (kSpecialServantList[0].ID != 0))
            {
                GameWorld.Instance.Scene.AddFriend(kSpecialServantList[0]);
            }
            else
            {
                GameWorld.Instance.Scene.AddFriend(new ServantInPlayerProperty());
            }
            // Every NPC counts here, with no MonsterType filter, unlike OnEnterBattleSpace.
            LevelConditionManager.mTotalEnemyCount = (uint)kNPCList.Count;
        }


        // Only the five listed activity types send an analytics event; any other type sends none.
        switch (GameWorld.Instance.activitySpace.ActivityType.Value)
        {
           
            case (int)ACTIVITY_TYPE.ACTIVITY_TYPE_SWORDFIGHT:
       
                TalkingDataGA.OnEvent("1006");
                break;
            case (int)ACTIVITY_TYPE.ACTIVITY_TYPE_BOSSINVADE:
           
                TalkingDataGA.OnEvent("1013");
                break;
            case (int)ACTIVITY_TYPE.ACTIVITY_TYPE_STARREBATE:
            
                TalkingDataGA.OnEvent("1015");
                break;
            case (int)ACTIVITY_TYPE.ACTIVITY_TYPE_TREASURE:
             
                TalkingDataGA.OnEvent("1016");
                break;
            case (int)ACTIVITY_TYPE.ACTIVITY_TYPE_KILLER:
           
                TalkingDataGA.OnEvent("1011");
                break;
        }

    }

	/// <summary>
	/// Arena entry. Every servant in kList is placed as an enemy, then the map's own trigger
	/// monsters come from GetPvPMonsterInfo. The enemy count is the number of those monsters with
	/// MonsterType 11 plus kList.Count. For example, 3 opposing servants plus a map with two
	/// type-11 monsters and one other monster gives 5.
	/// </summary>
	public void OnEnterArenaSpace(UInt32 SpaceID, List<ServantInPlayerProperty> kList, FriendSkillList kFriendSkillList)
	{
		GameWorld.Instance.LoadMap(SpaceID, cGameChiefDispatcher.MainState.NOTREADY);


		for (Int32 i = 0; i < kList.Count; i++)
		{
			ServantInPlayerProperty property = kList[i];
			GameWorld.Instance.Scene.AddEnemy(property);
		}

		// Zeroed before the type-11 monsters are counted. The servant count is added after the
		// loop, so the order of these steps does not change the total.
		LevelConditionManager.mTotalEnemyCount = 0;

		List<SpaceNPCProperty> list = GetPvPMonsterInfo();
		for (Int32 i = 0; i < list.Count; i++)
		{
			GameWorld.Instance.Scene.AddNpc(list[i]);

			if(ViSealedDB<MonsterBasic>.Data(list[i].TemplateID).MonsterType == 11)
			{
				LevelConditionManager.mTotalEnemyCount++;
			}
		}

        // The opposing side's ship skills come from the payload and are set before the count is
        // finished.
        BattleShipSkillMgr.Instance.InitEnemyShipSkill(kFriendSkillList);
		LevelConditionManager.mTotalEnemyCount += (uint)kList.Count;

        TalkingDataGA.OnEvent("1009");
	}



	/// <summary>
	/// Each NPC is registered twice: added to the scene and queued on the controller's create list.
	/// </summary>
	public void OnAddNPC(UInt32 SpaceID, List<SpaceNPCProperty> kList)
	{
		for (Int32 i = 0; i < kList.Count; i++)
		{
			GameWorld.Instance.Scene.AddNpc(kList[i]);
			LocalPlayerControler.Instance.CreateNPC(kList[i]);
		}
	}
	public void AddNPC(UInt32 uiTemplateID)
	{
		_TestNpc = true;
		AddNPC(uiTemplateID, 1);
	}

	/// <summary>
	/// Spawns iCount NPCs of one template at the character's current world position. Each gets the
	/// next temporary ID and is queued through LocalPlayer.CreateNPC. Example: with NPCTempID at
	/// 1000000000 and iCount 3, the IDs are 1000000000 to 1000000002 and the counter ends at
	/// 1000000003.
	/// </summary>
	public void AddNPC(UInt32 uiTemplateID, UInt32 iCount)
	{
		// cCharacterManager.Instance.Player is dereferenced without a check, so a character must
		// exist.
		ViVector3 vPlayerPos = MathConvert.Convert(cCharacterManager.Instance.Player.mWorldPosition);

		for (UInt32 i = 0; i < iCount; i++)
		{
			SpaceNPCProperty property = new SpaceNPCProperty();
			property.ID = NPCTempID;
			NPCTempID++;
			property.TemplateID = uiTemplateID;
			property.Pos = vPlayerPos;
			// The NPC is created through LocalPlayer, not through this instance, and only goes
			// onto the controller's create list, not straight into the scene.
			Player.LocalPlayer.CreateNPC(property);
		}
	}

	public void AddNPC(UInt32 uiTemplateID, UInt32 iCount, UInt32 iRadius)
	{
		ViVector3 vPlayerPos = MathConvert.Convert(cCharacterManager.Instance.Player.mWorldPosition);
	}

	/// <summary>
	/// Queues the property on the controller; OnAddNPC and AddNPC both reach the controller's
	/// create list.
	/// </summary>
	public void CreateNPC(SpaceNPCProperty kProperty)
	{
		LocalPlayerControler.Instance.AddCreateNpcList(kProperty);
	}

	/// <summary>
	/// Only acts when this entity is the local player. It clears enemies, leaves the scene and
	/// resets auto-play. In a big space with a live character it also records the character's
	/// position as MainCityBornPos.
	/// </summary>
	public void OnExitSpace(UInt32 spaceID)
	{
		if (ID == Player.LocalPlayerID)
		{
			GameEntityManager.ClearEnemyEntity();

			GameWorld.Instance.Scene.ExitSpace();
			ManualAutoPlayModuleManager.Instance.Reset();
            
            if (GameWorld.Instance.IsInBigSpace() && cCharacterManager.Instance.Player!=null)
            {
                GameWorld.Instance.Scene.MainCityBornPos = MathConvert.Convert(cCharacterManager.Instance.Player.mWorldPosition);
            }
		}
	}

	/// <summary>
	/// List overloads change dynamic navigation blocks in the scene; the single-int overloads below
	/// toggle one door object instead.
	/// </summary>
	public void OnAddBlockDoor(List<Int32> kBlockDoorPointList)
	{
		GameWorld.Instance.Scene.AddDynamicBlock(kBlockDoorPointList);
	}

	public void OnDelBlockDoor(List<Int32> kBlockDoorPointList)
	{
		GameWorld.Instance.Scene.DelDynamicBlock(kBlockDoorPointList);
	}

	/// <summary>
	/// The door id is cast to uint, so a negative value becomes a large unsigned id.
	/// </summary>
	public void OnAddBlockDoor(Int32 iBlockDoor)
	{
		SceneLogicObjectManager.Instance.ActivedDoorObject((uint)iBlockDoor);
	}

	public void OnDelBlockDoor(Int32 iBlockDoor)
	{
		SceneLogicObjectManager.Instance.DeactivedDoorObject((uint)iBlockDoor);
	}

	public string LastGm;
	/// <summary>
	/// Runs a command string and returns true only when an invoker accepts it. Strings of length 0
	/// or 1 are rejected, and a null string would throw on Length. LastGm is recorded before
	/// parsing, so it also holds commands that fail.
	/// </summary>
	public bool OnGMExec(string cmd)
	{
		if (cmd.Length <= 1)
			return false;

		LastGm = cmd;

		// Only commands starting with "." or "/" are parsed. The prefix stays part of the first
		// token, which is the command name passed to the invokers.
		if (cmd.StartsWith(".") || cmd.StartsWith("/"))
		{
			// Splits on spaces and drops empty entries. For example, "/additem  5 10" gives the
			// tokens "/additem", "5", "10", and the arguments are ["5", "10"].
			String[] param = cmd.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (param.Length > 0)
			{
				List<String> listParam = new List<String>();
				for (uint i = 1; i < param.Length; ++i)
					listParam.Add(param[i]);

				// The player invoker is tried first, always against LocalPlayer rather than this,
				// and the account invoker only when the player invoker returns false.
				if (PlayerCommandInvoker.Exec(LocalPlayer, param[0], listParam))
					return true;
				else if (AccountCommandInvoker.Exec(Account.Instance, param[0], listParam))
					return true;
			}
			return false;
		}

		return false;
	}
	/// <summary>
	/// The int is cast straight to ViLogLevel without a range check, so values outside the enum are
	/// stored unchanged.
	/// </summary>
	public void SetLogLevel(int logLevel)
	{
		ViLogLevel newLogLevel = (ViLogLevel)logLevel;
		ViDebuger.LogLevel = newLogLevel;
	}

	public void Test(int iTest)
	{
	}

	public void Test(int iVal1, int iVal2)
	{
	}

	public void DisplayGrid(UInt32 value)
	{
		GameWorld.Instance.DisplayGrid = value;
	}
	public void DisplayBlock(UInt32 value)
	{
		GameWorld.Instance.DisplayBlock = value;
	}
	public void DisplayPath(UInt32 value)
	{
		GameWorld.Instance.DisplayPath = value;
	}
	/// <summary>
	/// Swaps axes on the way out: world z goes to y and world y goes to z. Returns a zero vector
	/// when there is no character.
	/// </summary>
	public ViVector3 GetPosition()
	{
		ViVector3 pos = new ViVector3();
		if (cCharacterManager.Instance.Player != null)
		{
			pos.x = cCharacterManager.Instance.Player.mWorldPosition.x;
			pos.y = cCharacterManager.Instance.Player.mWorldPosition.z;
			pos.z = cCharacterManager.Instance.Player.mWorldPosition.y;
		}
		return pos;
	}


	public void PrintPos()
	{
		if (cCharacterManager.Instance.Player != null)
		{
			ViVector3 kPos = new ViVector3(cCharacterManager.Instance.Player.mWorldPosition.x, cCharacterManager.Instance.Player.mWorldPosition.z);
		}
	}


	/// <summary>
	/// Uses the two-argument constructor with world x and world z. Unlike GetPosition there is no
	/// null check, so a character must exist.
	/// </summary>
	public ViVector3 GetPlayerPos()
	{
		return new ViVector3(
				cCharacterManager.Instance.Player.mWorldPosition.x,
				cCharacterManager.Instance.Player.mWorldPosition.z);
	}

	private bool _NeedUpdateMoveTo = false;
	private float _LastUpdatePosTime = 0;
	/// <summary>
	/// Accumulates frame time and resets once more than 0.5 s has built up. With 0.2 s frames the
	/// totals are 0.2, 0.4, 0.6, and the reset happens on the third frame.
	/// </summary>
	public void UpdateReqMoveTo(float deltaTime)
	{
		_LastUpdatePosTime += deltaTime;
		if (_LastUpdatePosTime <= 0.5f)
		{
			return;
		}

		_LastUpdatePosTime = 0;
	}

	private ViVector3 _LastReqMoveTo = new ViVector3();
	
	public static void PrintRoute(List<ViVector3> route, ViVector3 beginPos, ViVector3 endPos)
	{
		foreach (var item in route)
		{
		}
	}

	public void REQ_MoveTo(ViVector3 kViVvector)
	{
	}

	/// <summary>
	/// Casts the spell through the local character's manual special-skill command, and does nothing
	/// when there is no character.
	/// </summary>
	public void DoOwnSpell(int SpellID)
	{
		if (cCharacterManager.Instance.Player != null)
		{
			cCharacterManager.Instance.Player.SpecialSkillTarget_ManualCommand(SpellID);
		}
	}

	public void OnHitEntity(UInt32 SpellId, int Damage, GameUnit kTarget, int HitType)
	{
		if (kTarget != null)
		{
		}
	}

	public void ActiveAreaTrigger(UInt32 uiTriggerID)
	{
	}

	public void DeactiveAreaTrigger(UInt32 uiTriggerID)
	{
	}

	public void StartMovie(UInt32 uiMovieID)
	{
	}

	public void EndMovie(UInt32 uiMovieID)
	{
	}

    public void EndMovie()
    {
    }

    public void EndCaveEnterMovie()
    {
        GameWorld.Instance.ResumeAI();
    }
	

	public void UpdateNPCFocus(UInt64 kEntityID, UInt64 kTargetID)
	{
	}

	public void REQ_Dash(ViVector3 kPos, float yaw)
	{
	}

	public void OnDash(ViVector3 kPos, float yaw)
	{

	}

    /// <summary>
    /// The sweep result list is passed before the extra rewards, the reverse of this method's
    /// parameter order.
    /// </summary>
    public void OnSpaceSweepResult(UInt32 SpaceID, List<RewardItems> ExtraRewardItemList, List<ClearSpaceResultProperty> ClearSpaceResultList )
    {
        AllWndInstance.Instance.LevelInfoWndInstance.OnSweepResult(SpaceID, ClearSpaceResultList, ExtraRewardItemList);
    }

    /// <summary>
    /// Only the last drop index is used, and the list must be non-empty or the index read fails.
    /// For example, [2, 5, 7] passes 7 to the turntable window.
    /// </summary>
    public void OnResponeTurnable(List<UInt32> DropIndexList, List<RewardItems> RewardItemsList)
    {
        UInt32 LastIndex = DropIndexList[DropIndexList.Count - 1];   
        AllWndInstance.Instance.ActivityTurnTableWndInstance.SetRewardItemsList(RewardItemsList, (int)LastIndex);
    }

    public void OnResponeTurnableConfig(byte IsEnd, UInt32 ActionType, UInt64 TimeStamp, TurntableDataProperty TurntableDataConifg)
    {
        AllWndInstance.Instance.ActivityTurnTableWndInstance.SetTurntableData(TurntableDataConifg);
    }

    public void OnResponePlayerTurntableRankList(int RankValue, List<TurntableRankProperty> TurntableRankPropertyList)
    {
        AllWndInstance.Instance.ActivityTurnTableWndInstance.SetTurntableRankData(RankValue, TurntableRankPropertyList);
    }

    public void OnResponePlayerWulinDetailRankList(int RankValu, List<WulinDetailRankProperty> WulinDetailRankPropertyLis)
    {
        AllWndInstance.Instance.WuLinRankWndInstance.Comp.UpDateDayDetailRankRankInfo(RankValu, WulinDetailRankPropertyLis);
    }
    public void OnResponePlayerWulinMasterRankList(int RankValu, List<WulinMasterRankProperty> WulinMasterRankPropertyList)
    {
        AllWndInstance.Instance.WuLinRankWndInstance.Comp.UpDateMasterRankInfo(RankValu, WulinMasterRankPropertyList);
    }
    
    /// <summary>
    /// Finds the first tab with AccumulateType &gt; 0 whose header ID matches actionID and hands it
    /// the first reward entry, so the list must be non-empty once a tab matches. The as-cast
    /// expects that tab's component to be an ActivityAccumulateViewComponent.
    /// </summary>
    public void OnResponeAccumulateActionConfig(byte isEnd, UInt32 actionType, UInt64 timeStamp, UInt32 actionID, List<AccumulateRewardDataProperty> accumulateRewardDataList)
    {
        for (int i = 0; i < ActivityManager.Instance.listTabData.Count; i++)
        {
            ActivityTabData tempData = ActivityManager.Instance.listTabData[i];
            if (tempData.ahp.AccumulateType > 0)
            {
                if (tempData.ahp.ID == actionID)
                {
                    (tempData.comp as ActivityAccumulateViewComponent).SetData(timeStamp, accumulateRewardDataList[0]);
                    break;
                }
            }
        }
    }

    public void OnResponeLevelLimitChargeGiftConfig(byte IsEnd, UInt32 ActionType, UInt64 TimeStamp, List<LevelLimitChargeGiftDataProperty> LevelLimitChargeGiftDataPropertyList)
    {
        TimeLimitRechargeManger.Instance.AddInTabData(ActionType, LevelLimitChargeGiftDataPropertyList);
    }

    /// <summary>
    /// Level clear. Flag 1 kills all enemies and shows the level result; any other flag shows a
    /// loss through the sport settle window. Both paths then re-enable manual input, idle the
    /// characters, give the cave settle window the space id and enter settlement. EndGame is set
    /// last.
    /// </summary>
    public void OnClearSpace(ClearSpaceResultProperty kRet)
	{
		if (kRet.Flag == 1)
		{
           cCharacterManager.Instance.KillAllEnmey();

			AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_LEVEL, kRet);
		}
		else
		{
			BattleRewardData data = new BattleRewardData();
			data.IsWin = false;
			AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
		}
        cInputSystem.DisableManualInput = false;
        cCharacterManager.Instance.StopToIdle();

        AllWndInstance.Instance.SettleCaveLayerWndInastace.SetMapID(kRet.SpaceID);

        // The win flag passed here is Flag == 1, while the mode comes from GetChallengeSellteMode,
        // which maps every Flag >= 1 to a victory mode and 0 or below to NORMAL_FAIL.
        cGameChiefDispatcher.Instance.EnterChallengeSellte(kRet.Flag==1, GetChallengeSellteMode(kRet.Flag));

        EndGame = true;
    }

	/// <summary>
	/// Activity battle result. A sweep (IsSweepFight 1) builds one ClearSpaceResultProperty and
	/// opens the sweep window with no battle. Otherwise sword-fight results are turned into a
	/// grab-style result, and all other activities show the activity or level result window before
	/// settling.
	/// </summary>
	public void OnActivityBattleResult(ActivityBattleResult Ret,byte IsSweepFight)
	{
        HayDebug.Log("OnActivityBattleResult:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::");
        if (IsSweepFight == 1)
        {
            List<ClearSpaceResultProperty> ClearSpaceResultList = new List<ClearSpaceResultProperty>();
            ClearSpaceResultProperty property = new ClearSpaceResultProperty();
            property.PlayerExp = Ret.AddTeamExp;
            // The sweep entry is given SpaceID 103 and Star 0, while the sweep window is keyed by
            // the current cGameChiefDispatcher.MapID.
            property.SpaceID = 103;
            property.Star = 0;
            property.BattleDropPropertyList = Ret.BattleDropItemList;
            ClearSpaceResultList.Add(property);
            AllWndInstance.Instance.ActivityWndWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP);
            AllWndInstance.Instance.LevelSweepWndInstance.SetData((uint)cGameChiefDispatcher.MapID, ClearSpaceResultList, new List<RewardItems>());
        }
        else
        {
            if (Ret.FightResult == 1)
            {
                cCharacterManager.Instance.KillAllEnmey();
            }


            if (GameWorld.Instance.activitySpace.ActivityType.Value == (int)ACTIVITY_TYPE.ACTIVITY_TYPE_SWORDFIGHT)
            {
                RobFightResult robResult = new RobFightResult();
                robResult.FightDropItemList = new List<FightDropItem>();
                robResult.FightResult = Ret.FightResult; ;
                // The item id is the chosen hero's ID plus 100000; for example, hero 12 gives
                // 100012. GetUseHero must return a hero here.
                robResult.ItemID = (uint)(AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero().ID + 100000);

                // Three identical hero drops are created, each with BeOwner 1.
                for (int i = 0; i < 3; i++)
                {
                    FightDropItem itemData = new FightDropItem();
                    itemData.ItemType = (int)GameItemType.GAME_ITEM_TYPE_HERO;
                    itemData.ItemID = (uint)(AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero().ID + 100000);
                    itemData.BeOwner = 1;
                    robResult.FightDropItemList.Add(itemData);
                }

                AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_GRAB, robResult);
                BattleRewardData data = new BattleRewardData();
                data.IsWin = Ret.FightResult == 1 ? true : false;

                if (data.IsWin)
                {
                    for (int i = 0; i < robResult.FightDropItemList.Count; i++)
                    {
                        SettleItemDataBase dataCommon = new SettleItemDataBase();
                        dataCommon.ItemType = (BaseCommonItemEnum)GetCommonItemType(robResult.FightDropItemList[i].ItemType);
                        dataCommon.ItemTemplate = (int)robResult.FightDropItemList[i].ItemID;
                        data.RewaredsList.Add(dataCommon);
                        // Every drop built above has BeOwner 1, so rewardIndex ends as the last
                        // index, 2.
                        if (robResult.FightDropItemList[i].BeOwner > 0)
                        {
                            data.rewardIndex = i;
                        }
                    }

                    {
                        SettleItemDataBase dataCommon = new SettleItemDataBase();
                        dataCommon.Num = 1;
                        dataCommon.ItemTemplate = (int)robResult.ItemID;
                        dataCommon.ItemType = BaseCommonItemEnum.ServantChip;
                        data.NormalReward.Add(dataCommon);
                    }
                }

                AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
                cGameChiefDispatcher.Instance.EnterChallengeSellte(robResult.FightResult == 1, GetChallengeSellteMode(robResult.FightResult));
            }
            else
            {
                // For a win the activity result type is shown; for a loss the level result type is
                // shown, plus a loss entry and ShowFail.
                if (Ret.FightResult == 1)
                {

                    if (GameWorld.Instance.activitySpace.ActivityType.Value == (int)ACTIVITY_TYPE.ACTIVITY_TYPE_KILLER ||
                        GameWorld.Instance.activitySpace.ActivityType.Value == (int)ACTIVITY_TYPE.ACTIVITY_TYPE_BOSSINVADE ||
                        GameWorld.Instance.activitySpace.ActivityType.Value == (int)ACTIVITY_TYPE.ACTIVITY_TYPE_RESCUE)
                    {
                        AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_ACTIVITY, Ret);
                    }
                    else
                    {
                        AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_ACTIVITY, Ret);
                    }
                }
                else
                {
                    AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_LEVEL, Ret);
                    BattleRewardData data = new BattleRewardData();
                    data.IsWin = false;
                    AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
                    AllWndInstance.Instance.SettleAccountWndInstance.ShowFail();
                }
                cGameChiefDispatcher.Instance.EnterChallengeSellte(Ret.FightResult == 1, GetChallengeSellteMode(Ret.FightResult));
            }
        }
    }

    /// <summary>
    /// Craft or tower battle result by FightResult. 0 is a loss: the battle UI is torn down, AI is
    /// paused and normal-fail settlement is entered. 3 merges the stored tower rewards and enters
    /// tower victory. Any other value plays the end effect and hands over to the tower task or
    /// level state machine, without calling EnterChallengeSellte here.
    /// </summary>
    public void OnResponePlayerFightResult(CraftBattleResult kCraftBattleResult)
    {
        if (kCraftBattleResult.FightResult == 0)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
            if (LevelMainLogicModule.MainController != null && LevelMainLogicModule.MainController.gameObject != null)
                LevelMainLogicModule.MainController.gameObject.SetActive(false);

            GameWorld.Instance.PauseAI();

            BattleRewardData data = new BattleRewardData();
            data.IsWin = false;
            AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
            cGameChiefDispatcher.Instance.EnterChallengeSellte(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL);
        }
        else if (kCraftBattleResult.FightResult == 3)
        {
            // Items stored earlier by OnPlayerReceiveCraftItems are appended to this result's
            // treasure list.
            for (int i = 0; i < AllWndInstance.Instance.TowerEntranceWndInstance.rewardItemList.Count; ++i)
            {
                kCraftBattleResult.TreasureItemsList.Add(AllWndInstance.Instance.TowerEntranceWndInstance.rewardItemList[i]);
            }
            // A new empty list replaces the stored one, so the same items are not merged into a
            // later result.
            AllWndInstance.Instance.TowerEntranceWndInstance.rewardItemList = new List<RewardItems>();

            AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_TOWER, kCraftBattleResult);
            UIBattleDAL.Instance.HideTowerBattleUI();
            cGameChiefDispatcher.Instance.EnterChallengeSellte(true, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY);
        }
        else//胜利
        {
            AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleEnd", 0.1f, 2f);
            // With stars to settle, the HUD plays the task settlement; otherwise the level state
            // machine gets the settle-over event straight away.
            if (TowerBattleTaskManager.Instance.rewardStarCount > 0)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.playTowerTaskSettle();
            }else
            {
                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TowerBattleSettleOver);
            }
        }
    }

    /// <summary>
    /// Stores the list by reference; the FightResult 3 branch above consumes it.
    /// </summary>
    public void OnPlayerReceiveCraftItems(List<RewardItems> rewardItemList)
    {
        AllWndInstance.Instance.TowerEntranceWndInstance.rewardItemList = rewardItemList;
    }

    /// <summary>
    /// Any ret &gt;= 1 is a victory, and the mode is picked by space type in a fixed order:
    /// activity (sword fight or other activity), then tower, then story fight, then normal. ret
    /// &lt;= 0 gives NORMAL_FAIL. For example, ret 2 in a tower space gives TOWER_VICTORY;
    /// OnClearCaveFloor passes 2.
    /// </summary>
    public cGameChiefDispatcher.ChallengeSellteMode GetChallengeSellteMode(int ret)
	{
		cGameChiefDispatcher.ChallengeSellteMode mode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY;
		if (ret >= 1)
		{
			if (GameWorld.Instance.IsActivitySpace())
			{
				if (GameWorld.Instance.activitySpace.ActivityType.Value == (int)ACTIVITY_TYPE.ACTIVITY_TYPE_SWORDFIGHT)
				{
					mode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_VICTORY;
				}
				else
				{
                    mode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_VICTORY;
				}
			}
			else if (GameWorld.Instance.IsTowerSpace())
			{
				mode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY;
			}
            else if(GameWorld.Instance.IsStoryFightSpace())
            {
                mode =  cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_STORE;
            }

			else
			{
				mode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY;
			}
		}
		else
		{
			mode = cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL;
		}

		return mode;
	}
	/// <summary>
	/// Sends the controller's ping statistics to the server unchanged and shows them locally. Min,
	/// average and max are divided by 1000, and the sum by 1000000, before display.
	/// </summary>
	public void PingStat()
	{
		if (LocalPlayerControler.Instance != null)
		{
			LocalPlayerControler.PingStat state = LocalPlayerControler.Instance.GetPingStat();
			PlayerCellInvoker.PingStat(this, state._pingMinTime, state._pingAveTime, state._pingMaxTime, state._pingTimeSum);
			GameApplication.Instance.SetPingStat("Min:" + state._pingMinTime / 1000
				+ " Ave:" + state._pingAveTime / 1000
				+ " Max:" + state._pingMaxTime / 1000
				+ " total:" + state._pingTimeSum / 1000000);
		}
	}

	public void SetCamera(float angle, float height, float fov, float offset)
	{
		cMainCameraManager.Instance.SetCamera(angle, height, fov, offset);
	}
	//角度
	public void SetCamera1(float angle)
	{
		cMainCameraManager.Instance.SetCameraAngle(angle);
	}
	//高度
	public void SetCamera2(float height)
	{
		cMainCameraManager.Instance.SetCameraHeight(height);
	}
	//fov
	public void SetCamera3(float offset)
	{
		// 这是offset变成了fov,修改后值没变
		cMainCameraManager.Instance.SetCameraFov(offset);
	}
	//offset
	public void SetCamera4(float fov)
	{
		// 这是fov变成了offset,修改后值没变
		cMainCameraManager.Instance.SetCameraOffset(fov);

	}

	/// <summary>
	/// The argument is a percentage: 100 gives a time scale of 1.0, 50 gives 0.5 and 0 stops scaled
	/// time.
	/// </summary>
	public void TimeScale(int iScale)
	{
		Time.timeScale = iScale * 0.01f;
	}

	/// <summary>
	/// Looks up the NPC's navigation position by template and moves the local servant's character
	/// there, doing nothing when that character is missing.
	/// </summary>
	public void MoveToNPC(UInt32 NPCTemplateID)
	{
		Vector3 pos = NPCNavPosition.GetPos(NPCTemplateID);

		iCharacterControllerBaseInterface controller = GameWorld.Instance.GetCharacter(LocalPlayerControler.Instance.GetLocalServantID());
		if (controller != null)
		{
			controller.MoveToNPC_ManualCommand(pos, 1, NPCTemplateID);
		}
		else
		{
		}
	}

	/// <summary>
	/// Registers the group with the auto-play manager using 0, the converted position and a radius
	/// argument of 1.9.
	/// </summary>
	public void OnAddGroupNPC(Int32 iGroupID, ViVector3 kPos)
	{
		ManualAutoPlayModuleManager.SetEnemyGroup(iGroupID, 0, MathConvert.Convert(kPos), 1.9f);
	}

	/// <summary>
	/// Walks every entity in the entity manager; the as-cast filters to Servant instances, and only
	/// those have their AI ended.
	/// </summary>
	public void EndAllServantAI()
	{
		var allE = GameApplication.Instance.EntityManager.Entitys;
		foreach (var a in allE)
		{
			var ser = a.Value as Servant;
			if (ser != null)
			{
				ser.EndAI();
			}
		}
	}

	public float GetSwitchPetCDTime()
	{
		return (float)ConstValue.VALUE_SWITCHPET_CD;
	}

	public float Radius()
	{
		return (float)ConstValue.VALUE_PlayBodyRadius;
	}

	public void OnClearCaveFloor(float value)
	{
		AllWndInstance.Instance.SettleCaveLayerWndInastace.SetData(value);

		cGameChiefDispatcher.Instance.EnterChallengeSellte(true, GetChallengeSellteMode(2));
	}

	/// <summary>
	/// Returns true without doing anything with its arguments.
	/// </summary>
	public static bool AddBuff(Int32 iSpellTemplateID, Int32 iSpellID, Int32 BuffTemplateID, UInt64 uiCasterID, UInt64 uiTargetID)
	{
		return true;
	}
	public Faction GetFaction()
	{
		return Faction.FRIEND;
	}

	/// <summary>
	/// Each servant's ID is compared as a long, so the ulong argument is cast. Values above
	/// long.MaxValue become negative before the comparison.
	/// </summary>
	public bool IsServant(UInt64 id)
	{
		for (int i = 0; i < this.Property.ServantInPlayerPropertyList.Count; i++)
		{
			if (this.Property.ServantInPlayerPropertyList[i].Property.ID.Value == (long)id)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// ModValue and SetValue both resolve the battle entity by servant template and silently do
	/// nothing when none is found. The property id is cast to PropertyIndex without a range check.
	/// </summary>
	public void ModValue(UInt32 uiServantTemplateID, UInt32 iPropertyID, Int32 iValue)
	{
		GameBattleEntity kBattleEntity = LocalPlayerControler.Instance.GetBattleEntityByTemplate(uiServantTemplateID);
		if (kBattleEntity != null)
		{
			kBattleEntity.ModValue((PropertyIndex)iPropertyID, iValue);
		}
	}

	public void SetValue(UInt32 uiServantTemplateID, UInt32 iPropertyID, Int32 iValue)
	{
		GameBattleEntity kBattleEntity = LocalPlayerControler.Instance.GetBattleEntityByTemplate(uiServantTemplateID);
		if(kBattleEntity != null)
		{
			kBattleEntity.TestSetValue((PropertyIndex)iPropertyID, iValue);
		}
	}

	public void StartBattleProperty()
	{
	}

	/// <summary>
	/// Returns early when the buff template is missing. The resolved entity is passed as both the
	/// second and the third entity argument, and it is not null-checked before the call.
	/// </summary>
	public void AddBuff(UInt32 uiServantTemplateID, UInt32 uiBuffTemplateID)
	{
		BuffStruct3 kEffectData = ViSealedDB<BuffStruct3>.GetData(uiBuffTemplateID);
		if (kEffectData == null)
		{
			return;
		}

		GameBattleEntity kBattleEntity = LocalPlayerControler.Instance.GetBattleEntityByTemplate(uiServantTemplateID);
		BattleDamageHelper.CheckAddBuff(uiBuffTemplateID, kEffectData.EffectType, kBattleEntity, kBattleEntity);
	}

	/// <summary>
	/// Builds the arena opponent list for the PVP window. It prunes repeated top-rank entries,
	/// sorts by rank, works out whether the guided self-battle mode applies, and then inserts
	/// placeholders so the local player always has a slot. The result replaces
	/// PvpWnd.ArenaRankPropertyList.
	/// </summary>
	public void OnResponePlayerArenaFightList(List<ArenaRankProperty> kList)
	{
        // Walks backwards down to index ArenaEnmeyTopCount and removes later entries whose rank is
        // within the top count, leaving the leading top entries alone. With a top count of 3 and
        // ranks [1,2,3,50,2,60], index 4 (rank 2) is removed, giving [1,2,3,50,60]. Walking
        // backwards keeps indices valid while removing.
        for (int i = kList.Count - 1; i > ConstValue.ArenaEnmeyTopCount - 1; i--)
		{
            if (kList[i].ArenaRank <= ConstValue.ArenaEnmeyTopCount)
			{
				kList.RemoveAt(i);
			}
		}

        // Ascending by rank, so the loop below sees better ranks (smaller numbers) first.
        kList.Sort(delegate(ArenaRankProperty info1,ArenaRankProperty info2)
                     {
                          return info1.ArenaRank.CompareTo(info2.ArenaRank); 
                     });

		// battleSelf is only updated inside a big space; elsewhere the window keeps its previous
		// value.
		if (GameWorld.Instance.IsInBigSpace())
		{
            if (UIGuideDataManager.Instance.GetActiveGuideByGroupId(ConstValue.GuideArenaGroupId.Value) != null)
            {
                AllWndInstance.Instance.PvpWndInstance.battleSelf = true;
            }
            else
            {
                AllWndInstance.Instance.PvpWndInstance.battleSelf = false;
            }
		}

		// If the local player is already in the server list, no self placeholder is inserted
		// later.
		bool bFindself = false;
		for (int i = 0; i < kList.Count; i++)
		{
			if (kList[i].PlayerID == Player.LocalPlayerID)
			{
				bFindself = true;
				break;
			}
		}

		List<ArenaRankProperty> list = new List<ArenaRankProperty>();
		int iLocalRank = Player.LocalPlayer.Property.ArenaRank.Value;

		bool bHMaxAdd = false;
		// Entries ranked better than the local player go in unchanged. The first entry at or below
		// the local rank triggers the placeholder insertion. For example, with local rank 10 not
		// in [5,8,12] and battleSelf false, the result is [5, 8, placeholder, 12].
		for (int i = 0; i < kList.Count; i++)
		{
			ArenaRankProperty property = kList[i];
			if (property.ArenaRank < iLocalRank)
			{
				list.Add(property);
			}
			else if (AllWndInstance.Instance.PvpWndInstance.battleSelf)
			{
				if (!bHMaxAdd)
				{
					bHMaxAdd = true;
					var guidePlaceholder = AllWndInstance.Instance.PvpWndInstance.CreateArenaRankProperty(999999);
					list.Add(guidePlaceholder);
				}
				if (!bFindself)
				{
					bFindself = true;
					var nullP = AllWndInstance.Instance.PvpWndInstance.CreateArenaRankProperty(0);
					// The self placeholder's rank is raised by one, like the entries that follow
					// it.
					nullP.ArenaRank++;
					list.Add(nullP);
				}
				property.ArenaRank++;
				list.Add(property); 
			}
			else
			{
				if(!bFindself)
				{
					bFindself = true;
					var nullP = AllWndInstance.Instance.PvpWndInstance.CreateArenaRankProperty(0);
					list.Add(nullP);
				}
				list.Add(property); 
			}
		}

		// If no entry ranked at or below the local player, the self placeholder is appended at the
		// end, so the list always ends up with a self slot.
		if (!bFindself)
		{
			bFindself = true;
			var nullP = AllWndInstance.Instance.PvpWndInstance.CreateArenaRankProperty(0);
			list.Add(nullP); 
		}

		AllWndInstance.Instance.PvpWndInstance.ArenaRankPropertyList = list;

	}

    //竞技场 更新
    public void OnUpdateArenaRankInfo(List<ArenaRankProperty> kList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateArenaRankInfo(kList);
        }     
    }

	/// <summary>
	/// A nonzero result closes the PVP window's child; zero leaves the windows as they are.
	/// </summary>
	public void OnArenaBattle(uint uiRet)
	{
		if (uiRet == 0)
		{
		}
		else
		{
			AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_PVP).CloseChild();
		}

	}

	/// <summary>
	/// Arena result. Ret 0 or 1 is a win, any other value a loss. Two Score entries carry the new
	/// rank (index 0) and the old rank (index 1). Drops are added only on a win. The settle mode,
	/// the fail panel data and the best-rank view all receive the same result.
	/// </summary>
	public void OnArenaBattleResult(ArenaBattleResultProperty kRet)
	{
		BattleRewardData data = new BattleRewardData();
		switch(kRet.Ret)
		{
		case 0:
		case 1:
			data.IsWin = true;
			break;
		default:
			data.IsWin = false;
			break;
		}

		SettleItemDataBase newRankItem = new SettleItemDataBase();
		newRankItem.ItemType = BaseCommonItemEnum.Score;
		newRankItem.ItemTemplate = 0;
		newRankItem.Num = kRet.ToRank;

		SettleItemDataBase oldRankItem = new SettleItemDataBase();
		oldRankItem.ItemType = BaseCommonItemEnum.Score;
		oldRankItem.ItemTemplate = 0;
		oldRankItem.Num = kRet.FromRank;

		data.NormalReward.Add(newRankItem);
		data.NormalReward.Add(oldRankItem);

		if (data.IsWin)
		{
			for (int i = 0; i < kRet.FightDropItemList.Count; i++)
			{
				SettleItemDataBase dataCommon = new SettleItemDataBase();
				dataCommon.ItemType = (BaseCommonItemEnum)GetCommonItemType(kRet.FightDropItemList[i].ItemType);
				dataCommon.ItemTemplate = (int)kRet.FightDropItemList[i].ItemID;
				data.RewaredsList.Add(dataCommon);
				// If several drops have BeOwner > 0, the last one wins, because rewardIndex is
				// overwritten.
				if (kRet.FightDropItemList[i].BeOwner > 0)
				{
					data.rewardIndex = i;
				}
			}
		}
		AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
		
		// Ret is cast to byte for the mode lookup, which uses the same 0-or-1 rule as the IsWin
		// switch above.
		cGameChiefDispatcher.Instance.EnterChallengeSellte(data.IsWin, GetArnaneChallengeSellteMode((byte)kRet.Ret));
		AllWndInstance.Instance.SportSettleAccountInstance.SetArenaBattleResultProperty(UISportSettleAccountWnd.BattleFailResultType.BATTLE_ARENA, kRet);
		AllWndInstance.Instance.ArenaBestRankViewInstance.SetData(kRet);
	}

	public cGameChiefDispatcher.ChallengeSellteMode GetArnaneChallengeSellteMode(byte ret)
	{
		if (ret == 0 || ret == 1)
		{
			return cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_VICTORY;
		}
		else
		{
			return cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_FAIL;
		}
	}

	/// <summary>
	/// Maps a bool to the arena victory or fail mode.
	/// </summary>
	public cGameChiefDispatcher.ChallengeSellteMode GetGrabChallengeSellteMode(bool isWin)
	{
		if (isWin)
		{
			return cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_VICTORY;
		}
		else
		{
			return cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_FAIL;
		}
	}

	/// <summary>
	/// A nonzero ParameterID selects a notice template whose {0} is filled with the sender name and
	/// {1} with the receiver name. Otherwise the raw content is used. World channel messages also
	/// raise the chat window's tips flag.
	/// </summary>
	public void OnChat(ChatProperty kProperty)
	{
		if (kProperty.ParameterID != 0)
		{
			string noticeText = ViSealedDB<NoticeStruct>.Data(kProperty.ParameterID).Name;
			noticeText = String.Format(noticeText, kProperty.SendName, kProperty.ReceiveName);

			UIChatDataManager.Instance.AddChatData(kProperty.SenderID, kProperty.SendName, noticeText, (int)kProperty.Channel, kProperty.Level, kProperty.VIP, kProperty.SenderTemplateID, (ulong)kProperty.ChatTime, 0, string.Empty);
		}
		else
		{
			UIChatDataManager.Instance.AddChatData(kProperty.SenderID, kProperty.SendName, kProperty.Content, (int)kProperty.Channel, kProperty.Level, kProperty.VIP, kProperty.SenderTemplateID, (ulong)kProperty.ChatTime, 0, string.Empty);
		}

		if (kProperty.Channel == (int)CHAT_CHANNEL.CHAT_CHANNEL_WORLD)
		{
			AllWndInstance.Instance.ChatWndInstance.HasTips = true;
		}
	}

	public void OnUseExpCard(UInt32 uiLevel1, UInt32 uiLevel2, UInt32 uiExp1, UInt32 uiExp2, UInt32 uiItemID)
	{
		AllWndInstance.Instance.RoleBoardInstance.OnUseExpCard(uiLevel1, uiLevel2, uiExp1, uiExp2, uiItemID);
	}

	/// <summary>
	/// Builds one RivalerData per rob opponent. Rank comes from the first defense slot. Servants
	/// from the three fixed defense slots are added only when their ID is above 0, so empty slots
	/// are skipped.
	/// </summary>
	public void OnResponePlayerRobFightPlayer(List<RobFightPlayer> kFightList)
	{
		List<RivalerData> List = new List<RivalerData>();

		for(Int32 i = 0; i < kFightList.Count; i++)
		{
			RivalerData data = new RivalerData();
			data.ID = kFightList[i].PlayerID;
			data.combatEffectiveness = (int)kFightList[i].FightPower;
			data.ItemTemplte = (int)kFightList[i].ShowTemplateID;
			data.level = kFightList[i].PlayerLevel;
			data.name = kFightList[i].PlayerName;
			data.Rate = kFightList[i].RobType;
			data.FightPower = (int)kFightList[i].FightPower;
            data.Rank = kFightList[i].DefenseList.Element0.Rank;

            if(kFightList[i].DefenseList.Element0.ID > 0)
            {
				data.servantList.Add(kFightList[i].DefenseList.Element0);
			}

            if(kFightList[i].DefenseList.Element1.ID > 0)
            {
				data.servantList.Add(kFightList[i].DefenseList.Element1);
			}

            if (kFightList[i].DefenseList.Element2.ID > 0)
            {
				data.servantList.Add(kFightList[i].DefenseList.Element2);
			}

			List.Add(data);
		}
	}

    //侠客试炼
    public void OnEnterRobSpace(UInt32 SpaceID, List<ServantInPlayerProperty> kServantList)
    {
        GameWorld.Instance.LoadMap(SpaceID, cGameChiefDispatcher.MainState.NOTREADY);
        List<ServantInPlayerProperty> list = new List<ServantInPlayerProperty>();
        for (Int32 i = 0; i < kServantList.Count; i++)
        {
            ServantInPlayerProperty property = kServantList[i];
            GameWorld.Instance.Scene.AddEnemy(property);
        }

        
    }

	/// <summary>
	/// Maps the three known GameItemType values to BaseCommonItemEnum. Every other type returns 0,
	/// which callers cast back to BaseCommonItemEnum as the value 0.
	/// </summary>
	private int GetCommonItemType(int type)
	{
		int ret = 0;
		switch ((GameItemType)type)
		{
			case GameItemType.GAME_ITEM_TYPE_MENTAL:
				ret = (int)BaseCommonItemEnum.Mental;
				break;
			case GameItemType.GAME_ITEM_TYPE_ITEM:
				ret = (int)BaseCommonItemEnum.Item;
				break;
			case GameItemType.GAME_ITEM_TYPE_HERO:
				ret = (int)BaseCommonItemEnum.Hero;
				break;
			default:
				ret = 0; //非法类型,任何类型都不是
				break;
		}
		return ret;
	}

	/// <summary>
	/// Searches LocalPlayer's servant list, not this instance's, by TemplateID.
	/// </summary>
	public bool _IsHasServant(int iHeroID)
	{
		for (int i = 0; i < LocalPlayer.Property.ServantInPlayerPropertyList.Count; i++)
		{
			var data = LocalPlayer.Property.ServantInPlayerPropertyList[i];
			if (data.Property.TemplateID == iHeroID)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Pool ids of 0 or below are skipped. When any remain, the draw-card reward window is
	/// destroyed and reopened as a child so it starts fresh, then filled. Otherwise UI text 243 is
	/// shown as a touch notice.
	/// </summary>
	public void OnPlayerBuyItems(List<int> kPoolList)
	{
		List<DropPool> dataList = new List<DropPool>();

		for (int i = 0; i < kPoolList.Count; ++i)
		{
			int id = kPoolList[i];
			if (id > 0)
			{
				DropPool data = ViSealedDB<DropPool>.GetData(id);
				dataList.Add(data);
			}
		}

		if (dataList.Count > 0)
		{
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DrawCard_Reward);
            AllWndInstance.Instance.DrawCardWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_DrawCard_Reward);
            AllWndInstance.Instance.DrawCardRewardWndInstance.SetData(dataList);
		}
		else
		{
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string str = UITextDAL.Instance.GetTextName(243);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
		}
	}

	public void ResponeEquipDecomposeItem(Int64 iTotalGold, List<ConsumeItems> consumeItemsList)
	{
	}

	public void ResponePlayerBuyExpItem()
	{
	}

	public void OnResponePlayerRewardItem(uint uiRewardID)
	{
	}

	/// <summary>
	/// Sends the activity completion value to the server. For rescue it is the battle window's save
	/// count; for boss invade it comes from ActivityBattleBossDamage. Every other activity type
	/// only logs an error.
	/// </summary>
	public void OnResponeActivityBattleFinish()
	{
        if (GameWorld.Instance.activitySpace.ActivityType.Value == (int)ACTIVITY_TYPE.ACTIVITY_TYPE_RESCUE)
        {
            PlayerCellInvoker.OnReceiveActivityComplateValue(LocalPlayer, (uint)GameWorld.Instance.activitySpace.ID, AllWndInstance.Instance.ActivityBattleWndWndInstance.saveCount);
        }
        else if(GameWorld.Instance.activitySpace.ActivityType.Value == (int)ACTIVITY_TYPE.ACTIVITY_TYPE_BOSSINVADE)
        {
            uint restNum = ActivityBattleBossDamage();

            PlayerCellInvoker.OnReceiveActivityComplateValue(LocalPlayer, (uint)GameWorld.Instance.activitySpace.ID, restNum);
        }
        else
        {
            HayDebug.LogError("BattleFinish: + ActivityType:" + GameWorld.Instance.activitySpace.ActivityType.Value + "ActivityID"+ GameWorld.Instance.activitySpace.ID);
        }
	}

    /// <summary>
    /// Finds the camp monster of the current space. It scans trigger rows of monster type with
    /// MonsterID &gt; 0 whose ID divided by 10000 equals SpaceID; for example, row 1050003 belongs
    /// to space 105.
    /// </summary>
    private uint ActivityBattleBossDamage()
    {
        uint displayRest = 0;

        var dataList = ViSealedDB<TriggerObjectStruct>.Datas;
        foreach (var data in dataList)
        {
            if (data.Type == (int)SceneLogisticObjectType.SLOT_MONSTER 
                && data.MonsterID > 0
                && data.ID / 10000 == GameWorld.Instance.SpaceID)
            {
                MonsterBasic monsterData = ViSealedDB<MonsterBasic>.Data(data.MonsterID);
                if (monsterData.MonsterType == (int)MonsterType.ENT_CAMP)
                {
                    var list = GameEntityManager.EntitieList;
                    foreach (var battleEntity in list)
                    {
                        // The first live NPC entity with the camp template decides the result
                        // immediately, through its LostHP.
                        if (battleEntity.TemplateID == data.MonsterID && battleEntity.IsNPC)
                        {
                            displayRest = (uint)battleEntity.LostHP;
                            return displayRest;
                        }
                    }

                    // Without a live entity, the table HP is kept and scanning continues, so a
                    // later camp row can replace it. With no camp rows at all the result is 0.
                    displayRest = (uint)monsterData.HP;
                }
            }
        }
        return displayRest;
    }

    public void OnLeaveSpace()
	{

	}

	public void OnResponePlayerStartHang(uint HangId)
	{
        AllWndInstance.Instance.GuaJiViewInstance.StarGuaJi(HangId);
	}

	public void OnResponePlayerAcquireHang(uint uiBarrierID)
	{
	}

    /// <summary>
    /// Drops loot at a configured position. The controlling character's top dummy point is the
    /// default, but drops are created only when UIDropPosDAL has a position for this template.
    /// Every item then spawns at that same position with the argument 3.
    /// </summary>
    public void OnLootItem(UInt32 TempleteID, List<RewardItems> LootList)
    {
        UInt64 controllerID = Assets.Script.Game.BattleFormationManager.Instance.GetControllerID();
        // The character is dereferenced without a null check, so the formation's controller must
        // exist.
        iCharacterControllerBaseInterface controller = GameWorld.Instance.GetCharacter(controllerID); ;
        Vector3 importDummy = controller.GetDummyPoint(FutterTextType.TOP);

        UInt64 keyID = TempleteID;
        Vector3 dropPos = importDummy;

        if(UIDropPosDAL.Instance.TryGetPos(keyID, ref dropPos))
        {
            for (int i = 0; i < LootList.Count; ++i)
            {
                int templateID = (int)LootList[i].ItemID;
                DropItemObjectManager.Instance.CreateDropItem(templateID, dropPos, 3f);
            }
        }
    }

	public void ResponeMentalComposeSuccess(UInt32 uiComposeType, UInt32 uiEquipID, UInt32 uiEquipCount)
	{
		AllWndInstance.Instance.FightForWndInstance.ResponeMentalComposeSuccess(uiComposeType, uiEquipID, uiEquipCount);
	}

	/// <summary>
	/// Checks windows in order and stops at the first open one. Only the world boss reward branch
	/// acts, so when the tasks or level chapter window is open nothing is forwarded even if the
	/// world boss reward window is also open.
	/// </summary>
	public void OnResponePlayerRewardTaskOK(UInt32 uiTaskID)
	{
		if (AllWndInstance.Instance.TasksWndInstance.IsOpen())
		{

		}
		else if (AllWndInstance.Instance.LevelChapterWndInstance.IsOpen())
		{

		}
        else if (AllWndInstance.Instance.WorldBossRewardWnd.IsWorldBossRewardWndOpen)
        {
            AllWndInstance.Instance.WorldBossRewardWnd.Comp.ReceiveRewardResult(uiTaskID);
        }
		else if (AllWndInstance.Instance.MainWndInstance.IsOpen())
		{

		}
	}

    // 获取主角character
    public iCharacterControllerBaseInterface GetCharacter()
    {
        return GameWorld.Instance.GetCharacter(ID);
    }

    //排行榜 更新
    public void OnResponePlayerLevelRankList(int iRankValue, List<LevelRankProperty> kList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateLevelRankInfo(iRankValue, kList);
        }

        if (AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
        {
            AllWndInstance.Instance.ActivityWelfareInstance.Comp.UpdateActivityLevelRankInfo(iRankValue, kList);
        }
    }
    public void OnResponePlayerSpaceRankList(int iRankValue, List<SpaceRankProperty> kList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateSpaceRankInfo(iRankValue, kList);
        }

        if (AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
        {
        }
    }
    public void OnResponePlayerTotalFightRankList(int iRankValue, List<TotalFightRankProperty> kList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateTotalFightRankInfo(iRankValue, kList);
        }

        if (AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
        {
            AllWndInstance.Instance.ActivityWelfareInstance.Comp.UpdateActivityTotalFightRankInfo(iRankValue, kList);
        }
    }
    public void OnResponePlayerSingleFightRankList(int iRankValue, List<SingleFightRankProperty> kList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateSingleFightRankInfo(iRankValue, kList);
        }
    }
    public void OnResponePlayerCraftRankList(int iRankValue, List<CraftRankProperty> kList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateCraftRankInfo(iRankValue, kList);
        }

        if (AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
        {
            AllWndInstance.Instance.ActivityWelfareInstance.Comp.UpdateActivityCraftRankInfo(iRankValue, kList);
        }
    }

    public void OnResponePlayerPopularRankList(int iRankValue, List<PopularRankProperty> kList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDatePopularRankInfo(iRankValue, kList);
        }
    }
    //车轮战排行
    public void OnResponePlayerRoundFightRankList(int iRankValue, List<RoundFightRankProperty> kList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateRoundFightRankList(iRankValue,kList);
        }

        if (AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
        {
            AllWndInstance.Instance.ActivityWelfareInstance.Comp.UpdateActivityRoundFightRankList(iRankValue, kList);
        }

    }

    //论剑排行
    public void OnResponePlayerWudaoFightRankList(int iRankValue, List<WudaoFightRankProperty> kList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateWudaoFightRankList(iRankValue, kList);
        }

        if (AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
        {
            AllWndInstance.Instance.ActivityWelfareInstance.Comp.UpdateActivityWudaoFightRankList(iRankValue, kList);
        }

    }

	/// <summary>
	/// Broadcast notice. Red packet notices take the packet id from Parameter4 and are shown only
	/// when the packet record exists and the local level meets its limit. All other notices open
	/// the public notice window and are also copied into the system chat channel.
	/// </summary>
	public void OnNotifyPlayerBroadMessage(NoticeMessage NoticeMessage)
	{
        NoticeStruct kRecord = ViSealedDB<NoticeStruct>.GetData(NoticeMessage.NoticeID);
        if (kRecord.kNoticeType.Value == (int)NOTICE_TYPE.NOTICE_TYPE_RED)
        {
            int redPacketId = -1;
            // A Parameter4 that does not parse as an int is logged with all four parameters and
            // the notice is dropped.
            if (!int.TryParse(NoticeMessage.Parameter4, out redPacketId))
            {
                Debug.LogError("OnNotifyPlayerBroadMessage" + NoticeMessage.Parameter1 + ","
                    + NoticeMessage.Parameter2 + "," + NoticeMessage.Parameter3 + "," + NoticeMessage.Parameter4);
                return;
            }
            // The record is looked up by the packet id modulo 1000; for example, 12005 looks up
            // record 5.
            var hongbaoData = ViSealedDB<HongbaoStruct>.GetData(redPacketId % 1000);
            if (null != hongbaoData && LocalPlayer.Level >= hongbaoData.m_LevelLimit)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_REDPACKET);
                AllWndInstance.Instance.UIRedPacketWndInstance.ShowMessage(NoticeMessage);
            }
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PublicNotice);
            AllWndInstance.Instance.UIPublicNoticeWndInstance.ShowMessage(NoticeMessage);

            //获取解析过的文本
            string contentTxt = AllWndInstance.Instance.UIPublicNoticeWndInstance._GetNoticeText(NoticeMessage);
            // The chat entry uses the local player's level and VIP, sender id 1, template 9999 and
            // the current time from ViTimerInstance.Time1970.
            UIChatDataManager.Instance.AddChatData(1, "告示消息", contentTxt, (int)CHAT_CHANNEL.CHAT_CHANNEL_SYSTEM,
                LocalPlayer.Level, LocalPlayer.Property.VIPLevel.Value, 9999,
                (UInt64)ViTimerInstance.Time1970, 0, string.Empty);
        }
	}

	/// <summary>
	/// Personal notice: shown in the notification window, and its parsed text is copied into the
	/// system chat channel the same way as broadcast notices.
	/// </summary>
	public void NotifyPersonalMessage(NoticeMessage NoticeMessage)
	{
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_NOTIFICATION_WND);
		AllWndInstance.Instance.NotificationWndInstance.ShowNotification(NoticeMessage);
        //获取解析过的文本
        string contentTxt = AllWndInstance.Instance.UIPublicNoticeWndInstance._GetNoticeText(NoticeMessage);
        UIChatDataManager.Instance.AddChatData(1, "通知消息", contentTxt, (int)CHAT_CHANNEL.CHAT_CHANNEL_SYSTEM,
            LocalPlayer.Level, LocalPlayer.Property.VIPLevel.Value, 9999,
            (UInt64)ViTimerInstance.Time1970, 0, string.Empty);
	}

	public void OnResponePlayerMentalInfo(byte uiSlotID, UInt64 uiMentalID)
	{
		HayDebug.Log("wear Succeed");
	}

	public void OnResponePlayerPurifyMental(UInt32 uiMentalID)
	{
	}
    /// <summary>
    /// Same conversion as OnResponePlayerRobFightPlayer: one RivalerData per opponent, with only
    /// non-zero defense slots added.
    /// </summary>
    public void OnResponePlayerMentalRobList(List<RobFightPlayer> RobPlayerList)
    {
        List<RivalerData> List = new List<RivalerData>();

        for (Int32 i = 0; i < RobPlayerList.Count; i++)
        {
            RivalerData data = new RivalerData();
            data.ID = RobPlayerList[i].PlayerID;
            data.combatEffectiveness = (int)RobPlayerList[i].FightPower;
            data.ItemTemplte = (int)RobPlayerList[i].ShowTemplateID;
            data.level = RobPlayerList[i].PlayerLevel;
            data.name = RobPlayerList[i].PlayerName;
            data.Rate = RobPlayerList[i].RobType;
            data.FightPower = (int)RobPlayerList[i].FightPower;
            data.Rank = RobPlayerList[i].DefenseList.Element0.Rank;

            if (RobPlayerList[i].DefenseList.Element0.ID > 0)
            {
                data.servantList.Add(RobPlayerList[i].DefenseList.Element0);
            }

            if (RobPlayerList[i].DefenseList.Element1.ID > 0)
            {
                data.servantList.Add(RobPlayerList[i].DefenseList.Element1);
            }

            if (RobPlayerList[i].DefenseList.Element2.ID > 0)
            {
                data.servantList.Add(RobPlayerList[i].DefenseList.Element2);
            }

            List.Add(data);
        }

    }
    /// <summary>
    /// Ship skills are set before enemies are placed. Servants with ID 0 are neither placed nor
    /// counted, so the count equals the number of real opponents.
    /// </summary>
    public void OnResponeEnterMentalRobSpace(UInt32 SpaceID, List<ServantInPlayerProperty> kEmemyServantList, FriendSkillList kFriendSkillList)
    {
        GameWorld.Instance.LoadMap(SpaceID, cGameChiefDispatcher.MainState.NOTREADY);
        List<ServantInPlayerProperty> list = new List<ServantInPlayerProperty>();
        LevelConditionManager.mTotalEnemyCount = 0;

        BattleShipSkillMgr.Instance.InitEnemyShipSkill(kFriendSkillList);
        for (Int32 i = 0; i < kEmemyServantList.Count; i++)
        {
            ServantInPlayerProperty property = kEmemyServantList[i];
            if (kEmemyServantList[i].ID != 0)
            {
                GameWorld.Instance.Scene.AddEnemy(property);
                LevelConditionManager.mTotalEnemyCount++;
            }
        }
    }

    /// <summary>
    /// Mental rob result: win when FightResult is 1. On a win each drop goes into the reward list
    /// with its count; the owned drop also becomes the select-rival window's mentalPieceReward,
    /// typed as a mental drop; the main item goes into NormalReward. The settle mode is the mental
    /// victory or fail mode.
    /// </summary>
    public void OnResponeMentalFightResult(RobFightResult kRobFightResult)
    {
        HayDebug.Log("Fight Result");
        Int32 ret = kRobFightResult.FightResult;
        AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_GRAB, kRobFightResult);
        BattleRewardData data = new BattleRewardData();
        data.IsWin = ret == 1 ? true : false;
        if (data.IsWin)
        {
            for (int i = 0; i < kRobFightResult.FightDropItemList.Count; i++)
            {
                SettleItemDataBase dataCommon = new SettleItemDataBase();
                dataCommon.ItemType = (BaseCommonItemEnum)GetCommonItemType(kRobFightResult.FightDropItemList[i].ItemType);
                dataCommon.ItemTemplate = (int)kRobFightResult.FightDropItemList[i].ItemID;
                dataCommon.Num = (int)kRobFightResult.FightDropItemList[i].ItemCount;
                data.RewaredsList.Add(dataCommon);
                if (kRobFightResult.FightDropItemList[i].BeOwner > 0)
                {
                    data.rewardIndex = i;

                    RewardItems reward = new RewardItems();
                    reward.ItemType = (int)DropType.DROP_TYPE_ITEM_MENTAL;
                    reward.ItemID = kRobFightResult.FightDropItemList[i].ItemID;
                    reward.ItemCount = kRobFightResult.FightDropItemList[i].ItemCount;
                    AllWndInstance.Instance.SelectRivalWndInstance.mentalPieceReward = reward;
                }
            }
            SettleItemDataBase dataPlus = new SettleItemDataBase();
            dataPlus.Num = (int)kRobFightResult.ItemCount;
            dataPlus.ItemTemplate = (int)kRobFightResult.ItemID;
            dataPlus.ItemType = (BaseCommonItemEnum)GetCommonItemType(kRobFightResult.ItemType);
            data.NormalReward.Add(dataPlus);
        }
        AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
        cGameChiefDispatcher.Instance.EnterChallengeSellte(kRobFightResult.FightResult == 1, (kRobFightResult.FightResult == 1) ? cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_MENTAL_VICTORY : cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_MENTAL_FAIL);
    }
    public void OnResponeMentalComposeSuccess(UInt32 uiMentalID)
	{
	}

	public void OnResponeMentalStrengthSuccess(uint AddLevel)
	{
	}

	public void OnEnterSpaceTest(uint uiSpaceID)
	{
	}

	public void OnRobotLoginEnd()
	{
	}

	public void OnResponePlayerEquipInfo(ulong uiEquip)
	{
	}

	/// <summary>
	/// The checks are independent, so every open window among the three receives the notification.
	/// </summary>
	public void OnResponeEquipComposeSuccess(uint uiTemplateID)
	{
        if (AllWndInstance.Instance.UIServantEquipRecommendInstance.IsOpen())
        {
            AllWndInstance.Instance.UIServantEquipRecommendInstance.OnResponeEquipComposeSuccess(uiTemplateID);
        }
        if (AllWndInstance.Instance.UITieJiangPuWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UITieJiangPuWndInstance.OnResponeEquipComposeSuccess(uiTemplateID);
        }
        if (AllWndInstance.Instance.PackageInstance.IsOpen())
        {
            AllWndInstance.Instance.PackageInstance.OnResponeEquipComposeSuccess(uiTemplateID);
        }
        
	}

	public void OnResponeEquipStrengthSuccess(uint AddLevel)
	{
	}

	public void OnResponeEquipStarSuccess(uint NewStar)
	{
	}

	public void OnResponeEquipUpgradeSuccess(uint NewUpgrade)
	{
       
	}

	public void OnRobotCreateDataEnd()
	{
	}

    /// <summary>
    /// Opens the sweep window as a child of the tower entrance, fills it with the tower sweep
    /// results and stores the free refresh count on the tower buff window.
    /// </summary>
    public void OnCraftSweepResult(List<ClearSpaceResultProperty> kClearSpaceResultList, int FreeRefreshCount)
    {
        AllWndInstance.Instance.TowerEntranceWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP);
        AllWndInstance.Instance.LevelSweepWndInstance.SetData(UILevelSweepWnd.SweepType.SWEEP_TOWER, kClearSpaceResultList);
        AllWndInstance.Instance.TowerBuffWndInstance.FreeRefreshCount = FreeRefreshCount;
    }

    public void OnResponePlayerAllEmailItems(List<RewardItems> kRewardItemsList)
    {
        AllWndInstance.Instance.MailWndInstance.Comp.OnResponeAllEmailItems(kRewardItemsList);
    }

    public void OnResponePlayerSuggestFriend(List<FriendRelationProperty> SuggestFriendList)
    {
        AllWndInstance.Instance.FriendWndInstance.Comp.introducePageComp.SetFriendList(SuggestFriendList);
    }

    public void OnResponePlayerFindFriend(List<FindFriendProperty> FindFriendList)
    {
        AllWndInstance.Instance.FriendWndInstance.Comp.introducePageComp.OnResponeSeachFriend(FindFriendList);
    }

    /// <summary>
    /// Ignored while the reward view is already open. Otherwise each BattleDropProperty is copied
    /// into a RewardItems with the same count, id and type, and shown under the exchange code
    /// window.
    /// </summary>
    public void OnResponeGiftBag(List<BattleDropProperty> GiftRewardList)
    {
        if (AllWndInstance.Instance.RewardShowViewWndInstance.IsOpen())
        {
            return;
        }
        List<RewardItems> rewardItems = new List<RewardItems>();
        for (int i = 0; i < GiftRewardList.Count; i++)
        {
            RewardItems rewardItem = new RewardItems();
            rewardItem.ItemCount = GiftRewardList[i].ItemCount;
            rewardItem.ItemID = GiftRewardList[i].ItemID;
            rewardItem.ItemType = GiftRewardList[i].ItemType;
            rewardItems.Add(rewardItem);
        }
        AllWndInstance.Instance.UIExchangeCodeWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardItems, "", UIRewardShowViewComponent.TipType.GotReward); //奖励提示 领取奖励中的表现
    }

    /// <summary>
    /// Shows the same success message whatever value IsSuccessful holds.
    /// </summary>
    public void OnResponePlayerAddFriend(uint IsSuccessful)
    {	
        string strFriendRequest = "发送好友申请成功";
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", strFriendRequest);
    }

    /// <summary>
    /// The checks are independent, so the chat, union and union copy windows can all receive the
    /// same player data. The union windows need to be both open and active.
    /// </summary>
    public void OnResponePlayerSimplePlayerData(SimplePlayerProperty kSimplePlayerProperty)
    {
        if (AllWndInstance.Instance.ChatWndInstance.IsOpen())
        {
            AllWndInstance.Instance.ChatWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_FriendDetailWND);
            AllWndInstance.Instance.FriendDetailWndInstance.SetData(kSimplePlayerProperty);
        }
        if (AllWndInstance.Instance.UIUnionWndInstance.IsOpen() && AllWndInstance.Instance.UIUnionWndInstance.IsActive())
        {
            AllWndInstance.Instance.UIUnionWndInstance.comp.UnionFullPanelMgr.ShowMemberDetailInfo(kSimplePlayerProperty);
        }

        if (AllWndInstance.Instance.UIUnionCopyWndInstance.IsOpen() && AllWndInstance.Instance.UIUnionCopyWndInstance.IsActive())
        {
            AllWndInstance.Instance.UIUnionCopyWndInstance.Comp.ShowMemberDetailInfo(kSimplePlayerProperty);
        }
    }

    /// <summary>
    /// Only the first matching window in this order receives the hero list. For example, if both
    /// the chat and the rank window are open, only chat gets it.
    /// </summary>
    public void OnResponePlayerLookupHeroList(List<ServantInPlayerProperty> heroList, FriendSkillList kFriendSkillList)
    {
        if (AllWndInstance.Instance.ChatWndInstance.IsOpen())
        {
            AllWndInstance.Instance.ChatWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
            AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList, 0);
        }
        else if (AllWndInstance.Instance.FormationWndInstance.IsOpen())
        {
            AllWndInstance.Instance.FormationWndInstance.OnDual(heroList);
        }
        else if (AllWndInstance.Instance.RankWndInstance.IsOpen())
        {
            AllWndInstance.Instance.RankWndInstance.OnShowTeamMembers(heroList);
        }
        else if (AllWndInstance.Instance.PvpWndInstance.IsOpen())
        {
            AllWndInstance.Instance.PvpWndInstance.OnShowTeamMembers(heroList);
        }
        else if (AllWndInstance.Instance.FriendWndInstance.IsOpen())
        {
            AllWndInstance.Instance.FriendWndInstance.Comp.friendListComp.friendDetailComp.SetTeamHead(heroList);
        }
        else if (AllWndInstance.Instance.JiangHuLobbyMainWndInstance.IsOpen())
        {
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SetOtherTeamHead(heroList);
        }
        else if (AllWndInstance.Instance.ActivityTurnTableWndInstance.IsOpen())
        {
            AllWndInstance.Instance.ActivityTurnTableWndInstance.OnShowTeamMembers(heroList);
        }
        else if (AllWndInstance.Instance.WuLinRankWndInstance.IsOpen())
        {
            AllWndInstance.Instance.WuLinRankWndInstance.OnShowTeamMembers(heroList);
        }
        else if (AllWndInstance.Instance.JudianDetailWnd.IsOpen())
        {
            AllWndInstance.Instance.JudianDetailWnd.OnShowTeamMembers(heroList);
        }
        else if (AllWndInstance.Instance.UIUnionWndInstance.IsOpen() && AllWndInstance.Instance.UIUnionWndInstance.IsActive())
        {
            AllWndInstance.Instance.UIUnionWndInstance.comp.UnionFullPanelMgr.memberInfoPanel.SetTeamHead(heroList);
        }
        else if (AllWndInstance.Instance.UIUnionCopyWndInstance.IsOpen() && AllWndInstance.Instance.UIUnionCopyWndInstance.IsActive())
        {
            AllWndInstance.Instance.UIUnionCopyWndInstance.Comp.memberInfoPanel.SetTeamHead(heroList);
        }
        else if (AllWndInstance.Instance.ActivityWelfareInstance.IsOpen())
        {
            AllWndInstance.Instance.ActivityWelfareInstance.OnShowTeamMembers(heroList);
        }
    }

    /// <summary>
    /// Returns the first servant node of the local player whose TemplateID matches, or null when
    /// none does.
    /// </summary>
    private ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> RoleDate(uint roleId)
    {
        foreach (var role in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            if (role.Property.TemplateID.Value == roleId)
            {
                return role;
            }
        }
        return null;
    }

    /// <summary>
    /// IsAllow 0 means entry was refused: a notice is shown and, if already inside the lobby space,
    /// global AI is re-enabled and the lobby exit scene starts. When entry is allowed, the lobby is
    /// loaded from outside; from inside it, the slave player data is re-checked instead.
    /// </summary>
    public void OnResponeEnterMSpace(UInt32 spaceID, UInt32 IsAllow)
    {
        if (IsAllow == 0)
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ActivityHelper.GetStrFromUITextStruct(1365));

            if (GameWorld.Instance.IsJiangHuSpace())
            {
                AIDecisionManager.GlobalExecAI = true;
                SceneLogicObjectManager.UIStartProcess = false;
                cGameChiefDispatcher.Instance.StartJiangHuLobbyExitScene();
            }

            return;
        }

        if (!GameWorld.Instance.IsJiangHuSpace())
        {
            LocalPlayer.OnEnterJiangHuLobby((UInt32)ConstValue.JiangHuSpaceID.Value, null);
        }
        else
		{
			if (RemoteSlavePlayerDataManager.Instance != null)
			{
				RemoteSlavePlayerDataManager.Instance.CheckEnterAgain();
			}
		}
    }
    /// <summary>
    /// Real-time lobby data with full player properties, ignored outside the lobby space. Each
    /// other player is added with the first swordsman's position. A non-empty message moves
    /// LimitSlavePlayerByVipCount from 1 to 2. The whole list is then stored in
    /// playerSpacePropertyList, even when empty.
    /// </summary>
    public void OnNotifyMSpaceRTData(List<MSpacePlayerProperty> playerList)
    {
        if (!GameWorld.Instance.IsJiangHuSpace())
            return;

        if (playerList.Count > 0)
		{
			foreach (var property in playerList)
			{
				// The local player's own entry is skipped, so only remote players are added.
				if (property.PlayerID == Player.LocalPlayer.ID) continue;
				MSpaceSwordsmanInfo info = new MSpaceSwordsmanInfo();
				info.PlayerID = property.PlayerID;
				info.Pos = property.SwordsmanList.Element0.Pos;
				RemoteSlavePlayerDataManager.Instance.AddSlavePlayerDataToAllDicAndSyncPos(info, property, true);
			}



            if (RemoteSlavePlayerDataManager.Instance.LimitSlavePlayerByVipCount == 1)
            {
                //由虚拟队友模式进入真实队友模式
                RemoteSlavePlayerDataManager.Instance.LimitSlavePlayerByVipCount = 2;
            }
        }
        playerSpacePropertyList = playerList;
    }

    public List<MSpacePlayerProperty> playerSpacePropertyList = new List<MSpacePlayerProperty>();

    /// <summary>
    /// Position-only lobby data. On first use it moves LimitSlavePlayerByVipCount from 0 to 1, and
    /// once the state is 2 these messages are ignored, so the full-property overload takes over.
    /// Entries are added with an empty MSpacePlayerProperty and only while in lobby loading or
    /// lobby mode.
    /// </summary>
    public void OnNotifyMSpaceRTData(List<MSpaceSwordsmanInfo> playerList)
    {

        if (!GameWorld.Instance.IsJiangHuSpace())
            return;

        if (RemoteSlavePlayerDataManager.Instance.LimitSlavePlayerByVipCount == 0)
        {
            RemoteSlavePlayerDataManager.Instance.LimitSlavePlayerByVipCount = 1;
        }
        if (RemoteSlavePlayerDataManager.Instance.LimitSlavePlayerByVipCount == 2)
        {
            return;
        }

        if(playerList == null)
        {
            return;
        }

        for (int i = 0; i < playerList.Count; i++)
        {
            MSpaceSwordsmanInfo info = playerList[i];
            if (info.PlayerID == Player.LocalPlayer.ID) continue;
            // The navigation check uses x and z. The first blocked position ends the whole
            // handler, so entries after it in the list are not added.
            if (NavigationCommon.IsBlock(info.Pos.x, info.Pos.z))
            {
                return;
            }
            if (cGameChiefDispatcher.IsJiangHuLobbyLoadingMode
                || cGameChiefDispatcher.IsJiangHuLobbyMode)
            {
                RemoteSlavePlayerDataManager.Instance.AddSlavePlayerDataToAllDicAndSyncPos(info, new MSpacePlayerProperty());
            }
        }
    }

    /// <summary>
    /// For each id the remote slave object is removed first and then its data in the manager's
    /// dictionaries.
    /// </summary>
    public void OnNotifyExitMSpace(List<UInt64> list)
    {
        if (!GameWorld.Instance.IsJiangHuSpace())
            return;

        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                RemoteSlavePlayerManager.DelRemoteSlave(list[i], false);
                RemoteSlavePlayerDataManager.Instance.RemoveSlavePlayerDataFromAllDic(list[i]);
            }
        }
    }
    public void OnEnterJiangHuLobby(UInt32 sceneID, List<int> allPlayerAvatarIDList)
    {
        GameWorld.Instance.LoadMap(sceneID, cGameChiefDispatcher.MainState.JIANGHULOBBYLOADINGSTATE);
    }
    /// <summary>
    /// Nothing is shown when the prize converts to no items. Otherwise text 20032 is formatted with
    /// the name of the UI text whose id equals Prize.ID, the rewards are shown and the offline
    /// reward is requested.
    /// </summary>
    public void OnResponePlayerEnterStronghold(OfflineStrongHoldProperty Prize)
    {
        List<RewardItems> Rewards = UIJudianMainWnd.ConvertStrongholdPrize(Prize);
        if (Rewards.Count == 0)
            return;
        else
        {
            var ui = ViSealedDB<UITextStruct>.Data(Prize.ID);
            string str = string.Format(ViSealedDB<UITextStruct>.Data(20032).Name, ui.Name);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(Rewards, str);
            JudianManager.Instance.RequestJudianOfflineReward();
        }
    }
    /// <summary>
    /// Stronghold attack space. Ship skills are set first. The rest runs only when a stronghold is
    /// being fought: its space is loaded, and the handler returns after the map load when there are
    /// no opponents. Opponents with ID 0 are skipped.
    /// </summary>
    public void OnResponePlayerEnterStrongholdSpace(List<ServantInPlayerProperty> oppoServantList, FriendSkillList kFriendSkillList)
    {
        StrongholdProperty TargetProperty = AllWndInstance.Instance.JudianMainWnd.FightingJudian;
        BattleShipSkillMgr.Instance.InitEnemyShipSkill(kFriendSkillList);
        if (TargetProperty.ID > 0)
        {
            StrongholdStruct RecordData = PlayerJudianInfo_Extend.GetStrongholdStruct(TargetProperty);
            GameWorld.Instance.LoadMap((UInt32)RecordData.SpaceID.Value, cGameChiefDispatcher.MainState.NOTREADY);
          

			if (oppoServantList.Count == 0)
			{
				return;
			}

            foreach (var entity in oppoServantList)
            {
                if (entity.ID != 0)
                {
                    GameWorld.Instance.Scene.AddEnemy(entity);
                    LevelConditionManager.mTotalEnemyCount++;
                }
            }

            List<SpaceNPCProperty> list = GetPvPMonsterInfo();
            // The counter is zeroed here, after the opponent loop, so the final count is the
            // type-11 map monsters plus the FindAll count of opponents with a nonzero ID.
            LevelConditionManager.mTotalEnemyCount = 0;
            for (Int32 i = 0; i < list.Count; i++)
            {
                GameWorld.Instance.Scene.AddNpc(list[i]);

                if (ViSealedDB<MonsterBasic>.Data(list[i].TemplateID).MonsterType == 11)
                {
                    LevelConditionManager.mTotalEnemyCount++;
                }
            }

			//记录敌人数据
			LevelConditionManager.mTotalEnemyCount += (uint)oppoServantList.FindAll(e => e.ID != 0).Count;
			

        }
        
    }
    public void OnResponePlayerSetDefenseOk()
    {
        UIJudianInfo.OnJudianChangeTeam();
    }
    /// <summary>
    /// Stronghold fight result. The settle mode is stored in the static mSellteMode before use. A
    /// win in the attack formation pushes the formation to the server. The rewards are converted,
    /// shown in the result window, and settlement is entered with the stored mode.
    /// </summary>
    public void OnResponePlayerHandleFightResult(byte RobType, byte Success, List<RewardItems> kRewardItemsList)
    {
        bool isWin = Success > 0;
        cGameChiefDispatcher.mSellteMode = isWin ? cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JUDIAN_VICTORY : cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JUDIAN_FAIL;
        if (isWin)
        {
            if (AllWndInstance.Instance.JudianMainWnd.FighingFormationType == FormationType.FORMATION_JUDIAN_ATTACK)
            {
                AllWndInstance.Instance.JudianMainWnd.UpdateFormationDictToServer();
            }
        }
        BattleResultRewardStruct rewardStruct = UIJudianMainWnd.ConvertToBattleReward(kRewardItemsList);
        AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_JUDIAN, isWin, rewardStruct);

        cGameChiefDispatcher.Instance.EnterChallengeSellte(isWin, cGameChiefDispatcher.mSellteMode);
    }
    /// <summary>
    /// An empty prize shows text 20016 and stops. Otherwise the rewards are shown with text 20031
    /// and the matching stronghold type's window is refreshed.
    /// </summary>
    public void OnResponePlayerReceiveNowReward(OfflineStrongHoldProperty Prize)
    {
        List<RewardItems> Rewards = UIJudianMainWnd.ConvertStrongholdPrize(Prize);
        if (Rewards.Count == 0)
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(20016).Name);
            return;
        }
        else
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
			AllWndInstance.Instance.RewardShowViewWndInstance.SetData(Rewards, ViSealedDB<UITextStruct>.Data(20031).Name);
            AllWndInstance.Instance.JudianMainWnd.CheckRefreshWindow(JudianManager.ConvertIDToJudianType((int)Prize.ID));
        }
    }
    public void OnResponePlayerReqGetOppnentServant(UInt64 PlayerID, List<ServantInPlayerProperty> ServantList)
    {
    }
    /// <summary>
    /// Returns the first servant when PlayerID matches any entry in the local friend list. For an
    /// empty servant list, or a non-friend, it returns a new empty property.
    /// </summary>
    private ServantInPlayerProperty GetServantInPlayerPropertyFriend(List<ServantInPlayerProperty> ServantList, Int64 PlayerID)
    {
        if (ServantList.Count == 0)
            return new ServantInPlayerProperty();
        List<FriendRelationProperty> Properties = new List<FriendRelationProperty>();
        foreach (var iter in LocalPlayer.Property.FriendRelationPropertyList.Array)
        {
            Properties.Add(iter.Value.Property);
        }
        for (int i = 0; i < Properties.Count; i++)
        {
            if (PlayerID == (long)Properties[i].PlayerID)
            {
                return ServantList[0];
            }
        }
        return new ServantInPlayerProperty();
    }
    /// <summary>
    /// Only RobType 1 refreshes the stronghold window; other values are ignored.
    /// </summary>
    public void OnNotifyStrongholdRobbed(byte RobType, uint uiStrongholdID)
    {
        if (RobType == 1)
        {
            AllWndInstance.Instance.JudianMainWnd.CheckRefreshWindow(JudianManager.ConvertIDToJudianType((int)uiStrongholdID));
        }
    }

    public void OnResponePlayerGetStrongholdInfo(UInt64 uiPlayerID, List<StrongholdProperty> listProperty)
    {
        if(AllWndInstance.Instance.JudianMainWnd.IsOpen())
        {
            AllWndInstance.Instance.JudianMainWnd.OnRevengeInfo(uiPlayerID, listProperty);
        }
    }

    public void OnResponePlayerGetStrongholdLog(List<StrongholdLogProperty> LogList)
    {
    }

    public void OnResponePlayerAbandonStronghold(OfflineStrongHoldProperty Reward)
    {
        if(AllWndInstance.Instance.JudianMainWnd.IsOpen())
        {
            AllWndInstance.Instance.JudianMainWnd.OnResponseAbandonStronghold( Reward);
        }
    }

  

    public void OnResponePlayerStrongholdTimeReached(UInt32 uiID)
    {
        AllWndInstance.Instance.JudianMainWnd.CheckRefreshWindow(JudianManager.ConvertIDToJudianType((int)uiID));
    }

    public void OnResponePlayerStrongholdGeneralOfType(List<StrongholdGerneralProperty> StrongholdGerneralPropertyList, 
        List<StrongholdProperty> StrongholdPropertyList, ExtraStrongholdInfo ExtraStrongholdInfo)
    {
        // Stronghold overview data is applied only inside the lobby space.
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            AllWndInstance.Instance.JudianMainWnd.OnJudianInfoResponsed(StrongholdGerneralPropertyList, StrongholdPropertyList, ExtraStrongholdInfo);
        }
    }

    public void OnResponePlayerStrongholdFightList(List<StrongholdProperty> StrongholdPropertyList)
    {
        AllWndInstance.Instance.JudianDetailWnd.OnResponePlayerStrongholdFightList(StrongholdPropertyList);
    }

    public void OnResponePlayerStrongholdChanged(StrongholdProperty kStrongholdProperty)
    {
        AllWndInstance.Instance.JudianDetailWnd.UpdateSpecificJudian(kStrongholdProperty);
    }

    /// <summary>
    /// The offline world chat list replaces the stored one and is then sorted with the argument 40.
    /// </summary>
    public void OnResponePlayerOfflineMessage(byte uiChatType, List<ChatProperty> kChatPropertyList)
    {
        UIChatDataManager.Instance.SetWordChatDataList(kChatPropertyList);
        UIChatDataManager.Instance.SortLastWordsChat(40);
    }

    public void OnResponePlayerOfflinePersonalMessage(List<ChatProperty> kChatPropertyList)
    {//离线消息
        UIChatDataManager.Instance.SetPrivateChatDataList(kChatPropertyList);
    }

    //邀请协助
    //刷新
    public void OnResponePlayerTeamFightRefreshOk()
    {
		AllWndInstance.Instance.InviteAidWndInstance.Comp.SetTeamFightData();
    }
    /// <summary>
    /// Stores the server start date on two windows. When compensation is not yet received, the day
    /// gap is computed by dividing both times by 100 and then by 86400 with integer division. For
    /// example, ServerTime 17280000 gives 2, start time 8640000 gives 1, so the key day is 1.
    /// </summary>
    public void OnResponePlayerServerStartTime(long iServerTime)
    {
        DateTime FirstTime = ViTimerInstance.Date(iServerTime);
        AllWndInstance.Instance.MonthSignInWndInstance.FirstServerTime = FirstTime;
        AllWndInstance.Instance.MainWndInstance.StartServerTime = FirstTime;
        if (LocalPlayer.Property.IsCompensateReceived == 0)
        {
            long iDays = (long)(ViTimerInstance.ServerTime / 100 / 86400) - iServerTime / 100 / 86400;

            AllWndInstance.Instance.EncourageRewardWndInstance.SetTheKeyDay((int)iDays);
        }
    }

    public void PlayerResponeGodLargessGlod(Int32 YuanBao)
    {
        // Shows the gold as a money reward item, but only while the welfare window is open.
        if (AllWndInstance.Instance.ActivityWelfareInstance != null && AllWndInstance.Instance.ActivityWelfareInstance.IsOpen())
        {
            XLUtils.PopRewardShowWnd(XLUtils.CreateRewardItem(YuanBao, VirtualItemID.GAME_ITEM_ID_MONEY, GameItemType.GAME_ITEM_TYPE_ITEM), AllWndInstance.Instance.ActivityWelfareInstance);
        }
    }

	public void OnResponeEquipMeltSuccess()
	{
		if (AllWndInstance.Instance.UITieJiangPuWndInstance.IsOpen())
		{
			AllWndInstance.Instance.UITieJiangPuWndInstance.OnResponeEquipMeltSuccess();
		}
	}

    /// <summary>
    /// Wraps every exchange node in an ExchangeActivityItemData that shares one tab key. The key is
    /// the OperatorActionType value formatted as text followed by the header ID, so a type named X
    /// with ID 7 gives "X7".
    /// </summary>
    public void OnResponeExchangeConfig(byte isEnd, UInt32 actionType, UInt64 timeStamp, ActionHeaderProperty header, List<ExchangeNodeProperty> list)
    {
        List<ActivityItemDataBase> dataList = new List<ActivityItemDataBase>();
        string tabKey = string.Format("{0}{1}", (OperatorActionType)actionType, header.ID);

        for (int i = 0, iMax = list.Count; i < iMax; ++i)
        {
            ExchangeNodeProperty property = list[i];
            ExchangeActivityItemData uData = new ExchangeActivityItemData();
            uData.tabKey = tabKey;
            uData.extraData = property;
            dataList.Add(uData);
        }
        ActivityManager.Instance.UpdateData(dataList, (OperatorActionType)actionType, timeStamp, header.ID);
    }

    /// <summary>
    /// One activity update per payload entry. The tab key and the action type come from that
    /// entry's own header, not from the actionType parameter.
    /// </summary>
    public void OnResponeDayConsumeRewardConfig(byte isEnd, UInt32 actionType, UInt64 timeStamp, List<DayConsumeRewardDataProperty> list)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            List<ActivityItemDataBase> dataList = new List<ActivityItemDataBase>();
            DayConsumeRewardDataProperty property = list[i];
            ActionHeaderProperty header = property.ActionHeader;
            OperatorActionType tempOp = (OperatorActionType)header.ActionType;
            UInt32 ID = header.ID;
            string tabKey = string.Format("{0}{1}", tempOp, property.ActionHeader.ID);


            // Scans exactly 16 reward slots, so DayChargeRewardList must hold at least 16 entries.
            // Only slots with MinValue above 0 become ConsumeRewardData.
            for (int j = 0; j < 16; ++j)
            {
                if (property.DayChargeRewardList[j].MinValue > 0)
                {
                    ConsumeRewardData data = new ConsumeRewardData((int)property.ActionHeader.ID, property.ActionHeader.ID, (UInt32)j);
                    data.rewardItemList = property.DayChargeRewardList[j].RewardItemList;
                    data.needNumber = property.DayChargeRewardList[j].MinValue;
                    data.chargeKey = new ViStreamUInt32(property.ActionHeader.ID);
                    data.actionType = tempOp;
                    data.tabKey = tabKey;
                    dataList.Add(data);
                }
            }
            ActivityManager.Instance.UpdateData(dataList, tempOp, timeStamp, ID);
        }
    }

    public void OnResponeActionHeader(List<ActionHeaderProperty> list)
    {
        ActivityManager.Instance.UpdateServerActivity(list);
    }

    #region Motif

    public void OnResponePlayerRechargeFestivalData(List<RechargeFestivalProperty> RechargeFestivalPropertyList)
  

    {
        // The festival data is forwarded only while the main window is active.
        if (AllWndInstance.Instance.MainWndInstance.IsActive())
        {
            AllWndInstance.Instance.MainWndInstance.Comp.OnResponePlayerRechargeFestivalData(RechargeFestivalPropertyList);
        }
    }
    #endregion

    public void OnResponePlayerQiYuTask(UInt32 uiTemplateID)
    {

    }

    public void OnResponePlayerRefreshQiYuTask(UInt32 uiTemplateID)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.GetData(20043).Name);
    }

    public void OnResponePlayerDaTiResult(UInt32 uiCorrectCount, List<RewardItems> listReward)
    {
        // Results are dropped unless the quiz window is open.
        if(AllWndInstance.Instance.UIJiangHuDaTiWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UIJiangHuDaTiWndInstance.OnResponePlayerDaTiResult((int)uiCorrectCount, listReward);

			//奖励界面存在的时候,关闭时会显示一个完成的特效
			AllWndInstance.Instance.RewardShowViewWndInstance.ShowJiangHuQiYuFinishEffect = true;
        }
    }

    public void OnResponePlayerGetWenQuXingInfo(ulong uiTime)
    {
		// MissionManager.Instance is tested with Unity's object truth check, so a missing or
		// destroyed manager skips the call. The appear notification below reuses the same info
		// handler.
		if (MissionManager.Instance)
        MissionManager.Instance.OnResponePlayerGetWenQuXingInfo(uiTime);
    }

    public void OnResponePlayerGetWenQuXingPrize()
    {
		if (MissionManager.Instance)
        MissionManager.Instance.OnResponePlayerGetWenQuXingPrize();
    }

    public void OnNotifyWenQuXingAppear(ulong uiTime)
    {
		if (MissionManager.Instance)
        MissionManager.Instance.OnResponePlayerGetWenQuXingInfo(uiTime);
    }

    public void OnNotifyWenQuXingDisappear()
    {
		if (MissionManager.Instance)
		MissionManager.Instance.OnNotifyWenQuXingDisappear();
    }
    /// <summary>
    /// An empty or null list shows text 20061. Otherwise the NPC talk window is closed before the
    /// reward window is shown, and the finish effect is armed.
    /// </summary>
    public void OnResponePlayerCollect(List<RewardItems> RewardItemsList)
    {
        if (RewardItemsList == null || RewardItemsList.Count == 0)
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(20061).Name);
        }
        else
        {
			//关闭NPC的窗口
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);

			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
			AllWndInstance.Instance.RewardShowViewWndInstance.SetData(RewardItemsList, "");

			AllWndInstance.Instance.RewardShowViewWndInstance.ShowJiangHuQiYuFinishEffect = true;
		}
    }
    /// <summary>
    /// The same flow as OnResponePlayerCollect, but the waiting-response window is closed first.
    /// </summary>
    public void OnResponePlayerFinishQiYuTask(List<RewardItems> RewardItemsList)
    {
        UIWaitingResponseWnd.CloseResponseWnd();
        if (RewardItemsList == null || RewardItemsList.Count == 0)
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(20061).Name);
        }
        else
        {
			//关闭NPC的窗口
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);

			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
			AllWndInstance.Instance.RewardShowViewWndInstance.SetData(RewardItemsList, "");

			AllWndInstance.Instance.RewardShowViewWndInstance.ShowJiangHuQiYuFinishEffect = true;
        }
    }

    /// <summary>
    /// The NPC talk window is always closed. Rewards go to the quiz window with its current correct
    /// count when it is open, otherwise to the reward window, and the finish effect is armed in
    /// both cases.
    /// </summary>
    public void OnResponePlayerQiYuGuidePrize(List<RewardItems> RewardItemsList)
    {
		//关闭NPC的窗口
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);

        if (AllWndInstance.Instance.UIJiangHuDaTiWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UIJiangHuDaTiWndInstance.OnResponePlayerDaTiResult(AllWndInstance.Instance.UIJiangHuDaTiWndInstance.CorrectCount, RewardItemsList);
        }
        else
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
			AllWndInstance.Instance.RewardShowViewWndInstance.SetData(RewardItemsList, "");
		}
        //奖励界面存在的时候,关闭时会显示一个完成的特效
        AllWndInstance.Instance.RewardShowViewWndInstance.ShowJiangHuQiYuFinishEffect = true;
    }
    /// <summary>
    /// Closes the waiting window, then shows text 1610 when the list is empty or null, or the
    /// rewards when it has items.
    /// </summary>
    public void OnResponePlayerQiYuBoxReward(List<RewardItems> RewardItemsList)
    {
        UIWaitingResponseWnd.CloseResponseWnd();
        if (RewardItemsList == null || RewardItemsList.Count == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(1610).Name);
        }
        else
        {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
			AllWndInstance.Instance.RewardShowViewWndInstance.SetData(RewardItemsList, "");
        }
    }
    /// <summary>
    /// The result window receives the stored victory flag. Both settle calls pass true as their
    /// first argument; only the mode differs between the NPC victory and fail modes.
    /// </summary>
    public void OnResponePlayerQiYuNpcReward(List<RewardItems> RewardItemsList)
    {
        AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_CHALLENGE_NPC, RewardItemsList,true,LevelConditionManager.levelResultIsVictory);
        cInputSystem.DisableManualInput = false;
        if (LevelConditionManager.levelResultIsVictory)
        {
            cCharacterManager.Instance.KillAllEnmey();

            cGameChiefDispatcher.Instance.EnterChallengeSellte(true, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_NPC_VICTORY);
        }
        else
        {

              cGameChiefDispatcher.Instance.EnterChallengeSellte(true, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_NPC_FAIL);   
        }

       
    }
    public void OnResponePlayerQiYuFightNpc(List<ServantInPlayerProperty> kServantInPlayerList)
    {

    }
    /// <summary>
    /// The target id and ship skills are stored first. The map loads only when the window holds a
    /// next space id above 0. Every opponent is placed and counted, including any with ID 0. The
    /// analytics event is sent either way.
    /// </summary>
    public void OnResponeWuDaoSiteChallenge(UInt64 TargetID, List<ServantInPlayerProperty> OppRobotHeroList, FriendSkillList kFriendSkillList)
    {
        UIWuDaoHuiComponent.TargetPlayerID = TargetID;
        BattleShipSkillMgr.Instance.InitEnemyShipSkill(kFriendSkillList);
        UInt32 SpaceID = AllWndInstance.Instance.WuDaoHuiWndInstance.NextWuDaoHuiSpceID;
        if (SpaceID > 0)
        {
            GameWorld.Instance.LoadMap(SpaceID, cGameChiefDispatcher.MainState.NOTREADY);
            OppRobotHeroList.ForEach(servant =>
            {
                GameWorld.Instance.Scene.AddEnemy(servant);
            });
            LevelConditionManager.mTotalEnemyCount = (uint)OppRobotHeroList.Count;
        }
        #region Analytics
        TalkingDataGA.OnEvent("1017");
        #endregion
    }
    public void OnResponeWuDaoSitePickUpReward(UInt32 PhaseRewardType, UInt32 RewardIDs)
    {

    }
    public void OnResponeWDSChallengeResult()
    {

    }
    public void OnResponeWudaoScreenReward(List<RewardItems> RewardItemsList)
    {
        AllWndInstance.Instance.WuDaoHuiWndInstance.OnWudaoFightRespond(RewardItemsList);
        AllWndInstance.Instance.WuDaoHuiWndInstance.SaveHeroInfoForWudaoFightResult1();
    }

    /// <summary>
    /// Routes gift rewards by priority and stops at the first match. The open and active cornucopia
    /// (when not waiting for a box request) gets the whole list; the sport settle rewards panel
    /// gets only the first item, so the list must be non-empty there; an already open reward view
    /// means nothing is shown; otherwise the list is shown with a hero-chip tip.
    /// </summary>
    public void OnResponeGiftRewardItemList(List<RewardItems> rewardItemsList)
    {
        if(AllWndInstance.Instance.UICornucopiaWndInstance.IsOpen() && AllWndInstance.Instance.UICornucopiaWndInstance.IsActive() && !AllWndInstance.Instance.UICornucopiaWndInstance.IsGetRewardBoxRequest)
        {
            AllWndInstance.Instance.UICornucopiaWndInstance.SetRewardItemsList(rewardItemsList);
            return;
        }

        if(AllWndInstance.Instance.SportSettleAccountInstance.Comp != null && AllWndInstance.Instance.SportSettleAccountInstance.Comp.SportSettleRewardsComp != null)
        {
            AllWndInstance.Instance.SportSettleAccountInstance.Comp.SportSettleRewardsComp.SetData(rewardItemsList[0]);
            return;
        }

        if(AllWndInstance.Instance.RewardShowViewWndInstance.IsOpen())
        {
            return;
        }
        string tips = AllWndInstance.Instance.RewardShowViewWndInstance.CheckHeroChips(rewardItemsList);

		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardItemsList, tips);
    }

    public void PlayerResponePlayerLeftHalfRewardCount(Int32 LeftCount)
    {
        // The remaining half-reward count is forwarded only when the seven-days window exists and
        // is open.
        if (AllWndInstance.Instance.SevenDaysActivityWnd != null &&
            AllWndInstance.Instance.SevenDaysActivityWnd.IsOpen())
        {
            AllWndInstance.Instance.SevenDaysActivityWnd.RefreshHalfRewardNum(LeftCount);
        }
    }

    public void PlayerResponeTotalGrowthPlanCount(Int32 TotalPlanCount)
    {
        ActivityManager.Instance.currentGrowthPlanBuyCount = TotalPlanCount;
    }

    public void OnResponePlayerArenaTopFollowID(uint FollowID)
    {
    }
    public void OnResponeMentalMeltSuccess()
    {
        if (AllWndInstance.Instance.UITieJiangPuWndInstance != null && AllWndInstance.Instance.UITieJiangPuWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UITieJiangPuWndInstance.OnResponeMentalMeltSuccess();
        }
    }


    /// <summary>
    /// The recharge window is used when open. Otherwise the time-limit manager is used while its
    /// callback flag is set, and in every other case the recharge window receives the order anyway.
    /// </summary>
    public void OnResponeChargeList(string ChargeURL, string ChargeOrderID, string OrderURL)
    {
        Debug.Log("OrderURL: " + OrderURL);

        if (AllWndInstance.Instance.UIRechargeWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UIRechargeWndInstance.OnResponseChargeList(ChargeURL,
                ChargeOrderID, OrderURL);
        }
        else if (TimeLimitRechargeManger.Instance.IsInTimeLimitReChargeCallBack)
        {
            //只开启限时礼包打开充值界面
            TimeLimitRechargeManger.Instance.OnResponseChargeList(ChargeURL, ChargeOrderID, OrderURL);
        }
        else
        {
            AllWndInstance.Instance.UIRechargeWndInstance.OnResponseChargeList(ChargeURL,
            ChargeOrderID, OrderURL);
        }
    }

	/// <summary>
	/// Stores the target message and appends the enemy servants to the component's enemy list; that
	/// list is not cleared here, so entries add to what is already there.
	/// </summary>
	public void OnResponePlayerRoundFightHeroList(List<ServantInPlayerProperty> kPlayerServantVector, RoundFightTargetMessage kRoundFightTargetMessage)
	{
		AllWndInstance.Instance.CheLunZhanWnd.Comp.mRoundFightTargetMessage = kRoundFightTargetMessage;
		for (int i = 0; i < kPlayerServantVector.Count; i++)
		{
            AllWndInstance.Instance.CheLunZhanWnd.Comp.mListEnemyServantInPlayerProperty.Add(kPlayerServantVector[i]);
		}

        AllWndInstance.Instance.CheLunZhanWnd.Comp.HideBeginBattle();
	}

	public void OnResponePlayerRoundFightSelfMessage(RoundFightTargetMessage kRoundFightTargetMessage)
	{
        AllWndInstance.Instance.CheLunZhanWnd.Comp.ShowSelfScorce(kRoundFightTargetMessage);
	}
   

	/// <summary>
	/// Takes the score out of the rewards, then decides the round outcome from RoundResultArr. At
	/// least 3 won rounds is a victory; for example, [true, false, true, true, false] gives 3 and a
	/// victory.
	/// </summary>
	public void OnResponePlayerRoundFightResult(List<RewardItems> kRewardItemsList)
	{
		int winNum = 0;
		foreach (RewardItems rewardItem in kRewardItemsList)
		{
			// The entry with ItemID 16 carries the score count. The break is required, because the
			// list is changed during the foreach and the next iteration would fail.
			if (rewardItem.ItemID == 16)
			{
				AllWndInstance.Instance.RoundResultWnd.mScore = (int)rewardItem.ItemCount;
				kRewardItemsList.Remove(rewardItem);
				break;
			}
		}
		AllWndInstance.Instance.RoundResultWnd.rewardItems = kRewardItemsList;
     
		foreach (bool roundWon in AllWndInstance.Instance.RoundResultWnd.RoundResultArr)
		{
			if(true == roundWon) winNum++;
		}
		if(winNum >= 3)
		{
			cGameChiefDispatcher.Instance.EnterChallengeSellte(true, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ROUND_VICTORY);
		}
		else
		{
			cGameChiefDispatcher.Instance.EnterChallengeSellte(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ROUND_FAIL);
		}
	}

    public void OnResponeWudaoStageReward(List<RewardItems> kkRewardItemsList)
    {
        if(AllWndInstance.Instance.WuDaoHuiWndInstance.IsOpen())
        {
            AllWndInstance.Instance.WuDaoHuiWndInstance.OnResponeWudaoStageReward(kkRewardItemsList);
        }
    }

    /// <summary>
    /// Returns 0 while the property object is missing, for example before StartProperty or after
    /// EndProperty.
    /// </summary>
    public Int32 Level
    {
        get
        {
            if (null == Property)
            {
                return 0;
            }
            return Property.Level;
        }
    }

    /// <summary>
    /// Unlike Level, this reads Property without a null check.
    /// </summary>
    public string Name
    {
        get
        {
            return Property.RoleName;
        }
    }

	/// <summary>
	/// Plays UI sound 14 on each YuanBao change and ignores the event id, node and old value.
	/// </summary>
	void _OnYuanBaoUpdateCallBack(UInt32 eventID, ViReceiveDataNode node, object oldObject)
	{
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[14], 150, 1.0f);
	}

    /// <summary>
    /// A hero reward switches to the hero activation window with a flag saying whether the local
    /// player already owns that hero, and plays UI sound 16. Any other reward type is shown in the
    /// plain reward window.
    /// </summary>
    public void OnResponePlayerHotReward(RewardItems kRewardItems)
    {
        if (kRewardItems.ItemType == (UInt32)DropType.DROP_TYPE_HERO)
        {
            int heroId = (int)kRewardItems.ItemID;
            bool isHaveHero = false;
            if (LocalPlayer._IsHasServant(heroId))
            {
                isHaveHero = true;
            }
            AllWndInstance.Instance.DrawCardStoreWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FAERY_ACTIVE);
            AllWndInstance.Instance.FaeryActiveWndInstance.SetData(heroId, isHaveHero);
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[16], 150, 1.0f);
        }
        else
        {
            AllWndInstance.Instance.DrawCardStoreWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(new List<RewardItems>() { kRewardItems }, "");
        }
    }

    public void OnResponePlayerStrongholdReward(List<OfflineStrongHoldProperty> StrongholdRewardList)
    {
        JudianManager.Instance.OnJudianOfflineReward(StrongholdRewardList);
    }

    public void OnResponePlayerStrongholdSimpleMessage(List<StrongholdSimpleMessage> StrongholdSimpleMessageList,List<SwordTopRankMessage> SwordTopRankMessageList,WulinMasterMessage kWulinMasterMessage)
    {
        JudianManager.Instance.UpdateSimpleMessage(StrongholdSimpleMessageList);
		// Each manager is tested with Unity's object truth check, so a missing or destroyed one
		// simply skips its update.
		if (MissionManager.Instance)
        MissionManager.Instance.UpdateTopRankNPCHead(SwordTopRankMessageList);
        if (JiangHuStatue.Instance)
        {
            JiangHuStatue.Instance.UpdateWulinMaster(kWulinMasterMessage);
        }
    }

    /// <summary>
    /// Requests fresh stronghold data. The bless popup is shown only when a bless request was
    /// waiting, and the flag is cleared so it appears once.
    /// </summary>
    public void OnResponePlayerStrongholdNewWalfare(byte StrongholdType)
    {
        JudianManager.Instance.RequestSimpleMessage();
        AllWndInstance.Instance.JudianMainWnd.RequestPreviousJudianInfo(false);
        if (UIJudianMainComp.IsWaitingForBlessRespond)
        {
            AllWndInstance.Instance.FateTipWnd.ShowJudianBless();
            UIJudianMainComp.IsWaitingForBlessRespond = false;
        }
    }


    /// <summary>
    /// A normal fight (uiSweepFight 0) goes through OnClearSpace, with its settlement and EndGame.
    /// A sweep is shown as a one-entry sweep result with no extra rewards.
    /// </summary>
    public void OnStoreSpaceFightResult(ClearSpaceResultProperty kClearSpaceResultProperty, byte uiSweepFight)
    {
        if (uiSweepFight == 0)
        {
            OnClearSpace(kClearSpaceResultProperty);
        }
        else
        {
            List<ClearSpaceResultProperty> kSweepResultList = new List<ClearSpaceResultProperty>();
            kSweepResultList.Add(kClearSpaceResultProperty);
            AllWndInstance.Instance.LevelInfoWndInstance.OnSweepResult(kClearSpaceResultProperty.SpaceID, kSweepResultList, new List<RewardItems>());
        }
       
    }

    /// <summary>
    /// Probes trigger ids space.ID * 10000 + i for i from 0 to 999; for example, space 105 probes
    /// 1050000 to 1050999. Rows with MonsterID &gt; 0 and an existing monster record become NPC
    /// properties with a fixed MaxHP of 10000.
    /// </summary>
    private List<SpaceNPCProperty> GetPvPMonsterInfo()
    {
        SpaceStruct space = ViSealedDB<SpaceStruct>.Data(cGameChiefDispatcher.MapID);

        List<SpaceNPCProperty> list = new List<SpaceNPCProperty>();
        for (int i = 0; i < 1000; i++)
        {
            TriggerObjectStruct tos = ViSealedDB<TriggerObjectStruct>.Data(space.ID * 10000 + i);
            if (tos != null)
            {
                if (tos.MonsterID > 0)
                {
                    MonsterBasic monsterBasic = ViSealedDB<MonsterBasic>.Data(tos.MonsterID);

                    if (monsterBasic != null)
                    {
                        SpaceNPCProperty property = new SpaceNPCProperty();
                        // The byte cast keeps only the low 8 bits of the trigger id; for example,
                        // 1050003 gives 147.
                        property.BattleArea = (byte)tos.ID;
                        property.ID = (ulong)tos.ID;
                        property.Pos = tos.Pos;
                        property.TemplateID = (uint)monsterBasic.ID;
                        property.MaxHP = 10000;
                        list.Add(property);
                    }
                }
            }
        }
        return list;
    }
    /// <summary>
    /// One activity update per payload entry over 16 fixed reward slots. CalcType 0 builds
    /// DurationChargeRewardData and any other value builds DayChargeRewardData. Unlike the day
    /// consume handler, the action type and tab key come from the actionType parameter.
    /// </summary>
    public void OnResponeActionConfig(byte isEnd, UInt32 actionType, UInt64 timeStamp, List<DayChargeRewardDataProperty> list)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            List<ActivityItemDataBase> dataList = new List<ActivityItemDataBase>();
            DayChargeRewardDataProperty property = list[i];
            OperatorActionType tempOp = (OperatorActionType)actionType;
            UInt32 ID = property.ID;
            string tabKey = string.Format("{0}{1}", tempOp, property.ID);
			
            for (int j = 0; j < 16; ++j)
            {
                DayChargeRewardNode node = property.DayChargeRewardList[j];
                if (node.MinValue > 0)
                {
                    RewardDataBase data = null;
                    if (property.CalcType == 0)
                    {
                        data = new DurationChargeRewardData((int)property.ID, property.ID, (UInt32)j);
                    }
                    else
                    {
                        data = new DayChargeRewardData((int)property.ID, property.ID, (UInt32)j);
                    }
                    data.rewardItemList = node.RewardItemList;
                    data.needNumber = node.MinValue;
                    data.chargeKey = new ViStreamUInt32(property.ID);
                    data.actionType = tempOp;
                    data.tabKey = tabKey;
                    dataList.Add(data);
                }
            }
            ActivityManager.Instance.UpdateData(dataList, tempOp, timeStamp, ID);
        }
	}

	/// <summary>
	/// Only single-charge entries with ChargeID in [30, 40) are kept. A null list skips UpdateData
	/// entirely, while an empty or fully filtered list still sends an empty update.
	/// </summary>
	public void OnResponeSingleChargeRewardConfig(byte isEnd, UInt32 actionType, UInt64 timeStamp, ActionHeaderProperty actionHeader, List<SingleChargeRewardProperty> list)
    {
        string tabKey = string.Format("{0}{1}", (OperatorActionType)actionType, actionHeader.ID);
        List<ActivityItemDataBase> dataList = new List<ActivityItemDataBase>();
        if (null != list)
        {
            for (int i = 0, iMax = list.Count; i < iMax; ++i)
            {
                UInt32 chargeType = list[i].ChargeID;
                if (30 > chargeType || chargeType >= 40)
                {
                    continue;
                }

                SingleChargeActivityItemData data = new SingleChargeActivityItemData();
                data.tabKey = tabKey;
                data.extraData = list[i];
                dataList.Add(data);
            }
            ActivityManager.Instance.UpdateData(dataList, (OperatorActionType)actionType, timeStamp, actionHeader.ID);

        }
    }
	/// <summary>
	/// 世界boss返回
	/// </summary>
	public void OnResWBossExploitRankList(int iRankValue, List<WBossExploitRankProperty> kWBossExploitRankPropertyList)
	{
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateWBossExploitRankList(iRankValue, kWBossExploitRankPropertyList);
        }
	}

    public void OnResWBossOnceMaxHarmRankList(int iRankValue, List<WBossOnceMaxHarmRankProperty> WBossOnceMaxHarmRankPropertyList)
    {
        if (AllWndInstance.Instance.RankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.RankWndInstance.Comp.UpDateWBossOnceMaxHarmRankList(iRankValue, WBossOnceMaxHarmRankPropertyList);
        }
    }

	/// <summary>
	/// Resets the CD display whatever the result byte holds.
	/// </summary>
	public void OnResWorldBossBuyCDTime(byte uResult)
	{
		AllWndInstance.Instance.WorldBossWnd.Comp.ResetCDInfo();
	}

	

    /// <summary>
    /// 世界boss单次伤害排行：actionOutPut = 4
    /// </summary>
    public void NotifyWBossOnceMaxHarmRankMessage(uint uMyRank, UInt64 uOnceMaxHarm, List<WBossOnceMaxHarmRankProperty> kList)
    {
        if (AllWndInstance.Instance.WorldBossWnd.Comp != null)
        {
            AllWndInstance.Instance.WorldBossWnd.Comp.NotifyWBossOnceMaxHarmRankMessage(uMyRank, uOnceMaxHarm, kList);
        }
    }
    /// <summary>
    /// 世界boss功勋排行：actionOutPut = 6
    /// </summary>
    public void NotifyWBossExploitRankMessage(uint uMyRank, UInt64 uExploit, List<WBossExploitRankProperty> kList)
    {
        if (AllWndInstance.Instance.WorldBossWnd.Comp != null)
        {
            AllWndInstance.Instance.WorldBossWnd.Comp.NotifyWBossExploitRankMessage(uMyRank, uExploit, kList);
        }
        else
        {
            AllWndInstance.Instance.WorldBossWnd.SetMExploit(uMyRank);
        }
    }

	public void NotifyWorldBossHarmMessage(UInt32 uiNotifyIndex, UInt64 WBossHP, List<string> kPlayerNameList, List<UInt64> kHarmHPList)
	{
		AllWndInstance.Instance.WorldBossWnd.UpdateDamege(uiNotifyIndex, WBossHP, kPlayerNameList, kHarmHPList);
	}

    /// <summary>
    /// Coming back from a world boss sweep opens the waiting window, destroys the result window and
    /// hides the input flags. ReqOpenBoss is one-shot: it switches the lobby to the world boss
    /// child and is then cleared. The boss info is always set.
    /// </summary>
    public void OnResWorldBossData(UInt32 WBossConfID, string WBossName, UInt32 Level, UInt64 WBossHP, UInt32 CDTime)
    {
        if(AllWndInstance.Instance.BattleResultWndWndInstance.isWorldBossSweep && AllWndInstance.Instance.WorldBossWnd.ReqOpenBoss)
        {
            UIWaitingResponseWnd.OpenResponseWnd(2);
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
			
            UseInputFlagManager.HideMoveTargetFlag();
            UseInputFlagManager.HideDrogFlag();
        }
        

		if (AllWndInstance.Instance.WorldBossWnd.ReqOpenBoss)
		{
			AllWndInstance.Instance.WorldBossWnd.ReqOpenBoss = false;

			AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_WORLDBOSS);
		}
        AllWndInstance.Instance.WorldBossWnd.SetInfo(WBossConfID, WBossName, Level, WBossHP, CDTime);
    }

    /// <summary>
    /// Builds the world boss battle. The first trigger row whose ID divided by 10000 equals the
    /// formation's level id becomes a single NPC using the boss template, and its id is stored as
    /// mBossID. Map 10501 is then loaded and the NPC placed. The enemy count is 1, or 0 when no row
    /// matched.
    /// </summary>
    public void OnResPkWorldBoss(UInt32 WBossConfID, UInt64 WBossHP)
    {
        #region Analytics
        TalkingDataGA.OnEvent("1008");
        #endregion

        AllWndInstance.Instance.WorldBossWnd.OnResPkWorldBoss(WBossConfID, WBossHP);

        uint bossID = AllWndInstance.Instance.WorldBossWnd.mWBossConfID;

        List<SpaceNPCProperty> list = new List<SpaceNPCProperty>();
        list.Clear();

        List<TriggerObjectStruct> tosList = ViSealedDB<TriggerObjectStruct>.Datas;
        for (int i = 0; i < tosList.Count; i++)
        {
            if (tosList[i].ID / 10000 == AllWndInstance.Instance.FormationWndInstance.levelId)
            {
                SpaceNPCProperty property = new SpaceNPCProperty();
                property.ID = (uint)tosList[i].ID;
                property.TemplateID = bossID;
                property.Pos = tosList[i].Pos;

                list.Add(property);
                AllWndInstance.Instance.WorldBossWnd.mBossID = property.ID;
                break;
            }
        }
        GameWorld.Instance.LoadMap(10501, cGameChiefDispatcher.MainState.NOTREADY);

        for (Int32 i = 0; i < list.Count; i++)
        {
            SpaceNPCProperty property = list[i];
            GameWorld.Instance.Scene.AddNpc(property);
        }

       
        LevelConditionManager.mTotalEnemyCount = (uint)list.Count;
    }

    /// <summary>
    /// In the lobby space the damage and the sweep flag are stored, and the lobby switches to the
    /// result child; OnResWorldBossData later reads that flag. Elsewhere the flag is cleared and
    /// world boss settlement is entered.
    /// </summary>
    public void OnResPkWorldBossResult(UInt32 WBossConfID, Int32 iHitHP, UInt32 Exploit, UInt32 BattleValue)
    {
        AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_CHALLENGE_BOSS,(int)Exploit,(int)BattleValue);
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            AllWndInstance.Instance.WorldBossWnd.DamageHp = iHitHP;
			AllWndInstance.Instance.BattleResultWndWndInstance.isWorldBossSweep = true;

			//返回世界boss界面
			AllWndInstance.Instance.WorldBossWnd.Back();
			AllWndInstance.Instance.JiangHuLobbyMainWndInstance.Hide();
			//江湖大厅添加结算窗口
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
            //刷新结算界面
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);           
        }
        else
        {
            AllWndInstance.Instance.BattleResultWndWndInstance.isWorldBossSweep = false;
            cGameChiefDispatcher.Instance.EnterChallengeSellte(true, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_WORLD_BOSS);
        }
    }
    public void OnResponePlayerFactionList(List<FactionRankProperty> FactionPropertyList, List<FactionApplyProperty> FactionApplyPropertyList)
    {
        AllWndInstance.Instance.UIUnionWndInstance.OnResponePlayerFactionList(FactionPropertyList, FactionApplyPropertyList);
    }
    public void OnResponePlayerFactionRankList(int iRankValue, List<FactionRankProperty> FactionPropertyList)
    {
        AllWndInstance.Instance.UIUnionWndInstance.OnResponePlayerFactionRankList(iRankValue,FactionPropertyList);
    }
    public void OnResponePlayerFactionMemberList(List<FactionMemberProperty> FactionMemberPropertyList)
    {
        AllWndInstance.Instance.UIUnionWndInstance.OnResponePlayerUnionMemberList(FactionMemberPropertyList);
    }
    public void OnResponePlayerFactionApplyList(List<FactionApplyProperty> FactionApplyPropertyList)
    {
        AllWndInstance.Instance.UIUnionWndInstance.OnResponePlayerUnionApplyList(FactionApplyPropertyList);
    }
    public void OnResponePlayerFindFaction(List<FactionProperty> FactionPropertyList, List<FactionApplyProperty> FactionApplyPropertyList)
    {
        AllWndInstance.Instance.UIUnionWndInstance.OnResponePlayerFindFaction(FactionPropertyList);
    }
    public void OnResponePlayerFactionInviteList(List<PlayerFactionInvite> PlayerFactionInviteList)
    {
        AllWndInstance.Instance.UIUnionWndInstance.OnResponePlayerUnionInviteList(PlayerFactionInviteList);
    }

    public void OnResponePlayerFactionOk()
    {
        AllWndInstance.Instance.UIUnionWndInstance.OnResponePlayerFactionOk();
    }

    public void OnResponeMentalCollectResult(List<RewardItems> RewardItemsList)
    {
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(RewardItemsList);
    }

	public void OnResponeExchangeHeroChipOk(int iChipCount)
	{
		AllWndInstance.Instance.UITieJiangPuWndInstance.OnResponeExchangeHeroChipOk(iChipCount);
	}

    public void OnResponePlayerFactionOfPlayerID(FactionProperty FactionProperty)
    {
        AllWndInstance.Instance.UIUnionWndInstance.OnResponePlayerFactionOfPlayerID(FactionProperty);
    }
    public void OnResponePlayerFactionTodayDonate(int iTodayDonate)
    {

    }


    public void OnResponePlayerFactionContribution(int iTotalContribution)
    {
        AllWndInstance.Instance.UIUnionCopyWndInstance.ResponePlayerFactionContribution(iTotalContribution);
    }

    public void OnResponeHongbao(int Result, int ItemID, int ItemCount)
    {
        // Forwarded only while the red packet component exists.
        if (AllWndInstance.Instance.UIRedPacketWndInstance.Comp != null)
        {
            AllWndInstance.Instance.UIRedPacketWndInstance.Comp.GetRedPacketReward(Result, ItemID, ItemCount);
        }
    }

	/// <summary>
	/// Always stores the day's detail id. The master info update and the button refresh run only
	/// while IsShowWuLinMasterBtn is set, and that flag is cleared, so they run once until it is
	/// set again.
	/// </summary>
	public void OnResponeWulinDetailID(uint uiWulinMasterID, long iLastStartTime)
	{
		AllWndInstance.Instance.WuLinRankWndInstance.CurrentDayWulinDetailID = uiWulinMasterID;
        if (AllWndInstance.Instance.WuLinRankWndInstance.Comp != null)
        {
            AllWndInstance.Instance.WuLinRankWndInstance.Comp.UpdateDate();
        }
        if (AllWndInstance.Instance.MainWndInstance.IsShowWuLinMasterBtn)
        {
            WuLinRankManger.Instance.UpdateWulinMasterInfo(iLastStartTime);

            AllWndInstance.Instance.MainWndInstance.IsShowWuLinMasterBtn = false;
            //更新主城右上角武林的小按钮
            if (AllWndInstance.Instance.MainWndInstance.Comp != null &&
                AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp != null)
            {
                AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.UpdateWulinMasterBtn();
            }
        }
	}

    public void OnResponePlayerOneKeyEquipOk()
    {
        if (AllWndInstance.Instance.UIServantWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UIServantWndInstance.Comp.OnResponePlayerOneKeyEquipOk();
        }
    }

    public void OnResponePlayerFactionDonateResult(byte RankValue, int TechLevel, int TechExp) 
  
    {
		// Requests fresh union config for the local player before refreshing the tech panel with
		// the rank, level and exp from this response.
		AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(Player.LocalPlayerID);
        byte RankValuereward = RankValue;
        AllWndInstance.Instance.UIUnionTechWndInstance.Comp.RefreshRightDetail(RankValuereward, TechLevel, TechExp);
    }


    public void OnResponeSwordFightHeroMessage(uint FightID, uint HeroID, long HeroCreateTime)
    {
        if (ChallengeXiaKeManager.Instance)
            ChallengeXiaKeManager.Instance.UpdateChallengeXiaKeInfo(FightID, HeroID, HeroCreateTime);
    }

    /// <summary>
    /// Loads the challenge hero's space when its record exists. The servant is placed as the single
    /// enemy only in the challenge formation, and its template is stored on the lobby window.
    /// </summary>
    public void OnResponeEnterSwordFightHero(ServantInPlayerProperty ServantInPlayerProperty)
    {
        SwordFightHeroStruct RecordData = ViSealedDB<SwordFightHeroStruct>.GetData(AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChallengeXiaKeId);
        if (RecordData != null)
        {
            GameWorld.Instance.LoadMap((uint)(RecordData.SpaceID), cGameChiefDispatcher.MainState.NOTREADY);
        }
        if (AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_JIANGHU_CHALLENGEXIAKE)
        {
            GameWorld.Instance.Scene.AddEnemy(ServantInPlayerProperty);
            LevelConditionManager.mTotalEnemyCount = 1;
        }

        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChanllengeHeroId = ServantInPlayerProperty.TemplateID;
        HayDebug.LogError("OnResponeEnterSwordFightHero" + ServantInPlayerProperty.TemplateID);
    }

    /// <summary>
    /// FightWin 1 enters hero victory settlement; any other value enters normal-fail settlement.
    /// </summary>
    public void OnResponeSwordFightResult(byte FightWin)
    {
        BattleRewardData data = new BattleRewardData();
        data.IsWin = FightWin == 1 ? true : false;
        AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);

        if (data.IsWin)
        {
            cGameChiefDispatcher.Instance.EnterChallengeSellte(true, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY);
        }
        else
        {
            cGameChiefDispatcher.Instance.EnterChallengeSellte(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL);
        }
    }

    public void OnResponePlayerSwordFightHeroCountMax()
    {
		if (ChallengeXiaKeManager.Instance)
        	ChallengeXiaKeManager.Instance.ChallengeHeroCountMax();
    }
    
    public void OnResponePlayerSwordFightReward(RewardItems kRewardItems)
    {
        if (AllWndInstance.Instance.SportSettleAccountInstance.Comp != null && AllWndInstance.Instance.SportSettleAccountInstance.Comp.SportSettleRewardsComp != null)
        {
            AllWndInstance.Instance.SportSettleAccountInstance.Comp.SportSettleRewardsComp.SetData(kRewardItems);
        }
    }
    public void OnResponePlayerFactionAgreeOk()
    {
        PlayerCellInvoker.PlayerRequestFactionOfPlayerID(LocalPlayer, LocalPlayerID);
    }

    public void OnResponePlayerDoubleRewardData(List<DoubleRewardProperty> kDoubleRewardList)
    {
        DoubleActivityManger.Instance.AddInTabData(kDoubleRewardList);

        if (AllWndInstance.Instance.MainWndInstance.Comp != null && 
            AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp != null)
        {
            AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.UpdateDoubleRewardBtn();
        }
    }

    public void OnResponePlayerActivityRankData(List<ActicityRankProperty> ActicityRankPropertyList)
    {
        RankActivityManger.Instance.CheckHasRankActivity(ActicityRankPropertyList);
    }

    public void OnResponePlayerFightHeroMessage(uint uiFightID, uint uiFightHeroID)
    {
		if (ChallengeXiaKeManager.Instance)
        	ChallengeXiaKeManager.Instance.UpdatePlayerFightHeroMessage(uiFightID, uiFightHeroID);
    }

    public void OnResponeExecLuaScriptResult(UInt16 FunctionIx, String strJsonString)
    {

    }
    public void OnResponePlayerFactionTimeRefresh()
    {
        // The copy time refresh needs the copy window open with its component active in the
        // hierarchy; the union window refresh only needs it open.
        if (AllWndInstance.Instance.UIUnionCopyWndInstance.IsOpen() && AllWndInstance.Instance.UIUnionCopyWndInstance.Comp.gameObject.activeInHierarchy)
        {
            AllWndInstance.Instance.UIUnionCopyWndInstance.FactionCopyTimeRefresh();
        }

		if (AllWndInstance.Instance.UIUnionWndInstance.IsOpen())
		{
			AllWndInstance.Instance.UIUnionWndInstance.RequestUnionsConfigByPlayerID(LocalPlayerID);
		}
    }
    public void OnResponePlayerFactionSpaceEnemies(uint SpaceID, List<FactionSpaceEnemy> FactionSpaceEnemyList)
    {
        AllWndInstance.Instance.UIUnionCopyWndInstance.theFactionSpaceId = SpaceID;
        AllWndInstance.Instance.UIUnionCopyWndInstance.TestStart(FactionSpaceEnemyList);
    }

    public void OnResponePlayerFactionSpaceRankList(uint SpaceID, List<FactionSpaceRankProperty> FactionSpaceRankList)
    {
        if (AllWndInstance.Instance.UIUnionCopyWndInstance.IsOpen())
        {
            AllWndInstance.Instance.UIUnionCopyWndInstance.ResponseFactionSpaceRankList(FactionSpaceRankList);
        }
        
    }

    public void OnResponePlayerFactionSpaceRankList(int RankValue, List<FactionScoreRankProperty> FactionScoreRankList)
    {
        // Unlike the other rank handlers, RankWndInstance.Comp is not checked for null here.
        AllWndInstance.Instance.RankWndInstance.Comp.UpDateFactionCopyRankList(RankValue, FactionScoreRankList);
    }

    public void OnResponePlayerChatBannedOk(byte uiBannedType)
    {
        
    }

    /// <summary>
    /// In a faction copy space the battle is forced out: the battle and settlement windows are
    /// destroyed, the main logic object is hidden, enemies and queued NPCs are cleared, characters
    /// go idle, and settlement exit runs before the clear-space reward click handler.
    /// </summary>
    public void OnResponePlayerFactionFightError()
    {
        if (AllWndInstance.Instance.UIUnionCopyWndInstance.IsOpen() && AllWndInstance.Instance.UIUnionCopyWndInstance.Comp != null)
        {
            AllWndInstance.Instance.UIUnionCopyWndInstance.ResponsePrepareFactionSpaceOk();
        }

        if (GameWorld.Instance.IsFactionCopySpace())
        {
            if (AllWndInstance.Instance.UIUnionCopyFightWndInstance.IsOpen())
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UNION_COPY_COMPLETE);
            }

            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ROUNGFIGHTSCORE_WND);
            //HUD的伤害按钮,剧情,还有各种UI都隐藏起来

			if (LevelMainLogicModule.MainController != null && LevelMainLogicModule.MainController.gameObject != null)
				LevelMainLogicModule.MainController.gameObject.SetActive(false);

            GameEntityManager.ClearEnemyEntity();
            LocalPlayerControler.Instance.ClearNPCList();
            cCharacterManager.Instance.StopToIdle();

			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
           

            HayDebug.LogError("非结算模式强行退出");
            cGameChiefDispatcher.Instance.ChallengeSettleExit();

            //可能是断线重连了
            LocalPlayerControler.Instance.OnClickClearSpaceRewardBt();
        }
    }

    public void OnResponePlayerRechargeRankList(int RankValue, List<RechargeRankProperty> RechargeRankProperty)
    {
        if (AllWndInstance.Instance.ActivityWelfareInstance.Comp != null)
        {
            AllWndInstance.Instance.ActivityWelfareInstance.Comp.UpdateActivityVIPRankList(RankValue, RechargeRankProperty);
        }
    }

    public void PlayerResponeTotalRechargeBuyCount(Int32 RechargeBuyCount)
    {
        AllWndInstance.Instance.DiscountStoreWndInstance.OnResponeTotalRechargeBuyCount(RechargeBuyCount);
    }

    public void OnResponePlayerRechargeShopData(List<RechargeShopProperty> RechargeShopPropertyList)
    {
        AllWndInstance.Instance.DiscountStoreWndInstance.OnResponeRechargeShopDataCallBack(RechargeShopPropertyList);
    }

    public void OnResponePlayerActivityDailyRecharge(DailyRechargeProperty DailyRechargeProperty,List<DaliyRechargeLevel>   DaliyRechargeLevelList)
    {
        AllWndInstance.Instance.UIAccumulateChargeWndInstance.DailyRechargeProperty= DailyRechargeProperty;
        AllWndInstance.Instance.UIAccumulateChargeWndInstance.DaliyRechargeLevelList = DaliyRechargeLevelList;
        if (AllWndInstance.Instance.MainWndInstance.IsActive())
        {
            AllWndInstance.Instance.MainWndInstance.Comp.AccumulateChargeBtnComponent.OnResponePlayerActivityDailyRecharge(DailyRechargeProperty);
        }
    }
    /// <summary>
    /// Sends a resource analytics event with the same seven fields. The event id is chosen by
    /// OperatorType (0 or not) and ResourceName ("jinbi", "yuanbao" or any other). For example,
    /// OperatorType 0 with "yuanbao" sends "7", and OperatorType 2 with "jinbi" sends "8".
    /// </summary>
    public void SendTalingData(string ResourceName, UInt32 ResourceChannel, UInt32 OperatorType, UInt32 ItemID, UInt32 ItemCount)
    {
        if(OperatorType==0)
        {
   
            Dictionary<string, object> TalkingDic = new Dictionary<string, object>();
            TalkingDic.Add("playerId", LocalPlayerID);
            TalkingDic.Add("serverId", String.Format("{0}", AllWndInstance.Instance.LoginWndInstance.selectedServer.serverID));
            TalkingDic.Add("ResourceName", ResourceName);
            TalkingDic.Add("ResourceChannel", ResourceChannel);
            TalkingDic.Add("OperatorType", OperatorType);
            TalkingDic.Add("ItemID", ItemID);
            TalkingDic.Add("ItemCount", ItemCount);
            if (ResourceName == "jinbi")
            {
                
                TalkingDataGA.OnEvent("6", TalkingDic);
            }
            else if (ResourceName == "yuanbao")
            {
                TalkingDataGA.OnEvent("7",TalkingDic);

            }
            else
            {
                TalkingDataGA.OnEvent("3001", TalkingDic);

            }
        }
        else
        {
            Dictionary<string, object> TalkingDic = new Dictionary<string, object>();
            TalkingDic.Add("playerId", LocalPlayerID);
            TalkingDic.Add("serverId", String.Format("{0}", AllWndInstance.Instance.LoginWndInstance.selectedServer.serverID));
            TalkingDic.Add("ResourceName", ResourceName);
            TalkingDic.Add("ResourceChannel", ResourceChannel);
            TalkingDic.Add("OperatorType", OperatorType);
            TalkingDic.Add("ItemID", ItemID);
            TalkingDic.Add("ItemCount", ItemCount);
            if (ResourceName == "jinbi")
            {
                TalkingDataGA.OnEvent("8",TalkingDic);
            }
            else if(ResourceName == "yuanbao")
            {
                TalkingDataGA.OnEvent("9", TalkingDic);
                
            }
            else
            {
                TalkingDataGA.OnEvent("3002", TalkingDic);
                
            }
            
        }
    }
    public void OnResponePlayerEscortRobTimeLimit(UInt64 TargetPlayerID)
    {
    }

    public void OnResponePlayerEscortRouteNextPostion(UInt64 uiPlayerID, ViVector3 NextPostion)
    {
    }

    /// <summary>
    /// The three cornucopia handlers forward their payloads straight to the cornucopia window
    /// without checking whether it is open.
    /// </summary>
    public void OnResponePlayerCornucopiaData(List<CornucopiaDataProperty> CornucopiaDataProperty)
    {
        AllWndInstance.Instance.UICornucopiaWndInstance.OnResponseCornucopiaData(CornucopiaDataProperty);
    }

    public void OnResponePlayerCornucopiaMoney(int poolCornucopisMoney)
    {
         AllWndInstance.Instance.UICornucopiaWndInstance.OnResponseCorncopiaPoolMoney(poolCornucopisMoney);
    }

    public void OnResponePlayerCornucopiaRankList(int RankValue, List<CornucopiaRankProperty> CornucopiaRankPropertyList)
    {
        AllWndInstance.Instance.UICornucopiaWndInstance.OnResponseCornucopiaRankList(RankValue, CornucopiaRankPropertyList);
    }
}
