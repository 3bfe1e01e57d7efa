/*
 * Keeps client-side battle formation state in a singleton created on first access. FormationDic
 * builds a slot-to-template map from window state. CheckEnterFormation and SaveBattleFormation
 * validate such a map, and SaveBattleFormation sends it to the server. SetBattleFormationRoleList
 * resolves the map into owned servant properties in BattleFormationRoleDic. InitFormationServants
 * must run after that: it fills currentBattleFormationServants and sets battlePos, which
 * OnBattleFormationDead and AliveServantsCount advance or read to bring in reserves. The hold-down
 * methods turn fight power ratios into HoldDownPercent, and InitBattleCheckValue sums configured
 * attributes into battleCheckValue.
 */
using System;
using System.Collections.Generic;

namespace Assets.Script.Game {
	public class BattleFormationManager {
		/// <summary>
		/// Caps the stronghold defence slots read in FormationDic and the number of servants
		/// fielded at once in a tower space.
		/// </summary>
		const int MaxFormationCount = 3;
		public int attackFightPower;
		/// <summary>
		/// Highest slot index already brought onto the field; reserves are searched from battlePos
		/// + 1 up to ReceiveDataServantList.Count.
		/// </summary>
		int battlePos;
		/// <summary>
		/// Slot index to owned servant property, filled by SetBattleFormationRoleList; slot 0 is
		/// the lead slot that AddFateToServant reads.
		/// </summary>
		Dictionary<int, ReceiveDataServantInPlayerProperty> BattleFormationRoleDic = new Dictionary<int, ReceiveDataServantInPlayerProperty>();
		public long battleCheckValue = 0;
		public int defendFightPower;
		/// <summary>
		/// Multiplier written by the hold-down methods; 1 means no adjustment.
		/// </summary>
		public float HoldDownPercent = 1.0f;
		/// <summary>
		/// Servants currently fighting; when one dies, its reserve takes the same index, or the
		/// entry is removed if no reserve is left.
		/// </summary>
		public List<ReceiveDataServantInPlayerProperty> currentBattleFormationServants = new List<ReceiveDataServantInPlayerProperty> ();

		static BattleFormationManager _instance = null;

		public static BattleFormationManager Instance {
			get {
				if( _instance == null ) {
					_instance = new BattleFormationManager();
				}
				
				return _instance;	
			}
		}

		#region 多角无双关卡战斗逻辑

		//获取最后一次挑战

		public int LastEnemyIndex()
		{
			ReceiveDataCraftBattleProperty kProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();
			// Indices below 1 are clamped to 1, so the result is always at least 1.
			if(kProperty.EnemyIndex.Value < 1)
			{
				return 1;
			}
			return kProperty.EnemyIndex.Value;
		}

		#endregion

		#region 阵型列表卡牌		

		public Dictionary<int, int> FormationDic(int spaceServantStructId) {
			Dictionary<int, int> dic = new Dictionary<int, int>();
			
			// Stronghold change-team reads the stronghold's defence list, stronghold attack leaves
			// the map empty, and any other type reads the player's space servant list for the
			// given struct id.
			if(AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_JUDIAN_CHANGETEAM) {
				StrongholdProperty? property = AllWndInstance.Instance.JudianMainWnd.MyJudianProperty;
				if(property.HasValue) {
					for(int i=0; i< MaxFormationCount; i++) {
						// Empty slots (template 0) are left out, so the map can have gaps: defence
						// templates {5, 0, 7} give {0:5, 2:7}.
						if(property.Value.DefenceList[i].TemplateID != 0) {
							dic.Add(i, (int)property.Value.DefenceList[i].TemplateID);
						}
					}
				}
			}
			else if(AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_JUDIAN_ATTACK) {

			}
			else {				
				ReceiveDataSpaceServantProperty spaceServant;
				// An unknown struct id leaves spaceServant null, and an empty map is returned.
				LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.TryGetValue(new ViStreamUInt32((uint)spaceServantStructId), out spaceServant);
					
				if(spaceServant != null) {
					// Reads Servants at every index below ReceiveDataServantList.Count, so that
					// list must be at least that long.
					for(int i=0; i < ReceiveDataServantList.Count; i++) {
						uint servantId = spaceServant.Servants[i].Value;
						if(servantId > 0) {
							dic[i] = (int)servantId;
						}
					}
				}
			}
			
			return dic;
		}
		
