/*
 * Holds the static resource configuration for a Unity project. Five tables list the same 40
 * resource kinds in the same order, as the inline comments name them: package path, bundle
 * file-name keyword, packaging mode, loaded asset type and editor source path. Several answers
 * depend on the device memory tier read from RenderQualityManager.Memory: which resource types are
 * held in a locked pool, and how many NPC objects stay cached. Those answers go through lookup
 * dictionaries that are built once, on the first query. The file also builds paths to inner
 * bundles shipped under streamingAssetsPath, and pairs an enum of scene attachment-node keys with
 * the name suffixes that match them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceDefine
{
    #region 资源分层极限值定义
    //////////////////////////////////////////////////////////////////////////
    // 游戏资源打包文件后缀配置
    public static readonly string AssetBundleFileExt = ".assetbundle";
    
    //用 streamingAssetsPath/InnerBundles 当前目录打包的资源
    public static HashSet<ResType> listInnerAssetBundleTypes = new HashSet<ResType>
    {
        ResType.T_SkillEffect,
    };
	
	/// <summary>
	/// Answers with a HashSet lookup. With the set as declared, only T_SkillEffect returns true,
	/// and that is the one type that also has an entry in AssetBundleSubFolderPairs.
	/// </summary>
	public static bool IsInnerAssetBundleType( ResType resType )
	{
	  // The set is public and not readonly, so whatever callers add to it at runtime is reflected
	  // here immediately.
	  return listInnerAssetBundleTypes.Contains(resType);
	}

    // 内包资源类型的次级目录(相对 streamingAssetsPath，不含后缀)，与 GetInnerAssetBundlePath 的位置一致
    public static readonly Dictionary<ResType, string> AssetBundleSubFolderPairs = new Dictionary<ResType, string>
    {
        { ResType.T_SkillEffect, "InnerBundles/T_SkillEffect" },
    };

    // 内包资源文件后缀(不含点)
    public static readonly string Main_AssetBundle_Postfix = "bundle";

    /// <summary>
    /// Rebuilt from Application.streamingAssetsPath on every read, so nothing is cached across
    /// calls.
    /// </summary>
    public static string InnerBundleFolder
    {
        get
        {
            return UnityEngine.Application.streamingAssetsPath + "/InnerBundles";
        }
    }
    /// <summary>
    /// Names the file after the enum member itself. For example, T_SkillEffect gives
    /// streamingAssetsPath + "/InnerBundles/T_SkillEffect.bundle", which matches the
    /// AssetBundleSubFolderPairs entry plus the Main_AssetBundle_Postfix extension.
    /// </summary>
    public static string GetInnerAssetBundlePath( ResType resType )
    {
        // ToString on an enum member returns its declared name, so renaming a ResType member
        // changes the file name this method expects.
        string AssetBinaryFilename = resType.ToString();
        // The extension is written literally here and is not taken from Main_AssetBundle_Postfix,
        // so both must be edited together. It also differs from AssetBundleFileExt
        // (".assetbundle").
        return InnerBundleFolder + "/"+ AssetBinaryFilename + ".bundle";
    }

    /// <summary>
    /// IOS包内Scene 中需要排除的场景名
    /// </summary>
    public static List<string> iOSBuildSceneNames = new List<string>
    {
        "Pro",
        "Scene_0000_PreLoadingScene",
    };

    /// <summary>
    /// Gives each resource kind's folder relative to the package root, one entry per kind in the
    /// shared 40-entry order. An empty string marks the source-only groups, from
    /// T_CharacterBasicRes to T_ShaderLib, which have no packaged folder. The controller entries
    /// match the tail of their editor paths under AutoInnerPackage/Resources.
    /// </summary>
    public static readonly string[] InnerResourcePathInPackage =
    {
        // T_ConfigData
        "ConfigData/",
        // T_NPC
        "PrefabObject/Character/NPC/",
        // T_Player
        "PrefabObject/Character/Player/",
        // T_DynamicScenePrefab
        "PrefabObject/DynamicScenePrefab/",
        // T_SkillEffect
        "PrefabObject/Effect/SkillEffect/",
        // T_EventSoundAgent
        "PrefabObject/EventSoundAgent/",
        // T_PlayerWeapon
        "PrefabObject/PlayerWeapon/",
        // T_DynamicUIPrefab
        "PrefabObject/UI/DynamicUIPrefab/",
        // T_UITexture
        "UIDynamicTexture/",
        // T_Skill_AttackObject
        "PrefabObject/SkillAttackObject/",
        // T_Skill_LogicObject
        "PrefabObject/SkillLogicObject/",
        // T_Movie
        "PrefabObject/Movie/",
        // T_DropItem
        "PrefabObject/DropItem/",
        // T_UIWnd
        "PrefabObject/UI/UIWnd/",
        // T_Trigger
        "PrefabObject/Trigger/",
        // T_MusicAudio
        "Audio/Music/",
        // T_EffectSound
        "Audio/Sound/EffectSound/",
        // T_UISound
        "Audio/Sound/UISound/",
        // T_SceneSound
        "Audio/Sound/SceneSound/",
        // T_CharacterBasicRes
		"",
        // T_SceneEventSound
		"",
        // T_ObjectEffectSound
		"",
        // T_MusicSource
		"",
        // T_NPCCommonRes
		"",
        // T_PlayerCommonRes
		"",
        // T_SceneCommonRes
		"",
        // T_UICommonRes
		"",
        // T_ShaderLib
		"",
        // CharacterController
        "CharacterController/",
        // T_Inner_SkillPrimaryController
        "Skill/SkillPrimaryController/",
        // T_Inner_SkillAttackBoundObject
        "Skill/SkillAttackObject/",
        // T_Inner_BuffController
        "Skill/BuffController/",
        // T_Inner_AIController
        "AI/AIController/",
        // T_Inner_SkillShowController
        "Skill/SkillShowController/",
        // T_Inner_MovieController
        "MovieController/",
        //T_Inner_LevelMainLogicController
        "LevelMainLogicController/",

        //T_Inner_EventSoundController
        "AI/MainDispatcher/",
    
        //Scene + VIB
        "Scene/",
        "VIB/",
        // T_PFShowModel
        "PrefabObject/Character/ShowModel/",
    };

    /// <summary>
    /// Gives the bundle file-name fragment for each kind, in the same 40-entry order as
    /// InnerResourcePathInPackage. It has no inline comments, so the position is the only link.
    /// Slots 29, 31, 33 and 37 are empty; they correspond to CharacterController,
    /// T_Inner_SkillAttackBoundObject, T_Inner_AIController and T_Inner_EventSoundController, each
    /// of which is EXCLUDED in PackageMode.
    /// </summary>
    public static readonly string[] AssetBundleFileNameCommonKeyWord =
    {
        "ConfigDataBundle",
        "NPC_",
        "Player_",
        "DynamicScenePrefab_",
        "SkillEffect_",
        "EventSoundAgent",
        "PlayerWeapon_",
        "DynamicUIPrefabBundle",
        "UIDynamicTextureBundle",
        "SkillAttackObject_",
        "SkillLogicObject",
        "Movie",
        "DropItemBundle",
        "UIWnd_",
        "TriggerBundle",
        "Music_",
        "EffectSoundBundle",
        "UISoundBundle",
        "SceneSoundBundle",
        "CharacterBasic",
        "EventSound",
        "ObjectEffectSound",
        "MusicSource",
        "NPCCommonRes",
        "PlayerCommonRes",
        "SceneCommonRes",
        "UICommonRes",
        "ShaderLibBundle",
        "",
        "SkillControllerBundle",
        "",
        "BuffControllerBundle",
        "",
        "SkillShowControllerBundle",
        "MovieControllerLib",
        "LevelMainLogicControllerLib",
        "",
        "Scene_",
        "VIB_",
        "ShowModel_",
    };

    /// <summary>
    /// 资源锁队列定义
    /// </summary>
    public static readonly ResType[] LockedPoolResTypesLowMemory = new ResType[]
    {
        // 快速访问资源
        ResType.T_Inner_SkillPrimaryController,
        ResType.T_Inner_BuffController,
        ResType.T_DynamicUIPrefab,
    };

  
    /// <summary>
    /// Adds T_SkillEffect and T_Skill_AttackObject to the low-memory set. As written, the middle
    /// and high tiers list the same five types.
    /// </summary>
    public static readonly ResType[] LockedPoolResTypesMiddleMemory = new ResType[]
    {
        // 快速访问资源
        ResType.T_Inner_SkillPrimaryController,
        ResType.T_Inner_BuffController,
        ResType.T_DynamicUIPrefab,
        ResType.T_SkillEffect,

        ResType.T_Skill_AttackObject,
    };

    /// <summary>
    /// 资源锁队列定义
    /// </summary>
    public static readonly ResType[] LockedPoolResTypesHighMemory = new ResType[]
    {
        // 快速访问资源
        ResType.T_Inner_SkillPrimaryController,
        ResType.T_Inner_BuffController,
        ResType.T_DynamicUIPrefab,
        ResType.T_SkillEffect,

        ResType.T_Skill_AttackObject,
    };

    /// <summary>
    /// Used as a set, with each key mapped to itself. It stays null until the first
    /// IsLockPoolResType call fills it from LockedPoolResTypes.
    /// </summary>
    static Dictionary<ResType, ResType> LockedPoolResTypesQueryDict = null;
    /// <summary>
    /// Picks one of the three tier arrays according to the memory level current at the moment of
    /// the read.
    /// </summary>
    public static ResType[] LockedPoolResTypes
    {
        get
        {
            switch (RenderQualityManager.Memory)
	        {
                case RenderQualityManager.MemeoryLevel.MEMORY_LOW:
                return LockedPoolResTypesLowMemory;

                case RenderQualityManager.MemeoryLevel.MEMORY_MIDDLE:
                return LockedPoolResTypesMiddleMemory;

                case RenderQualityManager.MemeoryLevel.MEMORY_HIGH:
                return LockedPoolResTypesHighMemory;

                // Any memory level other than the three named ones falls back to the smallest,
                // low-memory set.
                default:
                return LockedPoolResTypesLowMemory;
	        }
        }
    }
  
    /// <summary>
    /// Answers from a cached dictionary instead of scanning the array each time. Because the cache
    /// is filled once, the result reflects the memory tier in effect at the first call. A later
    /// change to RenderQualityManager.Memory does not alter it.
    /// </summary>
    public static bool IsLockPoolResType(ResType _resType)
    {
        // T_UnkownType is rejected before the cache is touched, so this check alone never builds
        // the dictionary.
        if (_resType == ResType.T_UnkownType)
            return false;
        // The cache is built lazily, with no locking, on whichever thread calls first.
        if(null == LockedPoolResTypesQueryDict)
        {
            LockedPoolResTypesQueryDict = new Dictionary<ResType, ResType>();
            foreach (var type in LockedPoolResTypes)
            {
                // Dictionary.Add throws on a repeated key, so a tier array must not list the same
                // type twice.
                LockedPoolResTypesQueryDict.Add(type, type);
            }
        }
        return LockedPoolResTypesQueryDict.ContainsKey(_resType);
    }
	#endregion
	
	#region 资源内存常驻队列定义
    /// <summary>
    /// Lists the types that get a per-tier cap on resident cached objects. Each entry is matched by
    /// position with a row of MemoryCacheResTypeMax.
    /// </summary>
    public static readonly ResType[] MemoryCacheResTypes = new ResType[] 
    {
       ResType.T_NPC,
    };

    /// <summary>
    /// Each row is read as [unused, low, middle, optional high]. This row has three values, so low
    /// = 12, and middle and high both come out as 25.
    /// </summary>
    public static readonly int[][] MemoryCacheResTypeMax = new int[][]
    {
        new int[]{0, 12, 25, }
    };

    
    /// <summary>
    /// Maps each type to its tier limits. It is built on the first query and never rebuilt
    /// afterwards.
    /// </summary>
    static Dictionary<ResType, Dictionary<RenderQualityManager.MemeoryLevel, int>> MemoryCacheResTypeMaxDict = null;
    /// <summary>
    /// Returns the cap for the given type at the current memory tier. Types not listed in
    /// MemoryCacheResTypes get 0.
    /// </summary>
    public static int QueryMemoryCacheResTypeMax(ResType _type)
    {
        // Returns 0 before the lookup table is built, just as an unlisted type would.
        if (_type == ResType.T_UnkownType)
            return 0;
        if (null == MemoryCacheResTypeMaxDict)
        {
            MemoryCacheResTypeMaxDict = new Dictionary<ResType, Dictionary<RenderQualityManager.MemeoryLevel, int>>();
            // Walks the types array and indexes the limits array with the same counter, so
            // MemoryCacheResTypeMax needs at least as many rows as MemoryCacheResTypes has
            // entries.
            for(int i = 0; i < MemoryCacheResTypes.Length; i++)
            {
                // Index 0 of each row is never read. Every row needs at least three values, or the
                // middle-tier read throws.
                int[] _data = MemoryCacheResTypeMax[i];
                var _dict = new Dictionary<RenderQualityManager.MemeoryLevel, int>();
                _dict.Add(RenderQualityManager.MemeoryLevel.MEMORY_LOW, _data[1]);
                _dict.Add(RenderQualityManager.MemeoryLevel.MEMORY_MIDDLE, _data[2]);
                // If the row has no fourth value, the last value is reused for the high tier. For
                // example, {0, 12, 25} has length 3, so high = _data[2] = 25.
                _dict.Add(RenderQualityManager.MemeoryLevel.MEMORY_HIGH, _data.Length > 3 ? _data[3] : _data[_data.Length - 1]);

                MemoryCacheResTypeMaxDict.Add(MemoryCacheResTypes[i], _dict);
            }
        }
        Dictionary<RenderQualityManager.MemeoryLevel, int> _value = null;
        // The tier is looked up at query time, so unlike the outer dictionary, the tier used here
        // follows the current Memory value on every call.
        if(MemoryCacheResTypeMaxDict.TryGetValue(_type, out _value))
        {
            return _value[RenderQualityManager.Memory];
        }
        // Also reached for any type missing from MemoryCacheResTypes, so 0 means no cap has been
        // configured.
        return 0;
    }

 #endregion


	#region 构建期资源定义

    /// <summary>
    /// Chooses how each kind is built into bundles, in the shared 40-entry order. ALLINONEPACKAGE
    /// kinds go into one combined bundle, matching the "...Bundle" and "...Lib" keywords.
    /// STANDALONE kinds, whose keywords mostly end in "_", get separate bundles. EXCLUDED kinds are
    /// not bundled.
    /// </summary>
    public static readonly AssetBundlePackageMode[] PackageMode = new AssetBundlePackageMode[]
    {
        // T_ConfigData
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_NPC
        AssetBundlePackageMode.STANDALONE,
        // T_Player
        AssetBundlePackageMode.STANDALONE,
        // T_DynamicScenePrefab
        AssetBundlePackageMode.STANDALONE,
        // T_SkillEffect
        AssetBundlePackageMode.STANDALONE,
        // T_EventSoundAgent
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_PlayerWeapon
        AssetBundlePackageMode.STANDALONE,
        // T_DynamicUIPrefab
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_UITexture
        AssetBundlePackageMode.STANDALONE,
        // T_Skill_AttackObject
        AssetBundlePackageMode.STANDALONE,
        // T_Skill_LogicObject
        AssetBundlePackageMode.STANDALONE,
        // T_Movie
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_DropItem
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_UIWnd
        AssetBundlePackageMode.STANDALONE,
        // T_Trigger
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_MusicAudio
        AssetBundlePackageMode.STANDALONE,
        // T_EffectSound
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_UISound
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_SceneSound
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_CharacterBasicRes
        AssetBundlePackageMode.EXCLUDED,
        // T_SceneEventSound
        AssetBundlePackageMode.EXCLUDED,
        // T_ObjectEffectSound
        AssetBundlePackageMode.EXCLUDED,
        // T_MusicSource
        AssetBundlePackageMode.EXCLUDED,
        // T_NPCCommonRes
        AssetBundlePackageMode.EXCLUDED,
        // T_PlayerCommonRes
        AssetBundlePackageMode.EXCLUDED,
        // T_SceneCommonRes
        AssetBundlePackageMode.EXCLUDED,
        // T_UICommonRes
        AssetBundlePackageMode.EXCLUDED,
        // T_ShaderLib
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // CharacterController
        AssetBundlePackageMode.EXCLUDED,
        // T_Inner_SkillPrimaryController
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_Inner_SkillAttackBoundObject
        AssetBundlePackageMode.EXCLUDED,
        // T_Inner_BuffController
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_Inner_AIController
        AssetBundlePackageMode.EXCLUDED,
        // T_Inner_SkillShowController
        AssetBundlePackageMode.ALLINONEPACKAGE,
        // T_Inner_MovieController
        AssetBundlePackageMode.ALLINONEPACKAGE,
        //T_Inner_LevelMainLogicController
        AssetBundlePackageMode.ALLINONEPACKAGE,
        //T_Inner_EventSoundController
        AssetBundlePackageMode.EXCLUDED,

        //Scene + VIB
        AssetBundlePackageMode.STANDALONE,
        AssetBundlePackageMode.STANDALONE,
        // 影子人
        AssetBundlePackageMode.STANDALONE,
    };

    /// <summary>
    /// Gives the Unity object type each kind loads as, in the same 40-entry order. TYPE_None lines
    /// up with EXCLUDED in PackageMode for every kind except Scene, which is STANDALONE yet also
    /// TYPE_None. VIB alone loads as TYPE_BlobStream.
    /// </summary>
    public static readonly AssetObjectType[] AssetTypes = new AssetObjectType[]
    {
        // T_ConfigData
        AssetObjectType.TYPE_GameObject,
        // T_NPC
        AssetObjectType.TYPE_GameObject,
        // T_Player
        AssetObjectType.TYPE_GameObject,
        // T_DynamicScenePrefab
        AssetObjectType.TYPE_GameObject,
        // T_SkillEffect
        AssetObjectType.TYPE_GameObject,
        // T_EventSoundAgent
        AssetObjectType.TYPE_GameObject,
        // T_PlayerWeapon
        AssetObjectType.TYPE_GameObject,
        // T_DynamicUIPrefab
        AssetObjectType.TYPE_GameObject,
        // T_UITexture
        AssetObjectType.TYPE_Texture,
        // T_Skill_AttackObject
        AssetObjectType.TYPE_GameObject,
        // T_Skill_LogicObject
        AssetObjectType.TYPE_GameObject,
        // T_Movie
        AssetObjectType.TYPE_GameObject,
        // T_DropItem
        AssetObjectType.TYPE_GameObject,
        // T_UIWnd
        AssetObjectType.TYPE_GameObject,
        // T_Trigger
        AssetObjectType.TYPE_GameObject,
        // T_MusicAudio
        AssetObjectType.TYPE_AudioClip,
        // T_EffectSound
        AssetObjectType.TYPE_AudioClip,
        // T_UISound
        AssetObjectType.TYPE_AudioClip,
        // T_SceneSound
        AssetObjectType.TYPE_AudioClip,
        // T_CharacterBasicRes
        AssetObjectType.TYPE_None,
        // T_SceneEventSound
        AssetObjectType.TYPE_None,
        // T_ObjectEffectSound
        AssetObjectType.TYPE_None,
        // T_MusicSource 
        AssetObjectType.TYPE_None,
        // T_NPCCommonRes
        AssetObjectType.TYPE_None,
        // T_PlayerCommonRes
        AssetObjectType.TYPE_None,
        // T_SceneCommonRes
        AssetObjectType.TYPE_None,
        // T_UICommonRes
        AssetObjectType.TYPE_None,
        // T_ShaderLib
        AssetObjectType.TYPE_Shader,
        // CharacterController
        AssetObjectType.TYPE_None,
        // T_Inner_SkillPrimaryController
        AssetObjectType.TYPE_GameObject,
        // T_Inner_SkillAttackBoundObject
        AssetObjectType.TYPE_None,
        // T_Inner_BuffController
        AssetObjectType.TYPE_GameObject,
        // T_Inner_AIController
        AssetObjectType.TYPE_None,
        // T_Inner_SkillShowController
        AssetObjectType.TYPE_GameObject,
        // T_Inner_MovieController
        AssetObjectType.TYPE_GameObject,
        //T_Inner_LevelMainLogicController
        AssetObjectType.TYPE_GameObject,

        //T_Inner_EventSoundController
        AssetObjectType.TYPE_None,
        //Scene
        AssetObjectType.TYPE_None,
        //VIB
        AssetObjectType.TYPE_BlobStream,

        // 影子人
        AssetObjectType.TYPE_GameObject,
    };
	
	//不需要加载的资源不在管理列表里面维护
    public static readonly ResType[] NeedVerifyLocalResourcesTypes = new ResType[] 
    {
       ResType.T_NPC,
       ResType.T_SkillEffect,
		ResType.T_Skill_AttackObject,
		ResType.T_DropItem,
		ResType.T_Inner_SkillPrimaryController,
		ResType.T_Inner_BuffController,
		ResType.T_Inner_LevelMainLogicController,
		ResType.T_Inner_MovieController,
		ResType.T_Inner_SkillShowController,
		ResType.T_EffectSound,
		ResType.T_DynamicScenePrefab,
    };

	#endregion
	
	#region 场景挂角KEY


    //场景配置目标预设（单个选中不包含或者混选）
    //根节点角度+物件，优先级最高默认保留
    public enum SceneAffixPrefabKey
    {
        /// <summary>
        /// The values run from 0 to 39, and each value is used as an index into
        /// SceneAffixPrefabKeyWord, so the two must keep the same order.
        /// </summary>
        Affix_BaseNode0 = 0,
        Affix_BaseNode1,
        Affix_BaseNode2,
        Affix_BaseNode3,
        Affix_BaseNode4,
        Affix_BaseNode5,
        Affix_BaseNode6,
        Affix_BaseNode7,
        Affix_BaseNode8,
        Affix_BaseNode9,
        Affix_BaseNode10,
        Affix_BaseNode11,
        Affix_BaseNode12,
        Affix_BaseNode13,
        Affix_BaseNode14,
        Affix_BaseNode15,
        Affix_BaseNode16,
        Affix_BaseNode17,
        Affix_BaseNode18,
        Affix_BaseNode19,
        /// <summary>
        /// The high nodes start at 20, straight after the twenty base nodes.
        /// </summary>
        Affix_HighNode0,
        Affix_HighNode1,
        Affix_HighNode2,
        Affix_HighNode3,
        Affix_HighNode4,
        Affix_HighNode5,
        Affix_HighNode6,
        Affix_HighNode7,
        Affix_HighNode8,
        Affix_HighNode9,
        Affix_HighNode10,
        Affix_HighNode11,
        Affix_HighNode12,
        Affix_HighNode13,
        Affix_HighNode14,
        Affix_HighNode15,
        Affix_HighNode16,
        Affix_HighNode17,
        Affix_HighNode18,
        Affix_HighNode19,
        /// <summary>
        /// Evaluates to 40, which is both the number of real keys and the length of
        /// SceneAffixPrefabKeyWord, so it can serve as a loop bound or a count.
        /// </summary>
        Affix_MAX,
    };

    //挂角关键字
    public static readonly string[] SceneAffixPrefabKeyWord = new string[]
    {
        "_BaseNode0",
        "_BaseNode1",
        "_BaseNode2",
        "_BaseNode3",
        "_BaseNode4",
        "_BaseNode5",
        "_BaseNode6",
        "_BaseNode7",
        "_BaseNode8",
        "_BaseNode9",
        "_BaseNode10",
        "_BaseNode11",
        "_BaseNode12",
        "_BaseNode13",
        "_BaseNode14",
        "_BaseNode15",
        "_BaseNode16",
        "_BaseNode17",
        "_BaseNode18",
        "_BaseNode19",

        "_HighNode0",
        "_HighNode1",
        "_HighNode2",
        "_HighNode3",
        "_HighNode4",
        "_HighNode5",
        "_HighNode6",
        "_HighNode7",
        "_HighNode8",
        "_HighNode9",
        "_HighNode10",
        "_HighNode11",
        "_HighNode12",
        "_HighNode13",
        "_HighNode14",
        "_HighNode15",
        "_HighNode16",
        "_HighNode17",
        "_HighNode18",
        "_HighNode19",
    };

    #endregion
    //////////////////////////////////////////////////////////////////////////
    public const string LowEffectMainNameAffixKey = "_@LOW@";
    /// <summary>
    /// These are const strings, so their values are compiled into every assembly that uses them;
    /// changing one requires rebuilding those callers too.
    /// </summary>
    public const string ShowModelSubKey = "_ShowModel";
    public const string CityNPCModelSubKey = "_CityNPCModel";
    public const string MovieModelSubKey = "_MovieModel";
    public const string MountModelSubKey = "_MountModel";
    public const string RiderModelSubKey = "_RiderModel";

    public const string MainAssetNameInAssetBundle = "MainAsset";
    /// <summary>
    /// Each editor path below begins with a slash, so prefixing it with this value gives a
    /// project-relative path such as "Assets/ResourcesWorkspace/GameObjectRes/ConfigData/".
    /// </summary>
    public const string AssetPathPrefixInEditor = "Assets";
    
    /// <summary>
    /// Gives the editor-side source folder for each kind, in the shared 40-entry order. Packaged
    /// kinds live under GameObjectRes, and the EXCLUDED source groups under SourceRes. The
    /// controller kinds sit under AutoInnerPackage/Resources, with the same tail as their
    /// InnerResourcePathInPackage entry.
    /// </summary>
    public static readonly string[] InnerResourcePathInEditorResPath = new string[]
    {
        // T_ConfigData
        "/ResourcesWorkspace/GameObjectRes/ConfigData/",
        // T_NPC
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/Character/NPC/",
        // T_Player
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/Character/Player/",
        // T_DynamicScenePrefab
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/DynamicScenePrefab/",
        // T_SkillEffect
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/Effect/SkillEffect/",
        // T_EventSoundAgent
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/EventSoundAgent/",
        // T_PlayerWeapon
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/PlayerWeapon/",
        // T_DynamicUIPrefab
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/UI/DynamicUIPrefab/",
        // T_UITexture
        "/ResourcesWorkspace/GameObjectRes/UIDynamicTexture/",
        // T_Skill_AttackObject
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/SkillAttackObject/",
        // T_Skill_LogicObject
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/SkillLogicObject/",
        // T_Movie
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/Movie/",
        // T_DropItem
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/DropItem/",
        // T_UIWnd
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/UI/UIWnd/",
        // T_Trigger
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/Trigger/",
        // T_MusicAudio
        "/ResourcesWorkspace/GameObjectRes/Audio/Music/",
        // T_EffectSound
        "/ResourcesWorkspace/GameObjectRes/Audio/Sound/EffectSound/",
        // T_UISound
        "/ResourcesWorkspace/GameObjectRes/Audio/Sound/UISound/",
        // T_SceneSound
        "/ResourcesWorkspace/GameObjectRes/Audio/Sound/SceneSound/",
        // T_CharacterBasicRes
        "/ResourcesWorkspace/SourceRes/Character/Basic/",
        // T_SceneEventSound
        "/ResourcesWorkspace/SourceRes/Audio/Sound/EventSound/",
        // T_ObjectEffectSound
        "/ResourcesWorkspace/SourceRes/Audio/Sound/ObjectEffectSound/",
        // T_MusicSource
        "/ResourcesWorkspace/SourceRes/Audio/Sound/Music/",
        // T_NPCCommonRes
        "/ResourcesWorkspace/SourceRes/Character/NPC/",
        // T_PlayerCommonRes
        "/ResourcesWorkspace/SourceRes/Character/Player/",
        // T_SceneCommonRes
        "/ResourcesWorkspace/SourceRes/SceneRes/",
        // T_UICommonRes
        "/ResourcesWorkspace/SourceRes/UIRes/UI/CommonRes/",
        // T_ShaderLib
        "/ResourcesWorkspace/GameObjectRes/ShaderLib/",

        // CharacterController
        "/ResourcesWorkspace/AutoInnerPackage/Resources/CharacterController",
        // T_Inner_SkillPrimaryController
        "/ResourcesWorkspace/AutoInnerPackage/Resources/Skill/SkillPrimaryController/",
        // T_Inner_SkillAttackBoundObject
        "/ResourcesWorkspace/AutoInnerPackage/Resources/Skill/SkillAttackObject/",
        // T_Inner_BuffController
        "/ResourcesWorkspace/AutoInnerPackage/Resources/Skill/BuffController/",
        // T_Inner_AIController
        "/ResourcesWorkspace/AutoInnerPackage/Resources/AI/AIController/",
        // T_Inner_SkillShowController
        "/ResourcesWorkspace/AutoInnerPackage/Resources/Skill/SkillShowController/",
        // T_Inner_MovieController
        "/ResourcesWorkspace/AutoInnerPackage/Resources/MovieController/",
        //T_Inner_LevelMainLogicController
        "/ResourcesWorkspace/AutoInnerPackage/Resources/LevelMainLogicController/",
        //T_Inner_EventSoundController
        "/ResourcesWorkspace/AutoInnerPackage/Resources/AI/MainDispatcher/",
        //场景预设资源
        "/ResourcesWorkspace/GameObjectRes/Scene/",
        "/ResourcesWorkspace/GameObjectRes/VIB/",
        // 影子人
        "/ResourcesWorkspace/GameObjectRes/PrefabObject/Character/ShowModel/",
    };
    
}
