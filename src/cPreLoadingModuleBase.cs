/*
 * Builds the preload tables a scene needs before it starts. It begins with the characters that
 * will spawn in a space, taken from the level's trigger data and the battle formation. From those
 * it derives the skills the characters bind, then the buffs those skills bind, then the attack
 * objects, effects and sounds the skills, buffs and character deaths depend on. Fixed drop-item
 * and UI prefab lists and ship-related entries are added alongside. Each static Calc method
 * appends to a list the caller passes in, so the order matters: characters, then skills, then
 * buffs and attack objects, then effects and sounds. Counts are merged per ID in a local
 * dictionary, often keeping the largest demand rather than the sum, and several counts shrink when
 * RenderQualityManager reports low memory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Script.Game;

/// <summary>
/// One character template to preload, with how many instances to prepare.
/// </summary>
public class CharacterPreLoadingUnit
{
	/// <summary>
	/// Filled from spawn counts in GetAllCharacterInSceneAndCalcCharacterPreloadTable, or set to 1
	/// for ship heroes; later scaled into skill and death-effect counts.
	/// </summary>
	public int mPreLoadCount;
	public uint mCharacterTemplateID;
    /// <summary>
    /// Every constructor site shown here sets this to false.
    /// </summary>
    public bool isFriend;
}

/// <summary>
/// One effect resource by name, with an instance count capped by EffectCountNumMax when built from
/// the dependency tables.
/// </summary>
public class EffectPreLoadingUnit
{
	public int mPreLoadCount;
	public string mEffectName;
}

public class AttackObjectPreLoadingUnit
{
	public int mPreLoadCount;
	public string mAttackObjectName;
}

/// <summary>
/// One skill template with a count that drives the buff, attack object and effect counts derived
/// from it.
/// </summary>
public class SkillPreLoadningUnit
{
	public int mPreLoadCount;
	public int mSkillTemplateID;
}

/// <summary>
/// One buff template with a count that is multiplied into that buff's effect counts.
/// </summary>
public class BuffPreLoadingUnit
{
	public int mPreLoadCount;
	public int mBuffTemplateID;
}

/// <summary>
/// One UI prefab name with an instance count that depends on the name and on the memory level.
/// </summary>
public class UIDynamicPreLoadingUnit
{
	public uint mPreLoadCount;
	public string mUIPrefabName;
}

/// <summary>
/// A prefab with no count, only a name and the resource type it is loaded as.
/// </summary>
public class MiscPrefabPreLoadingUnit
{
    public string mMiscPrefabName;
    public ResType mResType;
}

//游戏预加载相关
public class PreLoadingModuleBase : iMemoryEventInterface
{
	/// <summary>
	/// Name given to the shared GameObject that StartExecutor creates on first use.
	/// </summary>
	public static readonly string PreLoadExecutorObjectName = "PreLoadingExecutor";
    /// <summary>
    /// Created lazily by StartExecutor and marked DontDestroyOnLoad, so one object survives scene
    /// loads and hosts the current executor component.
    /// </summary>
    public static GameObject PreLoadExecutorObject = null;

	/// <summary>
	/// Spawn counts are multiplied by this and skill counts are divided by it, so at 1.0 both are
	/// unchanged.
	/// </summary>
	public static readonly float mPreLoadCharacterCountFactor = 1.0f;
	/// <summary>
	/// Multiplies a skill's count into its buffs' counts. At 1.0 a skill preloaded 4 times gives
	/// its buffs a count of 4.
	/// </summary>
	public static readonly float mBuffDepSkillCountFactor = 1.0f;
	/// <summary>
	/// Share of preloaded characters expected to die at once. 10 characters give 3 death effects,
	/// and 2 give max(1, 0) = 1.
	/// </summary>
	public static readonly float mCharacterDeadCountFactor = 0.3f;

	/// <summary>
	/// Halves skill counts on low-memory devices. A character counted 3 gives floor(1.5) = 1 there,
	/// and 3 otherwise.
	/// </summary>
	static float mSkillFiredCountFactor
	{
		get
		{
			if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
			{
				return 0.5f;
			}
			return 1.0f;
		}
	}
	/// <summary>
	/// Upper bound on each effect's instance count, applied only when the effect list is written
	/// out: 5 on low memory, 25 otherwise.
	/// </summary>
	static int EffectCountNumMax
	{
		get
		{
			if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
			{
				return 5;
			}
			return 25;
		}
	}

	public static readonly string HintKeyWord = "HintRoot";
    public static readonly string DamageKeyWord = "Damage";

	/// <summary>
	/// Virtual so a derived module can run further table steps after the character list is rebuilt
	/// for the given space.
	/// </summary>
	public virtual void StartPreLoad(int _spaceID)
	{
        // Runs before the character table is rebuilt into the executor's static list.
        PreLoadingExecutor.ClearAll();
		GetAllCharacterInSceneAndCalcCharacterPreloadTable(_spaceID, PreLoadingExecutor.mPreLoadCharacterList);
	}

	/// <summary>
	/// Puts a fresh executor of type T on the preload object (made once and kept across scenes),
	/// in place of the one a former preload left there, and starts it.
	/// </summary>
	protected static void StartExecutor<T>() where T : PreLoadingExecutor
	{
		if (PreLoadExecutorObject == null)
		{
			PreLoadExecutorObject = new GameObject(PreLoadExecutorObjectName);
			UnityEngine.Object.DontDestroyOnLoad(PreLoadExecutorObject);
		}
		// DestroyImmediate removes the old component at once, not at frame end, so only the new
		// executor is on the object when StartPreLoad runs.
		PreLoadingExecutor old = PreLoadExecutorObject.GetComponent<PreLoadingExecutor>();
		if (old != null)
		{
			UnityEngine.Object.DestroyImmediate(old);
		}
		PreLoadExecutorObject.AddComponent<T>().StartPreLoad();
	}

    /// <summary>
    /// Appends one entry per skill bound by the listed characters; the list is not cleared first.
    /// Every ID in a character's jagged BindSkills array gets DepCount(skill) × max(1, floor(count
    /// × skill factor / character factor)). With count 3 at normal memory and DepCount 2 that gives
    /// 6; at low memory it gives floor(1.5) = 1, then 2. Characters without a dependency
    /// description or config add nothing.
    /// </summary>
    public static void CalcAllPreLoadSkillTable(List<SkillPreLoadningUnit> mPreLoadSkillList, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
		Dictionary<int, uint> _mCurrnetSkillDic = new Dictionary<int, uint>();
		if (mPreLoadCharacterList != null && mPreLoadCharacterList.Count > 0)
		{
			foreach (CharacterPreLoadingUnit _iCharacter in mPreLoadCharacterList)
			{
				uint templeteID = _iCharacter.mCharacterTemplateID;
				if (cCharacterManager.HasDepend(templeteID))
				{
					CharacterResDepDesc _depend = cCharacterManager.GetDepend(templeteID);
                    if (_depend.Config != null)
                    {
                        if (_depend.Config.BindSkills != null && _depend.Config.BindSkills.Length > 0)
                        {
                            foreach (int[][] arrayLevel1 in _depend.Config.BindSkills)
                            {
                                if (arrayLevel1 != null && arrayLevel1.Length > 0)
                                {
                                    foreach (int[] arrayLevel2 in arrayLevel1)
                                    {
                                        foreach (int skiillID in arrayLevel2)
                                        {
                                            // A DepCount of 0 gives a pushCount of 0, and such a
                                            // skill is not recorded from this character's
                                            // bindings.
                                            uint pushCount = (uint)(_depend.DepCount(skiillID) * Math.Max(1, (int)((_iCharacter.mPreLoadCount * mSkillFiredCountFactor) / mPreLoadCharacterCountFactor)));
                                            if (pushCount > 0)
                                            {
                                                if (_mCurrnetSkillDic.ContainsKey(skiillID))
                                                {
                                                    // When several characters bind the same skill, the
                                                    // largest demand is kept, not the sum.
                                                    _mCurrnetSkillDic[skiillID] = _mCurrnetSkillDic[skiillID] > pushCount ? _mCurrnetSkillDic[skiillID] : pushCount;
                                                }
                                                else
                                                {
                                                    _mCurrnetSkillDic.Add(skiillID, pushCount);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The born skill gets at least 1 per character. Characters sharing it add
                        // their counts together, and the sum is also added to any count its
                        // bindings already gave.
                        if (_depend.Config.BornSkill > 0)
                        {
                            uint pushCount = (uint)Math.Max(1, (int)((_iCharacter.mPreLoadCount * mSkillFiredCountFactor) / mPreLoadCharacterCountFactor));
                            if (_mCurrnetSkillDic.ContainsKey(_depend.Config.BornSkill))
                            {
                                _mCurrnetSkillDic[_depend.Config.BornSkill] += pushCount;
                            }
                            else
                            {
                                _mCurrnetSkillDic.Add(_depend.Config.BornSkill, pushCount);
                            }
                        }
                    }
				}
			}
		}

		// Turns the merged dictionary into list entries; the uint counts are cast back to int.
		if (_mCurrnetSkillDic.Count > 0)
		{
			foreach(KeyValuePair<int, uint> _iCurrrentSkill in _mCurrnetSkillDic)
			{
				SkillPreLoadningUnit _mNewSkillToLoad = new SkillPreLoadningUnit();
				_mNewSkillToLoad.mSkillTemplateID = _iCurrrentSkill.Key;
				_mNewSkillToLoad.mPreLoadCount = (int)_iCurrrentSkill.Value;
				mPreLoadSkillList.Add(_mNewSkillToLoad);
			}
			_mCurrnetSkillDic.Clear();
		}
	}

	/// <summary>
	/// Appends buff entries for skills that SkillControllerContextManager reports valid. Each buff
	/// a skill binds gets floor(factor × skill count), and a buff bound by several skills keeps the
	/// largest of those values. A skill counted 4 and another counted 6 that share a buff give it
	/// 6. A skill with count 0 still records its buffs, with count 0.
	/// </summary>
	public static void CalcAllPreLoadBuffTable(List<BuffPreLoadingUnit> mPreLoadBuffList, List<SkillPreLoadningUnit> mPreLoadSkillList)
	{
		Dictionary<int, uint> _mCurrnetBuffDic = new Dictionary<int, uint>();
		if (mPreLoadSkillList != null && mPreLoadSkillList.Count > 0)
		{
			foreach (SkillPreLoadningUnit _iSkill in mPreLoadSkillList)
			{
				if (SkillControllerContextManager.Instance.Valid(_iSkill.mSkillTemplateID))
				{
					SkillControllerContextConfigData _depend = SkillControllerContextManager.Instance.GetSkillControllerContextConfigData(_iSkill.mSkillTemplateID);
					if (_depend != null && _depend.BindBuffs != null && _depend.BindBuffs.Length > 0)
					{
						for (int i=0; i < _depend.BindBuffs.Length; i++)
						{
							int _mCurrentSkillCount = (int)(mBuffDepSkillCountFactor * _iSkill.mPreLoadCount);
							if (_mCurrnetBuffDic.ContainsKey(_depend.BindBuffs[i]))
							{
								_mCurrnetBuffDic[_depend.BindBuffs[i]] = _mCurrnetBuffDic[_depend.BindBuffs[i]] > (uint)_mCurrentSkillCount ? _mCurrnetBuffDic[_depend.BindBuffs[i]] : (uint)_mCurrentSkillCount;
							}
							else
							{
								_mCurrnetBuffDic.Add(_depend.BindBuffs[i], (uint)_mCurrentSkillCount);
							}
						}
					}
				}
			}
		}
		if (_mCurrnetBuffDic.Count > 0)
		{
			foreach(KeyValuePair<int, uint> _iCurrrentBuff in _mCurrnetBuffDic)
			{
				BuffPreLoadingUnit _mNewBuffToLoad = new BuffPreLoadingUnit();
				_mNewBuffToLoad.mBuffTemplateID = _iCurrrentBuff.Key;
				_mNewBuffToLoad.mPreLoadCount = (int)_iCurrrentBuff.Value;
				mPreLoadBuffList.Add(_mNewBuffToLoad);
			}
			_mCurrnetBuffDic.Clear();
		}
	}

	/// <summary>
	/// Appends attack object entries from the skills' dependency descriptions. Each named object
	/// gets TotalCount × skill count, and the largest value over all skills is kept. An object
	/// needed 2 at a time by a skill counted 3 gets 6.
	/// </summary>
	public static void CalcAllPreLoadAttackObjectTable(List<AttackObjectPreLoadingUnit> mPreLoadAttackObjectList, List<SkillPreLoadningUnit> mPreLoadSkillList)
	{
		Dictionary<string, uint> _mCurrnetAttackObjectDic = new Dictionary<string, uint>();
		
		if (mPreLoadSkillList != null && mPreLoadSkillList.Count > 0)
		{
			foreach (SkillPreLoadningUnit _iSkill in mPreLoadSkillList)
			{
                if (SkillControllerContextManager.HasDepend(_iSkill.mSkillTemplateID))
                {
                    SkillResDepDesc _depend = SkillControllerContextManager.GetDepend(_iSkill.mSkillTemplateID);
                    if (_depend.AttackObjects != null && _depend.AttackObjects.Length > 0)
                    {
                        foreach (ResDepDesc depend in _depend.AttackObjects)
                        {
                            // The int product is cast to uint for the comparison and storage
                            // below.
                            int pushCount = depend.TotalCount * _iSkill.mPreLoadCount;
                            if (_mCurrnetAttackObjectDic.ContainsKey(depend.ResName))
                            {
                                _mCurrnetAttackObjectDic[depend.ResName] = _mCurrnetAttackObjectDic[depend.ResName] > (uint)pushCount ? _mCurrnetAttackObjectDic[depend.ResName] : (uint)pushCount;
                            }
                            else
                            {
                                _mCurrnetAttackObjectDic.Add(depend.ResName, (uint)pushCount);
                            }
                        }
                    }
                }
			}
		}
		if (_mCurrnetAttackObjectDic.Count > 0)
		{
			foreach(KeyValuePair<string, uint> _iCurrrentAttackObject in _mCurrnetAttackObjectDic)
			{
				AttackObjectPreLoadingUnit _mNewattackObjToLoad = new AttackObjectPreLoadingUnit();
				_mNewattackObjToLoad.mAttackObjectName = _iCurrrentAttackObject.Key;
				_mNewattackObjToLoad.mPreLoadCount = (int)_iCurrrentAttackObject.Value;
				mPreLoadAttackObjectList.Add(_mNewattackObjToLoad);
			}
			_mCurrnetAttackObjectDic.Clear();
		}
	}

	/// <summary>
	/// Merges effects from three sources into one table keyed by effect name. Skill and buff
	/// effects take TotalCount × owner count and keep the largest value per name. Death effects are
	/// then added on top for each valid character. A skill effect at 4×3 = 12 and a buff effect at
	/// 2×5 = 10 on the same name give 12. Death effects for 7 characters add 2, giving 14, which
	/// then passes the cap of 25 but is cut to 5 on low memory.
	/// </summary>
	public static void CalcAllPreLoadEffectTable(List<EffectPreLoadingUnit> mPreLoadEffectList, List<CharacterPreLoadingUnit> mPreLoadCharacterList, List<SkillPreLoadningUnit> mPreLoadSkillList, List<BuffPreLoadingUnit> mPreLoadBuffList)
	{
		Dictionary<string, uint> _mCurrnetEffectDic = new Dictionary<string, uint>();
		
		if (mPreLoadSkillList != null && mPreLoadSkillList.Count > 0)
		{
			foreach (SkillPreLoadningUnit _iSkill in mPreLoadSkillList)
			{
                if (SkillControllerContextManager.HasDepend(_iSkill.mSkillTemplateID))
                {
                    SkillResDepDesc _depend = SkillControllerContextManager.GetDepend(_iSkill.mSkillTemplateID);
                    if (_depend.Effects != null && _depend.Effects.Length > 0)
                    {
                        foreach (ResDepDesc depend in _depend.Effects)
                        {
                            int pushCount = depend.TotalCount * _iSkill.mPreLoadCount;
                            if (_mCurrnetEffectDic.ContainsKey(depend.ResName))
                            {
                                _mCurrnetEffectDic[depend.ResName] = _mCurrnetEffectDic[depend.ResName] > (uint)pushCount ? _mCurrnetEffectDic[depend.ResName] : (uint)pushCount;
                            }
                            else
                            {
                                _mCurrnetEffectDic.Add(depend.ResName, (uint)pushCount);
                            }
                        }
                    }
                }
			}
		}
		
		// Buff effects run after skill effects and share the same max rule, so the order between
		// these two sources does not change the result.
		if (mPreLoadBuffList != null && mPreLoadBuffList.Count > 0)
		{
			foreach (BuffPreLoadingUnit _iBuff in mPreLoadBuffList)
			{
                if (BuffControllerContextManager.HasDepend(_iBuff.mBuffTemplateID))
                {
                    BuffResDepDesc _depend = BuffControllerContextManager.GetDepend(_iBuff.mBuffTemplateID);
                    if (_depend.Effects != null && _depend.Effects.Length > 0)
                    {
                        foreach (ResDepDesc depend in _depend.Effects)
                        {
                            int pushCount = depend.TotalCount * _iBuff.mPreLoadCount;
                            if (_mCurrnetEffectDic.ContainsKey(depend.ResName))
                            {
                                _mCurrnetEffectDic[depend.ResName] = _mCurrnetEffectDic[depend.ResName] > (uint)pushCount ? _mCurrnetEffectDic[depend.ResName] : (uint)pushCount;
                            }
                            else
                            {
                                _mCurrnetEffectDic.Add(depend.ResName, (uint)pushCount);
                            }
                        }
                    }
                }
			}
		}
		
		// Death effects are summed rather than maxed, because each preloaded character can add its
		// own deaths to the same effect.
		if (mPreLoadCharacterList != null && mPreLoadCharacterList.Count > 0)
		{
			foreach (CharacterPreLoadingUnit _iCharacter in mPreLoadCharacterList)
			{
				if (cCharacterManager.Instance.Valid(_iCharacter.mCharacterTemplateID))
				{
					CharacterConfigDefine _mCurrentCharacterConfig = cCharacterManager.Instance.GetCharacterConfig(_iCharacter.mCharacterTemplateID);
					if (_mCurrentCharacterConfig != null)
					{
                        // floor(count × 0.3), at least 1, with no skill factor. A count of 7 gives
                        // floor(2.1) = 2.
                        int pushCount = Math.Max(1, (int)(_iCharacter.mPreLoadCount * mCharacterDeadCountFactor)); //到达这里就不用含技能的时间了
						// A name equal to string.Empty is skipped; a character can have a standard
						// effect, a heavy-hit effect, both or neither.
						if (_mCurrentCharacterConfig.mCharacterDeadEffectName_Standard != string.Empty)
						{
							if (_mCurrnetEffectDic.ContainsKey(_mCurrentCharacterConfig.mCharacterDeadEffectName_Standard))
							{
                                _mCurrnetEffectDic[_mCurrentCharacterConfig.mCharacterDeadEffectName_Standard] += (uint)pushCount;
							}
							else
							{
                                _mCurrnetEffectDic.Add(_mCurrentCharacterConfig.mCharacterDeadEffectName_Standard, (uint)pushCount);
							}
						}
						// Gets the same pushCount as the standard effect, so a character with both
						// names contributes twice its death count in total.
						if (_mCurrentCharacterConfig.mCharacterDeadEffectName_HeavyHit != string.Empty)
						{
							if (_mCurrnetEffectDic.ContainsKey(_mCurrentCharacterConfig.mCharacterDeadEffectName_HeavyHit))
							{
                                _mCurrnetEffectDic[_mCurrentCharacterConfig.mCharacterDeadEffectName_HeavyHit] += (uint)pushCount;
							}
							else
							{
                                _mCurrnetEffectDic.Add(_mCurrentCharacterConfig.mCharacterDeadEffectName_HeavyHit, (uint)pushCount);
							}
						}
					}
				}
			}
		}
		
		if (_mCurrnetEffectDic.Count > 0)
		{
			foreach(KeyValuePair<string, uint> _iCurrrentEffect in _mCurrnetEffectDic)
			{
				EffectPreLoadingUnit _mNewEffectToLoad = new EffectPreLoadingUnit();
				_mNewEffectToLoad.mEffectName = _iCurrrentEffect.Key;
                // The cap is applied only here, so sums above it are built up first and then cut
                // to EffectCountNumMax.
                _mNewEffectToLoad.mPreLoadCount = Math.Min(EffectCountNumMax, (int)_iCurrrentEffect.Value);
				mPreLoadEffectList.Add(_mNewEffectToLoad);
			}
			_mCurrnetEffectDic.Clear();
		}
	}
	
	/// <summary>
	/// Collects the distinct sound names needed by the skills, buffs and character deaths, with no
	/// counts. The dictionary is used only as a set, and every value stays 0. Characters must pass
	/// cManager validity and have a config, and empty death sound names are skipped. Names are
	/// appended to the given list, which is not cleared first.
	/// </summary>
	public static void CalcAllPreLoadEffectSoundTable(List<string> mPreLoadEffectSoundList, List<CharacterPreLoadingUnit> mPreLoadCharacterList, List<SkillPreLoadningUnit> mPreLoadSkillList, List<BuffPreLoadingUnit> mPreLoadBuffList)
	{
		Dictionary<string, uint> _mCurrnetEffectSoundDic = new Dictionary<string, uint>();
		
		if (mPreLoadSkillList != null && mPreLoadSkillList.Count > 0)
		{
			foreach (SkillPreLoadningUnit _iSkill in mPreLoadSkillList)
			{
                if (SkillControllerContextManager.HasDepend(_iSkill.mSkillTemplateID))
                {
                    SkillResDepDesc _depend = SkillControllerContextManager.GetDepend(_iSkill.mSkillTemplateID);
                    if (_depend.Sounds != null && _depend.Sounds.Length > 0)
                    {
                        foreach (string depend in _depend.Sounds)
                        {
                            // Only the first occurrence of a name is kept, so shared sounds are
                            // listed once.
                            if (!_mCurrnetEffectSoundDic.ContainsKey(depend))
                            {
                                _mCurrnetEffectSoundDic.Add(depend, 0);
                            }
                        }
                    }
                }
			}
		}
		if (mPreLoadBuffList != null && mPreLoadBuffList.Count > 0)
		{
			foreach (BuffPreLoadingUnit _iBuff in mPreLoadBuffList)
			{
                if (BuffControllerContextManager.HasDepend(_iBuff.mBuffTemplateID))
                {
                    BuffResDepDesc _depend = BuffControllerContextManager.GetDepend(_iBuff.mBuffTemplateID);
                    if (_depend.Sounds != null && _depend.Sounds.Length > 0)
                    {
                        foreach (string depend in _depend.Sounds)
                        {
                            if (!_mCurrnetEffectSoundDic.ContainsKey(depend))
                            {
                                _mCurrnetEffectSoundDic.Add(depend, 0);
                            }
                        }
                    }
                }
			}
		}
		
		if (mPreLoadCharacterList != null && mPreLoadCharacterList.Count > 0)
		{
			foreach (CharacterPreLoadingUnit _iCharacter in mPreLoadCharacterList)
			{
				if (cCharacterManager.Instance.Valid(_iCharacter.mCharacterTemplateID))
				{
					CharacterConfigDefine _mCurrentCharacterConfig = cCharacterManager.Instance.GetCharacterConfig(_iCharacter.mCharacterTemplateID);
					if (_mCurrentCharacterConfig != null)
					{
						if (_mCurrentCharacterConfig.mCharacterDeadSoundName_Standard != string.Empty)
						{
							if (!_mCurrnetEffectSoundDic.ContainsKey(_mCurrentCharacterConfig.mCharacterDeadSoundName_Standard))
							{
								_mCurrnetEffectSoundDic.Add(_mCurrentCharacterConfig.mCharacterDeadSoundName_Standard, 0);

							}
						}
						if (_mCurrentCharacterConfig.mCharacterDeadSoundName_HeavyHit != string.Empty)
						{
							if (!_mCurrnetEffectSoundDic.ContainsKey(_mCurrentCharacterConfig.mCharacterDeadSoundName_HeavyHit))
							{
								_mCurrnetEffectSoundDic.Add(_mCurrentCharacterConfig.mCharacterDeadSoundName_HeavyHit, 0);
							}
						}
					}
				}
			}
		}
		
		// Only the keys are written out, since sounds carry no instance count.
		if (_mCurrnetEffectSoundDic.Count > 0)
		{
			foreach(KeyValuePair<string, uint> _iCurrrentEffect in _mCurrnetEffectSoundDic)
			{
				mPreLoadEffectSoundList.Add(_iCurrrentEffect.Key);
			}
			_mCurrnetEffectSoundDic.Clear();
		}
	}

	// 预加载掉落物 //
	public static void CalcPreLoadDropItemTable(List<string> mPreLoadDropItemList)
	{
        // On low-memory devices nothing is added, so drop items load on demand instead.
        if (RenderQualityManager.Memory  == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
		   return;
		
        // Appends every name in CommonResourceName.DropItemNames in array order. The list is not
        // cleared or de-duplicated.
        if (CommonResourceName.DropItemNames.Length > 0)
        {
            for (int n = 0; n < CommonResourceName.DropItemNames.Length; ++n)
            {
                mPreLoadDropItemList.Add(CommonResourceName.DropItemNames[n]);
            }
        }
	}
    //塔防场景......塔防 and 地下城和活动 预加载哦是有区别的 
    public static void CalcTowerSceneEnemyPlayerPreloadTable(int borndID, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        if (mPreLoadCharacterList == null)
            return;
    }

    //塔防场景......塔防 and 地下城和活动 预加载哦是有区别的 
    public static void CalcTowerSceneEnemyCharacterPreloadTable(int borndID, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        if (mPreLoadCharacterList == null)
            return;
    }

	//塔防场景......塔防 and 地下城和活动 预加载哦是有区别的 
    public static void CalcFriendCharacterPreloadTable(int borndID, List<CharacterPreLoadingUnit> mPreLoadCharacterList)
    {
        if (mPreLoadCharacterList == null)
            return;
    }
	
	/// <summary>
	/// 地下城使用这个............
	/// </summary>
	/// <param name="_spaceID">_space I.</param>
	/// <param name="mPreLoadCharacterList">M pre load character list.</param>
	public static void GetAllCharacterInSceneAndCalcCharacterPreloadTable(int _spaceID, List<CharacterPreLoadingUnit> mPreLoadCharacterList, LevelMainLogicModule.TRIGGERTYPE triggerType = LevelMainLogicModule.TRIGGERTYPE.TRIGGER_BIRTH)
	{
		if (mPreLoadCharacterList == null)
			return;

		mPreLoadCharacterList.Clear(); 

		Dictionary<int, int> _mEnemyIDDic = new Dictionary<int, int>(); 
		// Only the inner template-ID keys and counts are used; the outer keys are not read.
		Dictionary<int, Dictionary<int, int>> _mBornObjects = LevelMainLogicModule.GetReloadObject(_spaceID, triggerType);
		if (_mBornObjects != null && _mBornObjects.Count > 0)
		{
			foreach (KeyValuePair<int, Dictionary<int,int>> _iCurrentBornObject in _mBornObjects)
			{
				if (_iCurrentBornObject.Value.Count > 0)
				{
					foreach (KeyValuePair<int, int> _iCurrentCharacter in _iCurrentBornObject.Value)
					{
						if (_mEnemyIDDic.ContainsKey(_iCurrentCharacter.Key))
						{
							// Mathf.Max keeps the peak count for one group rather than the total
							// over all groups.
							_mEnemyIDDic[_iCurrentCharacter.Key] = Mathf.Max(_mEnemyIDDic[_iCurrentCharacter.Key], _iCurrentCharacter.Value);
						}
						else
						{
							_mEnemyIDDic.Add(_iCurrentCharacter.Key, _iCurrentCharacter.Value);
						}
					}
				}
			}
		}

		List<uint> _MList = new List<uint>();

		// Filled through ref; every entry counts once, so a template listed twice adds 2.
		Assets.Script.Game.BattleFormationManager.Instance.TryGetTempleteLit(ref _MList);
		if(_MList!=null&& _MList.Count>0)
		{
			for(int index=0;index<_MList.Count;index++)
			{
				if (_mEnemyIDDic.ContainsKey((int)_MList[index]))
				{
					_mEnemyIDDic[(int)_MList[index]] = _mEnemyIDDic[(int)_MList[index]] + 1;

				}
				else
				{
					_mEnemyIDDic.Add((int)_MList[index], 1);
				}
			}
		}
		if (_mEnemyIDDic.Count > 0)
		{
			foreach (KeyValuePair<int, int> _iCurrentEnemy in _mEnemyIDDic)
			{
				CharacterPreLoadingUnit _mNewCharacter = new CharacterPreLoadingUnit();
				_mNewCharacter.mCharacterTemplateID = (uint)_iCurrentEnemy.Key;
				// The count is multiplied by the character factor and truncated; at 1.0 it is
				// unchanged.
				_mNewCharacter.mPreLoadCount = (int)(_iCurrentEnemy.Value * mPreLoadCharacterCountFactor);
				_mNewCharacter.isFriend = false;
				mPreLoadCharacterList.Add(_mNewCharacter);
			}
		}
	}

	// 预加载UI
	public static void CalcPreLoadDynamicUITable(List<UIDynamicPreLoadingUnit> mPreLoadUIDynamicPrefabList)
	{
		mPreLoadUIDynamicPrefabList.Clear();
		for (int n = 0; n < 27; ++n)
		{
			UIDynamicPreLoadingUnit _mCurrentUIDynamicPrefab = new UIDynamicPreLoadingUnit();
			_mCurrentUIDynamicPrefab.mUIPrefabName = CommonResourceName.UIDynamicPrefabNames[n];
			if(_mCurrentUIDynamicPrefab.mUIPrefabName.StartsWith("Activity_")) //活动相关的去掉
			{
				continue;
			}
			// This check runs first, so a name containing both "Damage" and "TextProfab" takes the
			// Damage counts.
			if (_mCurrentUIDynamicPrefab.mUIPrefabName.Contains("Damage"))
			{
				if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
				{
					_mCurrentUIDynamicPrefab.mPreLoadCount = 5;
				}
				else
				{
					_mCurrentUIDynamicPrefab.mPreLoadCount = 10;
				}
			}
			else if(_mCurrentUIDynamicPrefab.mUIPrefabName.Contains("TextProfab"))
			{
				if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
				{
					_mCurrentUIDynamicPrefab.mPreLoadCount = 4;
				}
				else
				{
					_mCurrentUIDynamicPrefab.mPreLoadCount = 20;
				}
			}
			else
			{
				if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
				{
					_mCurrentUIDynamicPrefab.mPreLoadCount = 0;
				}
				else
				{
					_mCurrentUIDynamicPrefab.mPreLoadCount = 4;
				}
			}
			mPreLoadUIDynamicPrefabList.Add(_mCurrentUIDynamicPrefab);
		}
	}

	//要预加载的人物id（采用对话配置表）
	public void CalcPreLoadSceneDialog(int _spaceID, List<MiscPrefabPreLoadingUnit> mPreLoadCharacterList)
	{
		List<string> szPrefabList = new List<string>();
		List<TalkBasicStruct> talkList = ViSealedDB<TalkBasicStruct>.Datas;
		for (int i = 0; i<talkList.Count; i++)
		{
			TalkBasicStruct talkCfg = talkList[i];
			int mapID = talkCfg.ID/100;
            if (mapID == _spaceID && talkCfg.NameID.Value != 0)
			{
				
					string prefabName = talkCfg.NameID.Data.HeroPrefab;
						// List.Contains keeps each prefab name once, checking by value.
						if(prefabName.Length != 0 && !szPrefabList.Contains(prefabName))
							szPrefabList.Add(prefabName);
				
			}
		}
		for (int i = 0; i < szPrefabList.Count; i++)
		{
			MiscPrefabPreLoadingUnit unit = new MiscPrefabPreLoadingUnit();
			unit.mMiscPrefabName = szPrefabList[i];
			unit.mResType = ResType.T_NPC;
			PreLoadingExecutor.mMiscPreLoadPrefabList.Add(unit);
		}
	}

	//要预加载的舰船人物
	public void CalcPreLoadShipPerson()
	{
		List<int> _list = LocalPlayerControler.Instance.GetOnFightShipSkill();
		List<CharacterPreLoadingUnit> _load = PreLoadingExecutor.mPreLoadCharacterList;

		List<FriendshipStruct> _friendList = new List<FriendshipStruct>();
		
		for(int i = 0; i < _list.Count; i++)
		{
			FriendshipStruct _ship = LocalPlayerControler.Instance.GetShipIdBySkill(_list[i]);
			if(_ship != null)
			{
				_friendList.Add(_ship);
			}
		}

		for(int i = 0; i < _friendList.Count; i++)
		{
			HeroStruct _hero = _friendList[i].FriendHeroNodeList[0].FriendHero.Data;

			HeroStruct _hero2 = _friendList[i].FriendHeroNodeList[1].FriendHero.Data;

			bool _ispush = true;
			bool _ispush2 = true;
			// Linear scan by template ID; the loop stops at the first match.
			for(int n = 0; n < _load.Count; n++)
			{
				if(_load[n].mCharacterTemplateID == _hero.ID )
				{
					_ispush = false;

					break;
				}
			}
			for(int n = 0; n < _load.Count; n++)
			{
				if(_load[n].mCharacterTemplateID == _hero2.ID )
				{
					_ispush2 = false;
					
					break;
				}
			}
			if(_ispush)
			{
				CharacterPreLoadingUnit _hp = new CharacterPreLoadingUnit();
				_hp.isFriend = false;
				_hp.mPreLoadCount = 1;
				_hp.mCharacterTemplateID = (uint)_hero.ID;
				
				PreLoadingExecutor.mPreLoadCharacterList.Add(_hp);
			}
			if(_ispush2)
			{
				
				CharacterPreLoadingUnit _hp = new CharacterPreLoadingUnit();
				_hp.isFriend = false;
				_hp.mPreLoadCount = 1;
				_hp.mCharacterTemplateID = (uint)_hero2.ID;
				
				PreLoadingExecutor.mPreLoadCharacterList.Add(_hp);
			}
		}
	}

	//要预加载的舰船技能
	public void CalcPreLoadShipSpc()
	{
		List<int> _list = LocalPlayerControler.Instance.GetOnFightShipSkill();
		
		for(int i = 0; i < _list.Count; i++)
		{
			SpellStruct3 _skill = ViSealedDB<SpellStruct3>.Data(_list[i]);

			SkillPreLoadningUnit _hp = new SkillPreLoadningUnit();
			_hp.mSkillTemplateID = _skill.ID;
			_hp.mPreLoadCount = 1;

			PreLoadingExecutor.mPreLoadSkillList.Add(_hp);
		}
	}

	/// <summary>
	/// Gathers ship skill effects for both the player's and the enemy's fighting ships. Each ship's
	/// first hero ID is looked up in two effect-name dictionaries held by BattleShipSkillMgr. Every
	/// effect name found is recorded once with count 8. Unlike CalcAllPreLoadEffectTable, these
	/// counts are not limited by EffectCountNumMax.
	/// </summary>
	public void CalcPreLoadShipEffect()
	{
		Dictionary<int, string> _preloadEffectDic = BattleShipSkillMgr.Instance.shipSkillPreloadDic;
        Dictionary<int, string> _preloadEffectDicE = BattleShipSkillMgr.Instance.shipSkillPreloadDicE;

		List<int> _listSkill = LocalPlayerControler.Instance.GetOnFightShipSkill();

        List<int> _enemyListSkill = LocalPlayerControler.Instance.GetOnFightEnemyShipSkill();

		Dictionary<string, int> _prelist = new Dictionary<string, int>();
		//己方
		for(int i = 0; i < _listSkill.Count; i++)
		{
			FriendshipStruct _ship = LocalPlayerControler.Instance.GetShipIdBySkill(_listSkill[i]);
			if(_ship != null)
			{
				int id = _ship.FriendHeroNodeList[0].FriendHero.Data.ID;
				
				// The same hero ID keys both dictionaries, so one ship can add up to two effect
				// names.
				if(_preloadEffectDic.ContainsKey(id))
				{
					if(!_prelist.ContainsKey(_preloadEffectDic[id]))
					{	    
						_prelist.Add(_preloadEffectDic[id], 8);
					}
				}
				//敌技能特效
				if(_preloadEffectDicE.ContainsKey(id))
				{
					if(!_prelist.ContainsKey(_preloadEffectDicE[id]))
					{	    
						_prelist.Add(_preloadEffectDicE[id], 8);
					}
				}
			}
		}
		//敌方                   
		for(int i = 0; i < _enemyListSkill.Count; i++)
		{
			FriendshipStruct _ship = LocalPlayerControler.Instance.GetShipIdByEnemySkill(_enemyListSkill[i]);
			if(_ship != null)
			{
				int id = _ship.FriendHeroNodeList[0].FriendHero.Data.ID;
				
				if(_preloadEffectDic.ContainsKey(id))
				{
					if(!_prelist.ContainsKey(_preloadEffectDic[id]))
					{	    
						_prelist.Add(_preloadEffectDic[id], 8);
					}
				}
				//敌技能特效
				if(_preloadEffectDicE.ContainsKey(id))
				{
					if(!_prelist.ContainsKey(_preloadEffectDicE[id]))
					{	    
						_prelist.Add(_preloadEffectDicE[id], 8);
					}
				}
			}
		}


		foreach (KeyValuePair<string, int> _iCurrentLoad in _prelist)
		{
			EffectPreLoadingUnit _hp = new EffectPreLoadingUnit();
			_hp.mEffectName = _iCurrentLoad.Key;
			
			_hp.mPreLoadCount = _iCurrentLoad.Value;

			if(!PreLoadingExecutor.mPreLoadEffectList.Contains(_hp))
			{
				PreLoadingExecutor.mPreLoadEffectList.Add(_hp);
			}
		}
	}
}