		public void SetBattleFormationRoleList(Dictionary<int, int> _formationDic)
		{
			// Cleared first so that slots missing from the new map do not keep servants from an
			// earlier formation.
			BattleFormationRoleDic.Clear();
			
			foreach(var db in _formationDic)
			{
				int templatedID = db.Value;
				if(templatedID > 0)
				{
					// Templates that the player does not own resolve to null, and their slot is
					// left out.
					ReceiveDataServantInPlayerProperty serverproperty =  LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(templatedID);
					if(serverproperty != null)
					{
						BattleFormationRoleDic[db.Key] = serverproperty;
					}								
				}				
			}
		}

		/// <summary>
		/// Appends to the caller's list without clearing it, in dictionary enumeration order.
		/// </summary>
		public void TryGetTempleteLit(ref List<uint> list) {
			foreach(var db in BattleFormationRoleDic) {
				ReceiveDataServantInPlayerProperty servant = db.Value;
				if(servant != null) {
					list.Add(servant.TemplateID.Value);
				}
			}
		}
		#endregion
		
		#region 阵型战斗招数顺序
		public void InitFormationServants(ref List<ServantInPlayerProperty> servants)
		{	
			currentBattleFormationServants.Clear();
			battlePos = 0;
			//pos从0开始，战斗中表示当前在阵型上的卡牌
			if(GameWorld.Instance.IsJiangHuSpace())
			{
				// In a Jianghu space only the servant whose template matches FollowServantId is
				// fielded, and battlePos stays 0.
				for( int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count; i++ )
				{
					ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> node = Player.LocalPlayer.Property.ServantInPlayerPropertyList[i];
					if(node.Property.TemplateID.Value == Player.LocalPlayer.Property.FollowServantId.Value)
					{
						servants.Add((ServantInPlayerProperty)node.Property);
						currentBattleFormationServants.Add(node.Property);
						break;
					}
				}
			}
			else
			{
				// Adds filled slots in index order and leaves battlePos on the last one added. In
				// a tower space it stops at MaxFormationCount, so slots {0, 2, 4, 5} field 0, 2
				// and 4, set battlePos to 4 and keep 5 as a reserve. In other spaces all four are
				// fielded and battlePos becomes 5.
				for(int pos = 0; pos < ReceiveDataServantList.Count; pos++)
				{
					if(BattleFormationRoleDic.ContainsKey(pos))
					{
						if(BattleFormationRoleDic[pos] != null)
						{
							battlePos = pos;
							servants.Add((ServantInPlayerProperty)BattleFormationRoleDic[pos]);
							currentBattleFormationServants.Add(BattleFormationRoleDic[pos]);
							if(servants.Count >= MaxFormationCount && GameWorld.Instance.IsTowerSpace())
							{
								break;
							}
						}
					}
				}
			}
		}

		public int AliveServantsCount() {
			int reserveCount = 0;
			// Counts filled slots after battlePos, which are the reserves not yet fielded; in the
			// tower example above it returns 1.
			for(int pos=battlePos+1; pos < ReceiveDataServantList.Count; pos++) {
				if(BattleFormationRoleDic.ContainsKey(pos)) {
					if(BattleFormationRoleDic[pos] != null) {
						reserveCount++;
					}
				}
			}
			return reserveCount;
		}

