/*
 * Central table of Mecanim animation state names, their indicator enum, and helpers that turn them
 * into full Base Layer paths, hashes and transition names. MecanimaState_Indicator is cast to int
 * to index MecanimaState_Name, so the two lists must keep the same order and length. Full names,
 * hashes and transition strings are built lazily on first request and cached in static fields
 * shared by all callers. Further helpers pick a dead or hit action name and force an Animator back
 * to Idle through HayAnimatorPlayByFSMHelp.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Groups four action sequence units for light hits and the two death variants; it holds data only.
/// </summary>
public class HitActionSequenceDesc {
    public ActionSequenceUnit Hit_1;
    public ActionSequenceUnit Hit_2;
    public ActionSequenceUnit StandardDead;
    public ActionSequenceUnit HeavyHitDead;
}

public class MecanimaControlParameter {
    /// <summary>
    /// Numeric categories for actions; the values are explicit, so they stay fixed even if members
    /// are reordered.
    /// </summary>
    public enum ACTIONTYPE { 
        ACTIONTYPE_UNKNOWN = 0, 
        ACTIONTYPE_HIT = 1,
        ACTIONTYPE_PUSH = 2,
        ACTIONTYPE_SPECIALSKILL = 3,
        ACTIONTYPE_SKILL = 4,
        ACTIONTYPE_STATE = 5,
        ACTIONTYPE_COMMON = 6,
    }

	/// <summary>
	/// Values mirror the MecanimaStateIndicatorValue_* integers declared further down, one for one;
	/// changing one side without the other makes them disagree.
	/// </summary>
	public enum ACTION_MAINSTATE { 
		DEFAULT = 0,
		STANDARDDEAD =  -1000, 
		HEAVYHITDEAD =  -2000,
		KNOCKHITDEAD =  -3000,
		PARALYSIS	=	-5000,
	}
	
	/// <summary>
	/// These three names are what GetDeadActionName hands out; m_strHitDeadAction holds KnockHit,
	/// which matches the KnockHit entry of MecanimaState_Name.
	/// </summary>
	public const string StandardDeadAction = "StandardDead";
	public const string HeavyHitDeadAction = "HeavyHitDead";
	public const string m_strHitDeadAction = "KnockHit";
    /// <summary>
    /// Each member's implicit value is its index into MecanimaState_Name: StandardDead is 0, Idle
    /// 6, Skill01 26, SpecialSkill01 76 and SpecialSkill50 125. Adding, removing or reordering a
    /// member without the same edit to the array shifts every later lookup onto the wrong name.
    /// </summary>
    public enum MecanimaState_Indicator { 
			MecanimaState_StandardDead = 0,
			MecanimaState_HeavyHitDead,
			MecanimaState_Hit_1,
			MecanimaState_Hit_2,
			MecanimaState_Hit_3,
			MecanimaState_Hit_4,
            MecanimaState_Idle, 
            MecanimaState_IdlePose, 
            MecanimaState_ToMap, 
            MecanimaState_Run, 
            MecanimaState_Knock,
			MecanimaState_KnockHit,
            MecanimaState_KnockDown,
            MecanimaState_KnockStand, 
			MecanimaState_KnockDead,
            MecanimaState_HitDown,
            MecanimaState_HitDownHit, 
            MecanimaState_HitDownKnock, 
            MecanimaState_HitDownIdle,
            MecanimaState_Victory, 
            MecanimaState_VictoryEnd, 
            MecanimaState_Jump,
            MecanimaState_Stun, 
            MecanimaState_Roll, 
            MecanimaState_Walk, 
            MecanimaState_Show, 
            MecanimaState_Skill01, 
            MecanimaState_Skill02, 
            MecanimaState_Skill03, 
            MecanimaState_Skill04, 
            MecanimaState_Skill05, 
            MecanimaState_Skill06, 
            MecanimaState_Skill07, 
            MecanimaState_Skill08, 
            MecanimaState_Skill09, 
            MecanimaState_Skill10,
            MecanimaState_Skill11, 
            MecanimaState_Skill12, 
            MecanimaState_Skill13, 
            MecanimaState_Skill14, 
            MecanimaState_Skill15,
            MecanimaState_Skill16, 
            MecanimaState_Skill17, 
            MecanimaState_Skill18, 
            MecanimaState_Skill19, 
            MecanimaState_Skill20, 
            MecanimaState_Skill21, 
            MecanimaState_Skill22, 
            MecanimaState_Skill23, 
            MecanimaState_Skill24, 
            MecanimaState_Skill25, 
            MecanimaState_Skill26, 
            MecanimaState_Skill27, 
            MecanimaState_Skill28, 
            MecanimaState_Skill29, 
            MecanimaState_Skill30, 
            MecanimaState_Skill31, 
            MecanimaState_Skill32, 
            MecanimaState_Skill33, 
            MecanimaState_Skill34, 
            MecanimaState_Skill35, 
            MecanimaState_Skill36, 
            MecanimaState_Skill37, 
            MecanimaState_Skill38, 
            MecanimaState_Skill39, 
            MecanimaState_Skill40, 
            MecanimaState_Skill41, 
            MecanimaState_Skill42, 
            MecanimaState_Skill43, 
            MecanimaState_Skill44, 
            MecanimaState_Skill45, 
            MecanimaState_Skill46, 
            MecanimaState_Skill47, 
            MecanimaState_Skill48, 
            MecanimaState_Skill49, 
            MecanimaState_Skill50, 
            MecanimaState_SpecialSkill01,
            MecanimaState_SpecialSkill02,
            MecanimaState_SpecialSkill03,
            MecanimaState_SpecialSkill04,
            MecanimaState_SpecialSkill05,
            MecanimaState_SpecialSkill06,
            MecanimaState_SpecialSkill07,
            MecanimaState_SpecialSkill08,
            MecanimaState_SpecialSkill09,
            MecanimaState_SpecialSkill10,
            MecanimaState_SpecialSkill11,
            MecanimaState_SpecialSkill12,
            MecanimaState_SpecialSkill13,
            MecanimaState_SpecialSkill14,
            MecanimaState_SpecialSkill15,
            MecanimaState_SpecialSkill16,
            MecanimaState_SpecialSkill17,
            MecanimaState_SpecialSkill18,
            MecanimaState_SpecialSkill19,
            MecanimaState_SpecialSkill20,
            MecanimaState_SpecialSkill21,
            MecanimaState_SpecialSkill22,
            MecanimaState_SpecialSkill23,
            MecanimaState_SpecialSkill24,
            MecanimaState_SpecialSkill25,
            MecanimaState_SpecialSkill26,
            MecanimaState_SpecialSkill27,
            MecanimaState_SpecialSkill28,
            MecanimaState_SpecialSkill29,
            MecanimaState_SpecialSkill30,
            MecanimaState_SpecialSkill31,
            MecanimaState_SpecialSkill32,
            MecanimaState_SpecialSkill33,
            MecanimaState_SpecialSkill34,
            MecanimaState_SpecialSkill35,
            MecanimaState_SpecialSkill36,
            MecanimaState_SpecialSkill37,
            MecanimaState_SpecialSkill38,
            MecanimaState_SpecialSkill39,
            MecanimaState_SpecialSkill40,
            MecanimaState_SpecialSkill41,
            MecanimaState_SpecialSkill42,
            MecanimaState_SpecialSkill43,
            MecanimaState_SpecialSkill44,
            MecanimaState_SpecialSkill45,
            MecanimaState_SpecialSkill46,
            MecanimaState_SpecialSkill47,
            MecanimaState_SpecialSkill48,
            MecanimaState_SpecialSkill49,
            MecanimaState_SpecialSkill50,
	}

    /// <summary>
    /// Layer index 0, passed as the layer when ForceSwitchToIdle plays Idle.
    /// </summary>
    public static readonly int MecanimaLayer_BaseIndicator = 0;

    /// <summary>
    /// Start time 0 is passed to the play call in ForceSwitchToIdle.
    /// </summary>
    public static readonly float MecanimaState_ActionStartTime = 0f;
    public static readonly float MecanimaState_CrossFadeLenght = 0.2f;
    public static readonly float MecanimaState_TransitionDuration = 0.1f;
    public static readonly float MecanimaState_NormalizedTime = 0.1f;

    //---------------------  mecanim  ------------
    public static readonly string mMecanimaStateIndicator_Name = "MainState";
    /// <summary>
    /// int.MinValue marks the hash as not yet computed; the getter below replaces it on first read.
    /// </summary>
    private static int mMecanimaStateIndicator_Name_Code = int.MinValue;
    private static string mMecanimaStateIndicator_FullName = string.Empty;
    public static string MecanimaStateIndicator_Name
    {
        get {
            return mMecanimaStateIndicator_Name;
        }
    }
    /// <summary>
    /// Hashes the parameter name MainState with Animator.StringToHash once and returns the cached
    /// integer afterwards, avoiding a string hash on every read.
    /// </summary>
    public static int MecanimaStateIndicator_Name_Code
    {
        get {
            if (mMecanimaStateIndicator_Name_Code == int.MinValue) {
                mMecanimaStateIndicator_Name_Code = Animator.StringToHash(MecanimaStateIndicator_Name);
            }
            return mMecanimaStateIndicator_Name_Code;
        }
    }

    /// <summary>
    /// Integers matching ACTION_MAINSTATE: 0 for the default, negative thousands for the dead and
    /// paralysis variants.
    /// </summary>
    public static readonly int MecanimaStateIndicatorValue_Default = 0;
    public static readonly int MecanimaStateIndicatorValue_StandardDead = -1000;
    public static readonly int MecanimaStateIndicatorValue_HeavyHitDead = -2000;
	public static readonly int MecanimaStateIndicatorValue_KnockHitDead = -3000;
	public static readonly int MecanimaStateIndicatorValue_Paralysis = -5000;

    /// <summary>
    /// Short state names without the layer prefix, indexed by MecanimaState_Indicator; 126 entries,
    /// 26 named states followed by 50 skills and 50 special skills. The lazy caches below size
    /// themselves from this array's Length.
    /// </summary>
    public static readonly string[] MecanimaState_Name = {
			"StandardDead",
			"HeavyHitDead",
			"Hit_1",
			"Hit_2",
			"Hit_3",
			"Hit_4",
            "Idle",
            "IdlePose",
            "ToMap", 
            "Run", 
            "Knock",
			"KnockHit",
            "KnockDown",
            "KnockStand",
			"KnockDead",
            "HitDown",
            "HitDownHit", //16
            "HitDownKnock", 
            "HitDownIdle",
            "Victory", 
            "VictoryEnd", 
            "Jump",
            "Stun", 
            "Roll", 
            "Walk", 
            "Show", 
            "Skill01", //26
            "Skill02", 
            "Skill03", 
            "Skill04", 
            "Skill05", 
            "Skill06", 
            "Skill07", 
            "Skill08", 
            "Skill09", 
            "Skill10", 
            "Skill11", //36
            "Skill12", 
            "Skill13", 
            "Skill14", 
            "Skill15", 
            "Skill16", 
            "Skill17", 
            "Skill18", 
            "Skill19", 
            "Skill20", 
            "Skill21", //46
            "Skill22", 
            "Skill23", 
            "Skill24", 
            "Skill25", 
            "Skill26",
            "Skill27", 
            "Skill28", 
            "Skill29", 
            "Skill30", 
            "Skill31", //56
            "Skill32",
            "Skill33", 
            "Skill34", 
            "Skill35", 
            "Skill36",
            "Skill37", 
            "Skill38", 
            "Skill39", 
            "Skill40", 
            "Skill41", //66
            "Skill42", 
            "Skill43", 
            "Skill44", 
            "Skill45", 
            "Skill46", 
            "Skill47", 
            "Skill48", 
            "Skill49", 
            "Skill50", 
            "SpecialSkill01", //76
            "SpecialSkill02",
            "SpecialSkill03",
            "SpecialSkill04",
            "SpecialSkill05",
            "SpecialSkill06",
            "SpecialSkill07",
            "SpecialSkill08",
            "SpecialSkill09",
            "SpecialSkill10",
            "SpecialSkill11",
            "SpecialSkill12",
            "SpecialSkill13",
            "SpecialSkill14",
            "SpecialSkill15",
            "SpecialSkill16",
            "SpecialSkill17",
            "SpecialSkill18",
            "SpecialSkill19",
            "SpecialSkill20",
 			"SpecialSkill21",
 			"SpecialSkill22",
			"SpecialSkill23",
            "SpecialSkill24",
            "SpecialSkill25",
            "SpecialSkill26",
            "SpecialSkill27",
            "SpecialSkill28",
            "SpecialSkill29",
            "SpecialSkill30",
            "SpecialSkill31",
            "SpecialSkill32",
            "SpecialSkill33",
            "SpecialSkill34",
            "SpecialSkill35",
            "SpecialSkill36",
            "SpecialSkill37",
            "SpecialSkill38",
            "SpecialSkill39",
            "SpecialSkill40",
            "SpecialSkill41",
            "SpecialSkill42",
            "SpecialSkill43",
            "SpecialSkill44",
            "SpecialSkill45",
            "SpecialSkill46",
            "SpecialSkill47",
            "SpecialSkill48",
            "SpecialSkill49",
            "SpecialSkill50",
        };

    /// <summary>
    /// A fixed selection of five indicators: Idle, Show and the first three skills.
    /// </summary>
    public static readonly MecanimaState_Indicator[] MecanimaState_ShowModelSpecialBind = { MecanimaState_Indicator.MecanimaState_Idle,
        MecanimaState_Indicator.MecanimaState_Show,
        MecanimaState_Indicator.MecanimaState_Skill01,
        MecanimaState_Indicator.MecanimaState_Skill02,
        MecanimaState_Indicator.MecanimaState_Skill03,
    };

    /// <summary>
    /// Caches for full names, their hashes and a name lookup; each stays null until its getter is
    /// first called and is then filled for every state at once.
    /// </summary>
    private static int[] MecanimaState_FullNameCode = null;
    private static string[] MecanimaState_FullName = null;
    private static Dictionary<string, string> MecanimaState_FullNameDict = null;

    /// <summary>
    /// GetFullMecanimaStateName prepends BaseLayerWithDot, so Run becomes Base Layer.Run.
    /// </summary>
    public static readonly string MecanimaState_BaseLayer = "Base Layer";
    public static readonly string MecanimaState_BaseLayerWithDot = "Base Layer.";
    public static readonly string MecanimaState_ActionPrefix_Hit = "Hit_";
    /// <summary>
    /// Separator placed between two full state names when a transition name is built.
    /// </summary>
    public static readonly string MecanimaState_Transition_Middle_Flag = " -> ";
    public static readonly string MecanimaState_ActionAddon_Dead = "_Dead";

    /// <summary>
    /// Two-level cache keyed first by source full name, then by destination full name, holding the
    /// joined transition string; it grows by one entry per new pair and nothing in this class
    /// clears it.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> MecanimaState_TransitionFullNameDict = new Dictionary<string, Dictionary<string, string>>();

	// 得到死亡动作名
	public static string GetDeadActionName(int _deadType) {
		// Type 0 draws a value in 1..3 (the upper bound 4 of Next is exclusive) and recurses once
		// with it, so it always ends in one of the three named cases; 1 gives StandardDead, 2
		// KnockHit, 3 HeavyHitDead, and any other value gives an empty string.
		if (_deadType == 0) {
			// 随机死亡状态
			System.Random rmd = new System.Random ();
			return GetDeadActionName (rmd.Next (1, 4));
		} else if (_deadType == 1) {
			return MecanimaControlParameter.StandardDeadAction;
		} else if (_deadType == 2) {
			return MecanimaControlParameter.m_strHitDeadAction;
		} else if (_deadType == 3) {
			return MecanimaControlParameter.HeavyHitDeadAction;
		}
		return string.Empty;
	}

    /// <summary>
    /// On first call hashes the full name of every state, e.g. index 6 hashes Base Layer.Idle, then
    /// serves later calls from the array. The enum value indexes the array directly, so a value
    /// outside 0..125 throws IndexOutOfRangeException.
    /// </summary>
    public static int GetFullMecanimaStateCode(MecanimaState_Indicator _index) {
        if (MecanimaState_FullNameCode == null) {
            MecanimaState_FullNameCode = new int[MecanimaState_Name.Length];
            for (int i = 0; i < MecanimaState_FullNameCode.Length; i++) {
                // Goes through GetFullMecanimaStateName, which also fills the full-name cache if
                // it is still empty.
                MecanimaState_FullNameCode[i] = Animator.StringToHash(GetFullMecanimaStateName((MecanimaState_Indicator)i));
            }
        }

        return MecanimaState_FullNameCode[(int)_index];
    }

    /// <summary>
    /// Builds every Base Layer.&lt;name&gt; string on first call and returns the one at the enum's
    /// index; same index range as the hash lookup above.
    /// </summary>
    public static string GetFullMecanimaStateName(MecanimaState_Indicator _index) {
        if (MecanimaState_FullName == null) {
            MecanimaState_FullName = new string[MecanimaState_Name.Length];
            for (int i = 0; i < MecanimaState_FullName.Length; i++) {
                MecanimaState_FullName[i] = MecanimaState_BaseLayerWithDot + MecanimaState_Name[i];
            }
        }

        return MecanimaState_FullName[(int)_index];
    }

    /// <summary>
    /// Lookup by short name: Run returns Base Layer.Run, while an unknown or already prefixed name
    /// such as Base Layer.Run returns an empty string, and a null name makes ContainsKey throw
    /// ArgumentNullException. Dictionary.Add throws on a repeated key, so MecanimaState_Name must
    /// hold distinct names.
    /// </summary>
    public static string GetFullMecanimaStateName(string _stateName) {
        if (MecanimaState_FullNameDict == null) {
            MecanimaState_FullNameDict = new Dictionary<string, string>();
            for (int i = 0; i < MecanimaState_Name.Length; i++) {
                MecanimaState_FullNameDict.Add(MecanimaState_Name[i], MecanimaState_BaseLayerWithDot + MecanimaState_Name[i]);
            }
        }

        if (MecanimaState_FullNameDict.ContainsKey(_stateName)) {
            return MecanimaState_FullNameDict[_stateName];
        } else {
            return string.Empty;
        }
    }

    /// <summary>
    /// Builds names such as Base Layer.Idle -&gt; Base Layer.Run for a pair of states and caches
    /// them, so repeated calls for the same pair return the stored string instead of concatenating
    /// again.
    /// </summary>
    public static string GetTransitionFullName(MecanimaState_Indicator _from, MecanimaState_Indicator _to) {
        string _fromFullName = GetFullMecanimaStateName(_from);
        // The enum overload yields an empty name for an in-range index only if the names array
        // holds an empty entry, which is the case these checks catch.
        if (string.IsNullOrEmpty(_fromFullName)) {
            return string.Empty;
        }
        string _toFullName = GetFullMecanimaStateName(_to);
        if (string.IsNullOrEmpty(_toFullName)) {
            return string.Empty;
        }

        // A known source only gains the new destination entry; an unseen source gets its own inner
        // dictionary seeded with this pair.
        if (MecanimaState_TransitionFullNameDict.ContainsKey(_fromFullName)) {
            Dictionary<string, string> _targetDict = MecanimaState_TransitionFullNameDict[_fromFullName];
            if (_targetDict.ContainsKey(_toFullName)) {
                return _targetDict[_toFullName];
            } else {
                string _result2 = _fromFullName + MecanimaState_Transition_Middle_Flag + _toFullName;
                _targetDict.Add(_toFullName, _result2);
                return _result2;
            }
        } else {
            string _result = _fromFullName + MecanimaState_Transition_Middle_Flag + _toFullName;
            Dictionary<string, string> _targetDict = new Dictionary<string, string>();
            _targetDict.Add(_toFullName, _result);
            MecanimaState_TransitionFullNameDict.Add(_fromFullName, _targetDict);
            return _result;
        }
    }

    /// <summary>
    /// Random.Range with float bounds returns a value from 2 (Hit_1) to 5.99 inclusive, and the int
    /// cast truncates it to 2..5, so the result is one of Hit_1 to Hit_4; e.g. 4.7 becomes 4, which
    /// is Hit_3.
    /// </summary>
    public static string GetHitActionName() {
        return MecanimaState_Name[(int)UnityEngine.Random.Range((float)MecanimaState_Indicator.MecanimaState_Hit_1, 5.99f)];
    }

    public static void SwitchToIdle(Animator _ani) {
        if (_ani == null) {
            return;
        }
    }

    /// <summary>
    /// Plays the Idle state on base layer 0 from start time 0 via
    /// HayAnimatorPlayByFSMHelp.AnimatorPlay, passing the animator's own GameObject; a null
    /// animator is ignored.
    /// </summary>
    public static void ForceSwitchToIdle(Animator _ani) {
        if (_ani == null) {
            return;
        }

        HayAnimatorPlayByFSMHelp.AnimatorPlay(_ani.gameObject, _ani, MecanimaState_Name[(int)MecanimaState_Indicator.MecanimaState_Idle], MecanimaLayer_BaseIndicator, MecanimaState_ActionStartTime, -1f, false);
    }
}