		public ReceiveDataServantInPlayerProperty OnBattleFormationDead(GameEntityInfo entityInfo)
		{
			// Finds the dead servant by entity id. An id that is not in the current list returns
			// null and changes nothing.
			int fromPos = -1;
			for(int i=0; i < currentBattleFormationServants.Count; i++) {
				if(currentBattleFormationServants[i].ID.Value == entityInfo._ID) {
					fromPos = i;
					break;
				}
			}

			if(fromPos == -1) {
				return null;
			}

			ReceiveDataServantInPlayerProperty newEntityAdd = null;
			// The next reserve is the first filled slot after battlePos, and battlePos moves to
			// that slot so the same reserve is never picked twice.
			for(int pos = (battlePos + 1); pos < ReceiveDataServantList.Count; pos++) {
				if(BattleFormationRoleDic.ContainsKey(pos)) {
					if(BattleFormationRoleDic[pos] != null) {
						newEntityAdd = BattleFormationRoleDic[pos];
						battlePos = pos;
						break;
					}
				}
			}
			
			// The reserve goes into the dead servant's index, so the others keep their positions.
			// With no reserve the list shrinks, later entries shift down, and null is returned.
			currentBattleFormationServants.RemoveAt(fromPos);
			if(newEntityAdd != null) {
				currentBattleFormationServants.Insert(fromPos, newEntityAdd);
			}
			
			return newEntityAdd;
		}
		#endregion

		#region 保存阵型
		
		public bool SaveBattleFormation(int spaceServantStructId, Dictionary<int, int> formationDic, bool checkSave = true) {
			// Stronghold formations other than robbery return success without validating or
			// sending anything.
			if(AllWndInstance.Instance.FormationWndInstance.IsJudianFormation() && AllWndInstance.Instance.JudianMainWnd.FighingFormationType != FormationType.FORMATION_JUDIAN_ROB) {
				return true;
			}
			
			// With checkSave false both checks below are skipped, and the map is sent as it is.
			if(checkSave) {
				// 是否有一个可上阵卡牌
			    bool bHaveCanUseServant = false;
				foreach(var item in formationDic){
					int servantID = item.Value;
					if(servantID > 0) {
						bHaveCanUseServant = true;
					}
				}
				
				if(bHaveCanUseServant == false) {
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1456).Name);
					return false;
				}
				
				// 主角位置是否有可以上阵卡牌
				bool haveCanUseLeadServant = false;
				// Slot 0 is the lead slot and must hold a positive id.
				if(formationDic.ContainsKey(0) 
			       && formationDic[0] > 0) {
					haveCanUseLeadServant = true;
				}
				if(haveCanUseLeadServant == false) {
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1457).Name);
					return false;
				}
			}
		
			// Expands the sparse map into ReceiveDataServantList.Count ids, using 0 for empty
			// slots: {0:5, 2:7} with a count of 4 becomes [5, 0, 7, 0].
			List<uint> vecIds = new List<uint>();
			for(int i=0; i < ReceiveDataServantList.Count; i++)
			{
				int nid = 0;
				if(formationDic.ContainsKey(i)) {
					nid = formationDic[i];
				}
				vecIds.Add((uint)nid);
			}
			
			PlayerCellInvoker.ModSpaceServantList(Player.LocalPlayer, (uint)spaceServantStructId, vecIds);
			return true;
		}		
		#endregion

		/// <summary>
		/// Checks run in order: sex restriction, level limit, then capacity. The first failure
		/// shows its tip when popTip is set and returns false.
		/// </summary>
		public bool CheckEnterFormation(ReceiveDataServantInPlayerProperty servantProperty, int spaceServantStructId, Dictionary<int, int> formationDic, int toPos = -1, bool popTip = true) {
			int templateid = (int)servantProperty.TemplateID.Value;
			
			SpaceServantStruct spaceServantStruct = ViSealedDB<SpaceServantStruct>.Data(spaceServantStructId);
			HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(templateid);
			
			// ServantSex 1 refuses Gender 0, and ServantSex 2 refuses Gender 1; any other value
			// allows both.
			if(spaceServantStruct.ServantSex == 1)
			{
				 if(heroStruct.Gender == 0)
				{
					if(popTip) {
						cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
						AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1453).Name);
					}
					return false;
				}
			}
			else if(spaceServantStruct.ServantSex == 2)
			{
				if(heroStruct.Gender == 1)
				{
					if(popTip) {
						cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
						AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1454).Name);
					}
					return false;	
				}
			}
			
			// A LimitLevel of 0 or less means there is no level requirement.
			if(spaceServantStruct.LimitLevel > 0 && (int)servantProperty.HeroLevel < spaceServantStruct.LimitLevel)
			{
				if(popTip) {
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
					AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1459).Name);
				}
				return false;
			}

			// Capacity is only checked when toPos is -1. It counts filled slots, so with
			// ServantNum 3 and three filled slots the new servant is refused.
			if(toPos == -1) {
				int _nCount = 0;
				foreach(var item in formationDic) {
					if(item.Value > 0) {
						_nCount++; 
					}
				}

				if(_nCount >= spaceServantStruct.ServantNum) {
					if(popTip) {
						cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice); 
						AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1458).Name); 
					}
					return false;
				}
			}
				
			return true;
		}
		public bool IsplayerInFormation(ulong servantId)
		{
			for(int i = 0; i < currentBattleFormationServants.Count; i++)
			{
				if(currentBattleFormationServants[i] == null)
				{
					continue;
				}
				if(currentBattleFormationServants[i].ID.Value == (long)servantId)
				{
					return true;
				}
			}
			//怪物不会死亡，策划第二版后还是作为跟客户端正确计算状态
			if((long)servantId == GameWorld.Instance.Scene.GetFriend().ID)
			{
				return true;
			}
			return false;	
		}
		public int GetPosByHeroID(ulong id)
		{
			for(int i = 0; i < currentBattleFormationServants.Count; ++i)
			{
				// Unlike IsplayerInFormation, this loop does not skip null entries.
				if(currentBattleFormationServants[i].ID.Value == (long)id)
				{
					return i;
				}
			}
			return -1;	
		}
		public ulong GetHeroIDByPos(uint pos)
		{
			// An out-of-range position returns 0, the same value as "no servant".
			if(pos < currentBattleFormationServants.Count)
			{
				return currentBattleFormationServants[(int)pos].ID.Value;
			}
			return 0;	
		}
		//玩家角色卡ID
		public ulong GetControllerID()
		{
			// The first current servant is taken as the player's own role card; an empty list
			// gives 0.
			if(currentBattleFormationServants.Count > 0)
			{
				return currentBattleFormationServants[0].ID.Value;
			}
			return 0;
		}
		/// <summary>
		/// Works as a flag: returns 1 as soon as one friendly formation entity has HP above 0,
		/// otherwise 0.
		/// </summary>
		public int HasAliveServant()
		{
			int _nCount = 0;
			for(int i = 0; i < GameEntityManager.EntitieList.Count; ++i)
			{
				GameBattleEntity kEntity = GameEntityManager.EntitieList[i];
				if(IsplayerInFormation(kEntity.ID))
				{
					//如果是自己队伍的角色，则有角色存活情况
					if(kEntity.Info._eFaction == Faction.FRIEND)
					{	
						if(kEntity.GetHP() > 0)
						{
							_nCount = 1;
							break;
						}
					}
				}
			}	
			return _nCount;
		}
		
		/// <summary>
		/// Only checks whether some positive template resolves to an owned servant;
		/// BattleFormationRoleDic is not touched.
		/// </summary>
		public bool HasAliveSwevantInFormation(Dictionary<int, int> formationDic) {
			foreach(var db in formationDic) {
				int templatedID = db.Value;
				if(templatedID > 0) {
					ReceiveDataServantInPlayerProperty serverproperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(templatedID);
					if(serverproperty != null) {
						return true;
					}								
				}				
			}
			
			return false;
		}
		//增加塔封装的卡牌buff
		public void AddCraftBuff(CraftSpaceBuffer buffer)
		{
			for(int i = 0; i < currentBattleFormationServants.Count; i++)
			{
				if(currentBattleFormationServants[i]!=null)
				{
					ulong _nGUID = currentBattleFormationServants[i].ID.Value;
					// Servants without a spawned battle entity are skipped.
					GameBattleEntity kEntity = GameEntityManager.Get(_nGUID);
					if(kEntity!=null)
					{					
						AddCraftBuffToServant((CraftSpaceBuffer.BuffType)buffer.BufferType.Value,buffer.BuffValue,kEntity);
					}
				}
			}
		}
		public void AddCraftBuffToServant(CraftSpaceBuffer.BuffType bufferType,int BuffValue, GameBattleEntity kEntity)
		{
			// BUFF_TYPE_ALL adds the value to all four attack and defence scales, and each other
			// listed type adds it to one scale. Unlisted types change nothing.
			if(bufferType == CraftSpaceBuffer.BuffType.BUFF_TYPE_ALL)
			{
				kEntity.ModValue(PropertyIndex.PhyAttackScale, BuffValue);
				kEntity.ModValue(PropertyIndex.PhyDefenceScale, BuffValue);
				kEntity.ModValue(PropertyIndex.MagicAttackScale, BuffValue);
				kEntity.ModValue(PropertyIndex.MagicDefenceScale, BuffValue);
			}
			else if(bufferType == CraftSpaceBuffer.BuffType.BUFF_TYPE_PHY)
			{
				kEntity.ModValue(PropertyIndex.PhyAttackScale, BuffValue);
			}
			else if(bufferType == CraftSpaceBuffer.BuffType.BUFF_TYPE_PHY_DEFENSE)
			{
				kEntity.ModValue(PropertyIndex.PhyDefenceScale, BuffValue);
			}
			else if(bufferType == CraftSpaceBuffer.BuffType.BUFF_TYPE_MAGIC)
			{
				kEntity.ModValue(PropertyIndex.MagicAttackScale, BuffValue);
			}
			else if(bufferType == CraftSpaceBuffer.BuffType.BUFF_TYPE_MAGIC_DEFENSE)
			{
				kEntity.ModValue(PropertyIndex.MagicDefenceScale, BuffValue);
			}

		}
		public Dictionary<uint, CraftHaveBuffer> TowerBuffDic()
		{
			Dictionary<uint, CraftHaveBuffer> dic = new Dictionary<uint, CraftHaveBuffer>();
			foreach(KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataCraftHaveBuffer>> entry in LocalPlayerControler.Instance.LocalPlayer.Property.CraftHaveBufferList.Array)
			{
				ReceiveDataCraftHaveBuffer buffer = entry.Value.Property;
				// Keys with the same value mod 10000 share one entry, so keys 10003 and 20003 both
				// map to 3. The first entry sets the type and ShowBufferID; later ones add
				// BufferValue to the value read back from dic.
				uint _id = entry.Key.Value % 10000; 
				if(dic.ContainsKey(_id) == false)
				{
					CraftHaveBuffer data;
					data = new CraftHaveBuffer();
					data.BufferType = _id;
					data.BufferValue = buffer.BufferValue.Value;
					data.ShowBufferID = buffer.ShowBufferID.Value;
					dic.Add(_id, data);
				}
				else
				{
					CraftHaveBuffer data = dic[_id];
					data.BufferValue += buffer.BufferValue.Value;
				}
			}
			return dic;
		}
		
		public void AddFateToServant(GameBattleEntity kEntity) {
			// No fate bonus is applied unless the formation fate function is open.
			if( !AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FORMATION_YUANFEN, false) ) {
				return;
			}
				
			// Requires slot 0 in BattleFormationRoleDic; a missing key throws
			// KeyNotFoundException.
			uint leaderTemplateid = BattleFormationRoleDic[0].TemplateID.Value;
			HeroStruct leaderHeroStruct = ViSealedDB<HeroStruct>.Data(leaderTemplateid);

			// Starts at 1 for the leader. Each other filled slot whose HeroSpecialType matches the
			// leader's adds 1, and the total is capped at 3.
			int fateSameCount = 1;
			for(int pos=1; pos < ReceiveDataServantList.Count; pos++) {
				if(BattleFormationRoleDic.ContainsKey(pos)) {
					if(BattleFormationRoleDic[pos] != null) {
						ReceiveDataServantInPlayerProperty serverproperty = BattleFormationRoleDic[pos];
						HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(serverproperty.TemplateID.Value);
						if(heroStruct.HeroSpecialType == leaderHeroStruct.HeroSpecialType) {
							fateSameCount++;
						}
					}
				}
			}
			
			if(fateSameCount > 3) {
				fateSameCount = 3;
			}
			
			if(fateSameCount > 1) {
				// The fate row is keyed by special type × 1000 + count, so type 12 with count 2
				// reads row 12002. A count of 1 applies nothing, and only entries with positive id
				// and value are applied.
				FtemFateStruct fateStruct = ViSealedDB<FtemFateStruct>.Data(leaderHeroStruct.HeroSpecialType*1000 + fateSameCount);
				for(int i = 0; i < fateStruct.OnFtemPropertyNodeList.Length; i++) {
					FtemFateStruct.OnFtemPropertyNode fateProp = fateStruct.OnFtemPropertyNodeList[i];
					if(fateProp.PropertyID.Value > 0 && fateProp.PropertyValue > 0) {
						kEntity.ModValue((PropertyIndex)fateProp.PropertyID.Value, fateProp.PropertyValue);
					}
				}
			}
		}
		#region 压制倍数
		public void InitBattleHoldDown(Dictionary<ulong, ServantInPlayerProperty> _kEnemies)
		{
			List<ServantInPlayerProperty> _kFriendData = new List<ServantInPlayerProperty>{};
			// Also rebuilds currentBattleFormationServants and battlePos as a side effect.
			InitFormationServants(ref _kFriendData);
			attackFightPower = 0;
			for(int i = 0; i < _kFriendData.Count; ++i)
			{
				attackFightPower += _kFriendData[i].FightPower;
			}
			defendFightPower = 0;
			foreach (KeyValuePair<ulong, ServantInPlayerProperty> nodes in _kEnemies)
			{
				defendFightPower += nodes.Value.FightPower;
			}
			// Below HoldDownValue the ratio is scaled by HoldDownPercent, and above its reciprocal
			// it is divided by it. For example, with HoldDownValue 0.8 a ratio of 0.5 is scaled,
			// 1.5 (above 1.25) is divided, and 1.0 leaves the multiplier at 1.
			float percent = ((attackFightPower / (float)defendFightPower));
			
			// Between the two thresholds HoldDownPercent stays at 1.
			HoldDownPercent = 1f;
			if(percent < ConstValue.HoldDownValue.Value)
			{
				HoldDownPercent = percent * ConstValue.HoldDownPercent.Value;
			}
			else if(percent > (1/ConstValue.HoldDownValue.Value))
			{
				HoldDownPercent = percent*(1/ConstValue.HoldDownPercent.Value);
			}	
		}

		/// <summary>
		/// Only the weaker-side reduction is applied here, and only when defendFightPower is
		/// positive. The local attackFightPower hides the field, so the field keeps its old value.
		/// </summary>
		public void InitBattleHoldDown(int defendFightPower)
		{
			HoldDownPercent = 1f;
			if(defendFightPower > 0) {
				List<ServantInPlayerProperty> _kFriendData = new List<ServantInPlayerProperty>{};
				InitFormationServants(ref _kFriendData);
				int attackFightPower = 0;
				for(int i = 0; i < _kFriendData.Count; ++i)
				{
					attackFightPower += _kFriendData[i].FightPower;
				}
				float percent = ((attackFightPower / (float)defendFightPower));
				
				if(percent < ConstValue.HoldDownValue.Value)
				{
					HoldDownPercent = percent * ConstValue.HoldDownPercent.Value;
				}
			}
		} 
		
		/// <summary>
		/// Sums fight power over every servant in BattleFormationRoleDic, reserves included,
		/// instead of calling InitFormationServants.
		/// </summary>
		public void InitTowerBattleHoldDown(CraftSpace craftSpace) {
			HoldDownPercent = 1f;
			
			int craftSpaceRecommandFightPower = craftSpace.RecommandFightPower;
			int craftSpaceRecommandLevel = craftSpace.RecommandLevel;
			
			if(craftSpaceRecommandFightPower > 0) {
				int selfCurFightPower = 0;
				foreach(var db in BattleFormationRoleDic) {
					ReceiveDataServantInPlayerProperty serverProp = db.Value;
					if(serverProp != null) {
						selfCurFightPower += serverProp.FightPower.Value;
					}				
				}
				
				float percent = ((selfCurFightPower / (float)craftSpaceRecommandFightPower));
				if(percent < ConstValue.HoldDownValue.Value) {
					HoldDownPercent = percent * ConstValue.HoldDownPercent.Value;
				}
			}
			
			// Applied whether or not the power step ran: level 30 against a recommended 40
			// multiplies the result by 0.75.
			if(craftSpaceRecommandLevel > 0)
			{
				//默认假设敌人都一样高
				HoldDownPercent *= (Player.LocalPlayer.Property.Level.Value / (float)craftSpaceRecommandLevel);
			}
		}
		
		#region 属性加成对战斗力的影响
		/// <summary>
		/// Sums six base stats plus the configured battle attributes over every servant the player
		/// owns, not only those in the formation.
		/// </summary>
		public void InitBattleCheckValue()
		{
			battleCheckValue = 0;
			for(int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count; i++)
			{
				ReceiveDataServantInPlayerProperty tempProp = Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property; 
				ReceiveDataBaseBattleProperty tempProp2 = tempProp.BaseBattleProperty;
				ReceiveDataGameUnitBattleProperty tempProp3 = tempProp.BattleProperty;
				battleCheckValue += tempProp2.HPMax.Value;
				battleCheckValue += tempProp2.PhyAttack.Value;
				battleCheckValue += tempProp2.MagicAttack.Value;
				battleCheckValue += tempProp2.PhyDefence.Value;
				battleCheckValue += tempProp2.AttackAddValue.Value;
				battleCheckValue += tempProp2.DefsenseAddValue.Value;
				// Holds 72 values in a fixed order; the trailing comments give each value's
				// 1-based position.
				List<int> tempArray = new List<int>(73);
				tempArray.Add(tempProp3.HPMax.Value);//1
				tempArray.Add(tempProp3.HPMaxScale.Value);//2
				tempArray.Add(tempProp3.PhyAttack.Value);//3
				tempArray.Add(tempProp3.PhyAttackScale.Value);//4
				tempArray.Add(tempProp3.MagicAttack.Value);//5
				tempArray.Add(tempProp3.MagicAttackScale.Value);//6
				tempArray.Add(tempProp3.PhyDefence.Value);//7
				tempArray.Add(tempProp3.PhyDefenceScale.Value);//8
				tempArray.Add(tempProp3.MagicDefence.Value);//9
				tempArray.Add(tempProp3.MagicDefenceScale.Value);//10
				tempArray.Add(tempProp3.HitRate.Value);//11
				tempArray.Add(tempProp3.Hit.Value);//12
				tempArray.Add(tempProp3.HitDefenseRate.Value);//13
				tempArray.Add(tempProp3.HitDefense.Value);//14
				tempArray.Add(tempProp3.CriticalRate.Value);//15
				tempArray.Add(tempProp3.Critical.Value);//16
				tempArray.Add(tempProp3.CriticalDefenseRate.Value);//17
				tempArray.Add(tempProp3.CriticalDefense.Value);//18
				tempArray.Add(tempProp3.CriticalDamageRate.Value);//19
				tempArray.Add(tempProp3.PhyDamageReduceScale.Value);//20
				tempArray.Add(tempProp3.MagicDamageReduceScale.Value);//21
				tempArray.Add(tempProp3.DamageReduceScale.Value);//22
				tempArray.Add(tempProp3.CureHPAddValue.Value);//23
				tempArray.Add(tempProp3.CureHPAddScale.Value);//24
				tempArray.Add(tempProp3.BeCureHPAddScale.Value);//25
				tempArray.Add(tempProp3.EarthScale.Value);//26
				tempArray.Add(tempProp3.WindScale.Value);//27
				tempArray.Add(tempProp3.WaterScale.Value);//28
				tempArray.Add(tempProp3.FireScale.Value);//29
				tempArray.Add(tempProp3.BreakDefense.Value);//30
				tempArray.Add(tempProp3.Break.Value);//31
				tempArray.Add(tempProp3.MoveSpeed.Value);//32
				tempArray.Add(tempProp3.MoveSpeedScale.Value);//33
				tempArray.Add(tempProp3.AttackSpeed.Value);//34
				tempArray.Add(tempProp3.AttackSpeedScale.Value);//35
				tempArray.Add(tempProp3.HPStealLevel.Value);//36
				tempArray.Add(tempProp3.HPStealRate.Value);//37
				tempArray.Add(tempProp3.PhyDefenseBroken.Value);//38
				tempArray.Add(tempProp3.PhyDefenseBrokenRate.Value);//39
				tempArray.Add(tempProp3.MagicDefenseBroken.Value);//40
				tempArray.Add(tempProp3.MagicDefenseBrokenRate.Value);//41
				tempArray.Add(tempProp3.Resistance.Value);//42
				tempArray.Add(tempProp3.HPRestoreOn.Value);//43
				tempArray.Add(tempProp3.HPRestoreOnScale.Value);//44
				tempArray.Add(tempProp3.HPRestoreOff.Value);//45
				tempArray.Add(tempProp3.HPRestoreOffScale.Value);//46
				tempArray.Add(tempProp3.EarthDefenseScale.Value);//47
				tempArray.Add(tempProp3.WindDefenseScale.Value);//48
				tempArray.Add(tempProp3.WaterDefenseScale.Value);//49	
				tempArray.Add(tempProp3.FireDefenseScale.Value);//50
				tempArray.Add(tempProp3.CoolingReduceScale.Value);//51
				tempArray.Add(tempProp3.CritalReduceScale.Value);//52
				tempArray.Add(tempProp3.PhysicAntiHitScale.Value);//53
				tempArray.Add(tempProp3.MagicAntiHitScale.Value);//54
				tempArray.Add(tempProp3.TotalDamageAdd.Value);//55
				tempArray.Add(tempProp3.TotalDamageReduce.Value);//56
				tempArray.Add(tempProp3.StunStateReduce.Value);//57
				tempArray.Add(tempProp3.StunStateAdd.Value);//58
				tempArray.Add(tempProp3.SilentStateReduce.Value);//59
				tempArray.Add(tempProp3.SilentStateAdd.Value);//60
				tempArray.Add(tempProp3.PropertyStateReduce.Value);//61
				tempArray.Add(tempProp3.PropertyStateAdd.Value);//62
				tempArray.Add(tempProp3.AttackAddValue.Value);//63
				tempArray.Add(tempProp3.DefsenseAddValue.Value);//64
				tempArray.Add(tempProp3.AttackAddScale.Value);//65
				tempArray.Add(tempProp3.DefsenseAddScale.Value);//66
				tempArray.Add(tempProp3.DefenseBroken.Value);//67
				tempArray.Add(tempProp3.DefenseBrokenScale.Value);//68
				tempArray.Add(tempProp3.ReduceSkillInitCD.Value);//69
				tempArray.Add(tempProp3.ReduceSkillUseCD.Value);//70
				tempArray.Add(tempProp3.PVPDefenseBrokenRate.Value);//71
				tempArray.Add(tempProp3.PVPDamageReduceScale.Value);//72
				
				// BattleCheckAtrrList holds 1-based positions, hence the -1: entry 3 adds
				// PhyAttack. A value outside 1..72 throws ArgumentOutOfRangeException.
				for(int n = 0; n < ConstValue.BattleCheckAtrrList.Value.Count; n++)
				{
						battleCheckValue += tempArray[ConstValue.BattleCheckAtrrList.Value[n] - 1];
				}
			}
		}
		#endregion
		#endregion
	}
}
