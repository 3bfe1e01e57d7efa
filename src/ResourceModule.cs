using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class ResourceModule : MonoBehaviour
{
    void OnEnable() 
    {
        StartCoroutine(ReleaseUnusedAssetProcess());
        StartCoroutine(DiscardGameObjectProcess());
        StartCoroutine(DiscardAsynLoadProcess());
        for (int i = 0; i < AsynLoadProcessCount; i++)
        {
            StartCoroutine(AsynLoadProcess());
        }
    }
     
    void OnDisable()
    {
        StopAllCoroutines();
    }

    private List<AssetBundle> LoadedUsedAssetBundles = new List<AssetBundle>();

    /// <summary>
    //资源包常量区域
    /// <summary>
    public static string SideABPrefix = SDKManager.Instance.BundleVersionPair.ToString() + "_" + PublishVersion.BuildTimestamp;
    public static string SideABLoadFolder = Application.persistentDataPath + "/" + SideABPrefix;

    //内包资源
    private static Dictionary<ResType, AssetBundle> dictInnerBundles = new Dictionary<ResType, AssetBundle>();

    //角色内存资源处理
    private static HashSet<SkinnedMeshRenderer> MapMeshRenderer = new HashSet<SkinnedMeshRenderer>();
    private static HashSet<CharacterAnimatorConfig> MapAnimatorConfig = new HashSet<CharacterAnimatorConfig>();

    //资源的Loading标志
    private static bool _IsLoadingLevel = false;
    private static AssetBundle lastSceneBundle = null;
    private static string lastLevelname = string.Empty;

    private const string ZhuJieMianScene = "Scene_001_ZhuJieMian006"; 
    
    //系统Shader库资源包
    private static AssetBundle ShaderLibAssetBundle = null;
    //场景资源包文件
    private static AssetBundle SceneMainAssetbundle = null;
    private static List<AssetBundle> SceneDenpendAssetbundles = null;
    private static AssetBundle MusicAssetBundle = null;

    /// <summary>
    ///AssetBundle自动释放容器 给每个缓存的AssetBundle做资源访问跟踪标记
    /// </summary>
    private class AssetBundleTracer
    {
        public AssetBundle Handler;
        public int RefCount;
        public float LastTime = Single.MinValue;
        public string AssetBundleFullName = String.Empty;
    }
    private static Dictionary<string, AssetBundleTracer> InMemoryAssetBundleNameDict = new Dictionary<string, AssetBundleTracer>();
    private static Dictionary<AssetBundle, AssetBundleTracer> InMemoryAssetBundleHandlerDict = new Dictionary<AssetBundle, AssetBundleTracer>();
    //等待缓存释放的资源包列表
    private static List<string> NeedReleaseAssetBundleNameList = new List<string>();

    //资源管理器单件实例管理
    private static ResourceModule _mInstance = null;
    private static GameObject Owner = null;

    //丢弃的游戏逻辑物件放到这里
    private static List<GameObject> mDiscardGameObjectList = new List<GameObject>();
    //原始物件ID池
    static uint mAsynLoadObjectIDPool = 1000;
    //判断加载异常的ID
    public static readonly uint ErrorAsynLoadUniqueID = 333;
    //资源的异步加载字典
    private static Dictionary<uint, AsynLoadUnit> mAsynLoadUnitDict = new Dictionary<uint, AsynLoadUnit>();
    //资源的异步加载有序列表
    private static List<AsynLoadUnit> mAsynLoadUnitList = new List<AsynLoadUnit>();
    //加载时遇到场景加载的等待时长
    private static readonly uint WaitSceneLoadingTime = 2;
    //需要丢弃的AsynUnits
    private static List<uint> DiscardAsynUnits = new List<uint>();
    
    public static readonly string LevelLoadLogUploadBasicUrl = "http://203.0.113.3:8082/dzz/crash?LevelLoadLog=";

    /// <summary>
    //遍历资源包中所有的资源文件
    /// <summary>
    private System.Collections.IEnumerator Start()
    {
        HashSet<ResType>.Enumerator resTypeEnumerator = ResourceDefine.listInnerAssetBundleTypes.GetEnumerator();
        ResType resType = resTypeEnumerator.Current;
        while (resTypeEnumerator.MoveNext())
        {
            resType = resTypeEnumerator.Current;

            //计算出内网包的文件适用路径
            string path = "file://" + ResourceDefine.GetInnerAssetBundlePath(resType);
#if UNITY_ANDROID
		    path = ResourceDefine.GetInnerAssetBundlePath(resType);
#endif
            using (WWW www = new WWW(path))
            {
                yield return www;
                if (string.IsNullOrEmpty(www.error) == false)
                {
                    //遍历资源包失败了
                    UnityEngine.Debug.LogError(www.error);
                    continue;
                }
                //将遍历到的AssetBundle记录到字典里面
                dictInnerBundles.Add(resType, www.assetBundle);
            }
        }

        yield return null;

        yield break;
    }

    /// <summary>
    //内置包的资源读取接口
    /// <summary>
    private static UnityEngine.Object LoadFromInnerBundle<T>(ResType resType, string path)
    {
        AssetBundle ab = null;
        if (dictInnerBundles.TryGetValue(resType, out ab) == false)
        {
            return null;
        }

        return ab.Load(Path.GetFileNameWithoutExtension(path), typeof(T));
    }

    private static AssetBundleRequest AsyncLoadFromInnerBundle<T>(ResType resType, string path)
    {
        AssetBundle ab = null;
        if (dictInnerBundles.TryGetValue(resType, out ab) == false)
        {
            return null;
        }

        return ab.LoadAsync(Path.GetFileNameWithoutExtension(path), typeof(T));
    }

    //同步加载游戏物件
    public static GameObject LoadGameObject(string assetName, ResType resType)
    {
        //加载物件
        GameObject prefab = null;
        GameObject instance = null;
        prefab = LoadAsset<GameObject>(assetName, resType);

        if (prefab == null)
        {
            return null;
        }

        //实例化这个物件
        instance = UnityEngine.Object.Instantiate(prefab) as GameObject;

        prefab = null;

        if (instance == null)
        {
            return null;
        }

        //资源内存的隐身和场景挂接
        ProcessGameObject(instance); 
        return instance;
    }

    /// <summary>
    //异步游戏物件资源的接口
    /// <summary>
    public static uint AsynLoadGameObject(string assetName, ResType resType, AsynLoadUnit.AsynCompleted completedEvent)
    {
        //断言检查
        if (String.IsNullOrEmpty(assetName) == true)
        {
            return ErrorAsynLoadUniqueID;
        }
        if (completedEvent == null)
        {
            return ErrorAsynLoadUniqueID;
        }

        switch (resType)
        {
            case ResType.T_NPC:
            case ResType.T_Player:
            case ResType.T_DynamicScenePrefab:
            case ResType.T_DynamicUIPrefab:
            case ResType.T_UIWnd:
                break;

            default:
                return ErrorAsynLoadUniqueID;
        }

        //发起一个异步加载进程
        return AsynLoadAsset(assetName, resType, completedEvent, true);
    }

    public static uint AsynLoadAsset(string assetName, ResType resType, AsynLoadUnit.AsynCompleted completedEvent, bool Instantiated = false)
    {
        //断言检查
        if (String.IsNullOrEmpty(assetName) == true)
        {
            return ErrorAsynLoadUniqueID;
        }
        if (completedEvent == null)
        {
            return ErrorAsynLoadUniqueID;
        }

        switch (resType)
        {
            case ResType.T_NPC:
            case ResType.T_Player:
            case ResType.T_DynamicScenePrefab:
            case ResType.T_DynamicUIPrefab:
            case ResType.T_UIDynamicTexture:
            case ResType.T_UIWnd:
                break;

            default:
                return ErrorAsynLoadUniqueID;
        }

        //不能对非GameObject类型进行实例化
        if (Instantiated == true)
        {
            if (ResourceDefine.AssetTypes[(int)resType] != AssetObjectType.TYPE_GameObject)
            {
                Instantiated = false;
            }
        }

        //发起一个异步加载进程
        AsynLoadUnit loadUint = AsynLoadUnit.GetInstance();
        loadUint.AsynID = ResourceModule.AsynLoadUniqueID;
        loadUint.STATE = AsynLoadState.WAITING;
        loadUint.Type = resType;
        loadUint.AssetName = assetName;
        loadUint.AsynEvent = completedEvent;
        loadUint.InstantiateObject = Instantiated;
        AddAsynLoadRequest(loadUint);
        //返回ID
        return loadUint.AsynID;
    }

    public static void RecordCharacterAssets(UnityEngine.Object obj)
    {
        GameObject prefab = obj as GameObject;
        if (!prefab)
        {
            return;
        }

        //加载模型的网格数据  和动态贴图数据
        SkinnedMeshRenderer[] meshes = prefab.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer smr in meshes)
        {
            if (!smr)
            {
                continue;
            }
            MapMeshRenderer.Add(smr);
        }

        //加载角色动作皮肤配置数据
        CharacterAnimatorConfig config = prefab.GetComponent<CharacterAnimatorConfig>();
        if (config)
        {
            MapAnimatorConfig.Add(config);
        }
    }

    public static void ReleaseCharacterAssetsMemory()
    {
        foreach (SkinnedMeshRenderer smr in MapMeshRenderer)
        {
            if (!smr)
            {
                continue;
            }
            if (smr.sharedMesh)
            {
                Resources.UnloadAsset(smr.sharedMesh);
            }
        }
        MapMeshRenderer.Clear();

        foreach (CharacterAnimatorConfig config in MapAnimatorConfig)
        {
            if (!config)
            {
                continue;
            }
            foreach (CharacterAnimatorConfig.AnimationClipOverride item in config.clipOverrides)
            {
                if (item.NewClip)
                {
                    Resources.UnloadAsset(item.NewClip);
                }
            }
        }
        MapAnimatorConfig.Clear();

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    //资源管理器的加载资源接口
    /// <summary>
    public static T LoadAsset<T>(string assetName, ResType resType) where T : UnityEngine.Object
    {
        if (string.IsNullOrEmpty(assetName))
        { 
            return null;
        }

        if (resType == ResType.T_UnkownType)
        { 
            return null;
        }

        if (resType == ResType.T_Scene)
        { 
            return null;
        }

        UnityEngine.Object loadedObj = null;

        string mainAssetBundleName = "*NOT Package In AssetBundle*";
        string fullpathInAssetBundle = "*NOT Package In AssetBundle*";
         
        //记录加载绑定的AssetBundle资源包  生成的资源都记录完成  要从记录中反向销毁管理的AssetBundle资源包
        List<AssetBundle> managedBundles = new List<AssetBundle>();

        AssetBundle MainAssetBundle = null;

        if (ResourceModuleAux.IsPackageInAssetBundle(resType, assetName))
        {
            //加载依赖的AssetBundle资源包
            LoadDependenciesAssetBundle(assetName, resType, ref managedBundles);
            //加载主AssetBundle资源包
            MainAssetBundle = LoadMainAssetBundle(assetName, resType, ref mainAssetBundleName, ref managedBundles);
            if (MainAssetBundle != null)
            {
                //	process the path for browsing unity3d bundle 
                fullpathInAssetBundle = ResourceModuleAux.GetAssetFullPathInAssetBundle(resType, assetName, false);
                if (string.IsNullOrEmpty(fullpathInAssetBundle) == false)
                {
                    if (MainAssetBundle.Contains(fullpathInAssetBundle))
                    {
                        ResourceModuleAux.RegisterAssetInAssetBundleFlag(resType, assetName, true);
                        //从AssetBundle里面取出资源
                        loadedObj = MainAssetBundle.Load(fullpathInAssetBundle, typeof(T));
                    }
                    else
                    {
                        ResourceModuleAux.RegisterAssetInAssetBundleFlag(resType, assetName, false);
                    }
                }
                else
                {
                    ResourceModuleAux.RegisterAssetInAssetBundleFlag(resType, assetName, false);
                }
            }
            else
            {
                ResourceModuleAux.RegisterAssetInAssetBundleFlag(resType, assetName, false);
            }

            if (loadedObj == null)
            {
                ResourceModuleAux.RegisterAssetInAssetBundleFlag(resType, assetName, false);
            }
        }

        //处理本地资源
        string localPath = String.Empty;
        if (loadedObj == null)
        {
            localPath = ResourceModuleAux.GetAssetFullPathInInnerPackage(resType, assetName, false);
            if (string.IsNullOrEmpty(localPath) == false)
            {
                //从内包AssetBundle里面取得资源
                if (ResourceDefine.IsInnerAssetBundleType(resType) == true)
                {
                    loadedObj = LoadFromInnerBundle<T>(resType, localPath);
                }
                else
                {
                    loadedObj = Resources.Load<T>(localPath);
                }
            }
        }


        //主资源包里面销毁掉已经不用的AssetBundle
        if (managedBundles.Count > 0 || MainAssetBundle != null)
        {
            DiscardManagedAssetBundle(assetName, resType, managedBundles);
            MainAssetBundle = null;
        }
        

        if (loadedObj == null)
        {
            return null;
        }

        //友方角色包体以及动画信息都转成内存资源
        if (resType == ResType.T_NPC)
        {
            RecordCharacterAssets(loadedObj);
        }

        return loadedObj as T;
    }


    //同步加载场景的资源接口
    public static void LoadLevel(string levelname)
    {
        //处理场景资源的加载和资源缓存
        if (String.IsNullOrEmpty(levelname) == true)
        {
            return;
        }

        string mainAssetBundleName = "*NOT Package In AssetBundle*";

        //记录加载绑定的AssetBundle资源包
        List<AssetBundle> managedBundles = new List<AssetBundle>();

        AssetBundle MainAssetBundle = null;
        if (ResourceModuleAux.IsPackageInAssetBundle(ResType.T_Scene, levelname))
        {
            //加载依赖的AssetBundle资源包
            LoadDependenciesAssetBundle(levelname, ResType.T_Scene, ref managedBundles);
            //加载主AssetBundle资源包
            MainAssetBundle = LoadMainAssetBundle(levelname, ResType.T_Scene, ref mainAssetBundleName, ref managedBundles);

            if (MainAssetBundle == null)
            {
                ResourceModuleAux.RegisterAssetInAssetBundleFlag(ResType.T_Scene, levelname, false);
            }
            else
            {
                ResourceModuleAux.RegisterAssetInAssetBundleFlag(ResType.T_Scene, levelname, true);
            }
        }
        
        //加载场景
        Application.LoadLevel(levelname);
        return;
    }

    //当前资源是不是在加载场景数据
    public static bool isLoadingLevel
    {
        get
        { 
            return _IsLoadingLevel || Application.isLoadingLevel;
        }
    }

    private static System.Collections.IEnumerator LoadLevel_Coroutine(string levelname)
    {
        if (levelname.ToLower() == ZhuJieMianScene.ToLower()) 
        {
            levelname = ZhuJieMianScene;
        }

		//在iOS平台 打包的场景 不能用AssetBundle加载 地图资源会闪白屏
        if (ResourceDefine.iOSBuildSceneNames.Contains(levelname) || lastLevelname == levelname)
        {
            lastLevelname = levelname;
            Application.LoadLevel(levelname);
            yield break;
        }
        else { lastLevelname = levelname; }
        
        //设置Loading反射标记
        _IsLoadingLevel = true;

        //读取场景资源
        string path = Application.streamingAssetsPath + "/Scene/" + levelname + ".SceneBundle";

        //计算出文件的适用路径
        if (path.Contains("://") == false)
        {
            path = "file://" + path;
        }
        UnityEngine.Debug.LogError(path);

        //加载数据
        using (WWW www = new WWW(path))
        {
            yield return www;

            //记录加载的场景包
            if (lastSceneBundle != null)
            {
                lastSceneBundle.Unload(true);
                lastSceneBundle = null;
            }
            lastSceneBundle = www.assetBundle;

            //加载场景资源
            AsyncOperation asyncLoad = Application.LoadLevelAsync(levelname);
            while (asyncLoad.isDone == false)
            {
                yield return null;
            }

            //关闭Loading反射标记
            _IsLoadingLevel = false;
        }
        UITouchResponseWnd.Instance.HandleLevelChange(levelname);
        StartProcessSceneProcess(levelname);
    }
    
    private static void LoadDependenciesAssetBundle(string assetName, ResType _resType, ref List<AssetBundle> managedBundles, bool isAsyn = false, uint asynID = 0)
    {
        if (managedBundles == null)
        {
            managedBundles = new List<AssetBundle>();
        }

        //创建临时变量存储加载的场景包
        List<AssetBundle> depsAssetBundles = new List<AssetBundle>();

        //取出依赖的AssetBundle资源包
        List<string> pathsAssetBundle = ResourceModuleAux.GetDependenciesAssetBundleFullPath(_resType, assetName, isAsyn, asynID);
        if (pathsAssetBundle == null)
        {
            return;
        }
        if (pathsAssetBundle.Count == 0)
        {
            return;
        }

        bool cacheMemory = true;
        switch (_resType)
        {
            case ResType.T_Scene:
                {
                    cacheMemory = false;
                    //销毁依赖的场景资源包
                    if (SceneDenpendAssetbundles != null && SceneDenpendAssetbundles.Count > 0)
                    {
                        for (int i = 0; i < SceneDenpendAssetbundles.Count; i++)
                        {
                            SceneDenpendAssetbundles[i].Unload(false);
                        }
                        SceneDenpendAssetbundles.Clear();
                    }
                    SceneDenpendAssetbundles = null;
                }
                break;

            default:
                cacheMemory = true;
                break;
        }

        //加载每个AssetBundle
        for (int i = 0; i < pathsAssetBundle.Count; i++)
        {
            if (String.IsNullOrEmpty(pathsAssetBundle[i]) == true)
            {
                continue;
            }
            AssetBundle ab = LoadAssetBundle(pathsAssetBundle[i], cacheMemory);
            if (ab == null)
            {
                continue;
            }
            depsAssetBundles.Add(ab);
        }

        //场景类型的资源包需要特殊处理一下
        switch (_resType)
        {
            case ResType.T_Scene:
                {
                    //场景包 将依赖的AssetBundle保存到记录 以便进入场景后释放依赖的AssetBundle 失败场景会阻塞SceneAssetMain的创建
                    SceneDenpendAssetbundles = depsAssetBundles;

                    //AssetBundle因为UnloadAssetBundle所以不用管理了
                }
                break;

            default:
                {
                    if (depsAssetBundles.Count > 0)
                    {
                        //将依赖的AssetBundle保存到记录
                        for (int i = 0; i < depsAssetBundles.Count; i++)
                        {
                            managedBundles.Add(depsAssetBundles[i]);
                        }
                    }
                }
                break;
        }

        depsAssetBundles = null;
        return;
    }

    private static AssetBundle LoadMainAssetBundle(string assetName, ResType _resType, ref string mainAssetBundleName, ref List<AssetBundle> managedBundles, bool isAsyn = false, uint asynID = 0)
    {
        if (managedBundles == null)
        {
            managedBundles = new List<AssetBundle>();
        }

        //创建临时变量存储加载的AssetBundle
        AssetBundle thisAssetBundle = null;

        //取出主的AssetBundle资源包
        mainAssetBundleName = ResourceModuleAux.GetMainAssetBundleFullPath(_resType, assetName, isAsyn, asynID);
        if (String.IsNullOrEmpty(mainAssetBundleName) == true)
        {
            return null;
        }

        //根据不同的资源类型确定一定的处理策略
        bool memory = true;
        switch (_resType)
        {
            case ResType.T_Scene:
                {
                    memory = false;
                    if (SceneMainAssetbundle != null)
                    {
                        SceneMainAssetbundle.Unload(false);
                        SceneMainAssetbundle = null;
                    }
                }
                break;

            case ResType.T_Music:
                {
                    memory = false;
                    if (MusicAssetBundle != null)
                    {
                        MusicAssetBundle.Unload(false);
                        MusicAssetBundle = null;
                    }
                }
                break;

            default:
                memory = true;
                break;
        }

        //记录这个资源包到资源管理器
        thisAssetBundle = LoadAssetBundle(mainAssetBundleName, memory);
        if (thisAssetBundle == null)
        {
            return null;
        }

        switch (_resType)
        {
            case ResType.T_Scene:
                {
                    if (thisAssetBundle != null)
                    {
                        //场景包 资源加载完毕后会释放AssetBundle  设置提示值 等待异步执行完毕再unload
                        SceneMainAssetbundle = thisAssetBundle;
                    }
                }
                break;

            case ResType.T_Music:
                {
                    if (thisAssetBundle != null)
                    {
                        //记录音乐音效包  以便进入非素材模式后自动销毁
                        MusicAssetBundle = thisAssetBundle;
                    }
                }
                break;

            default:
                managedBundles.Add(thisAssetBundle);
                break;
        }

        return thisAssetBundle;
    }

    //释放掉管理的AssetBundle  这里的加载不包括场景以及场景代表的基础资源包
    private static void DiscardManagedAssetBundle(string assetName, ResType _resType, List<AssetBundle> managedBundles, bool isAsyn = false, uint asynID = 0)
    {
        if (managedBundles == null)
        {
            return;
        }

        if (managedBundles.Count == 0)
        {
            return;
        }

        for (int i = 0; i < managedBundles.Count; i++)
        {
            ResourceModule.ReleaseAssetBundle(managedBundles[i]);
        }

        managedBundles.Clear();
    }

    //生存中的资源最长活跃时间
    private static float AssetBundleMaxKeepAliveTimeLenght
    {
        get
        {
            switch (RenderQualityManager.Level)
            {
                case RenderQualityManager.RenderLevel.LOWEND:
                    {
                        return 5.0f;
                    }

                case RenderQualityManager.RenderLevel.MIDDLEEND:
                    {
                        return 1 * 60 * 1.0f;
                    }

                case RenderQualityManager.RenderLevel.HIGHEDN:
                    {
                        return 5 * 60 * 1.0f;
                    }
            }
            return 5.0f;
        }
    }
    //进行一次资源检查的时间
    public static float AutoReleaseUnusedAssetTimeLenght
    {
        get
        {
            switch (RenderQualityManager.Level)
            {
                case RenderQualityManager.RenderLevel.LOWEND:
                    {
                        return 15.0f;
                    }

                case RenderQualityManager.RenderLevel.MIDDLEEND:
                    {
                        return 5 * 60 * 1.0f;
                    }

                case RenderQualityManager.RenderLevel.HIGHEDN:
                    {
                        return 10 * 60 * 1.0f;
                    }
            }
            return 30.0f;
        }
    }

    //释放资源包的引用绑定
    public static void ReleaseAssetBundle(AssetBundle _bundle)
    {
        if (_bundle == null)
        {
            return;
        }
        //反向定向资源包缓存手柄
        if (InMemoryAssetBundleHandlerDict.ContainsKey(_bundle) == true)
        {
            AssetBundleTracer tracer = InMemoryAssetBundleHandlerDict[_bundle];
            tracer.RefCount--;
            if (tracer.RefCount == 0)
            {
                //更新AssetBundle的释放时间戳
                tracer.LastTime = Time.realtimeSinceStartup;
            }
        }
    }

    //加载资源包
    public static AssetBundle LoadAssetBundle(string _bundleFullName, bool _addToManagedDict = true)
    {
        AssetBundle thisbundle = null;

        //计划缓存到内存资源字典
        if (_addToManagedDict == true)
        {
            if (InMemoryAssetBundleNameDict.ContainsKey(_bundleFullName) == true)
            {
                //缓存过的包 自动被管理起来
                AssetBundleTracer tracer = InMemoryAssetBundleNameDict[_bundleFullName];
                thisbundle = tracer.Handler;
                tracer.LastTime = float.MaxValue;
                tracer.RefCount++;
                return thisbundle;
            }
        }

        //加载AssetBundle
        thisbundle = AssetBundle.CreateFromFile(_bundleFullName);

        //内存缓存这个声明管理的AssetBundle
        if (_addToManagedDict == true)
        {
            //自动被管理起来
            if (thisbundle != null)
            {
                AssetBundleTracer tracer = new AssetBundleTracer();
                tracer.Handler = thisbundle;
                tracer.AssetBundleFullName = _bundleFullName;
                tracer.LastTime = float.MaxValue;
                tracer.RefCount++;
                InMemoryAssetBundleNameDict.Add(_bundleFullName, tracer);
                InMemoryAssetBundleHandlerDict.Add(thisbundle, tracer);
            }
        }

        return thisbundle;
    }

    public static void AutoUnloadAssetBundle()
    {
        if (isLoadingLevel == false)
        {
            //释放场景包资源
            if (SceneMainAssetbundle != null)
            {
                SceneMainAssetbundle.Unload(false);
                SceneMainAssetbundle = null;
            }
            if (SceneDenpendAssetbundles != null && SceneDenpendAssetbundles.Count > 0)
            {
                for (int i = 0; i < SceneDenpendAssetbundles.Count; i++)
                {
                    SceneDenpendAssetbundles[i].Unload(false);
                }
                SceneDenpendAssetbundles.Clear();
            }
            SceneDenpendAssetbundles = null;
        }

        //AssetBundle缓存管理
        if (InMemoryAssetBundleNameDict.Count > 0)
        {
            NeedReleaseAssetBundleNameList.Clear();

            //接管AssetBundle的生命周期自动释放
            foreach (var item in InMemoryAssetBundleNameDict)
            {
                if (item.Value.RefCount > 0)
                {
                    //继续存活 继续接受引用
                    continue;
                }

                //缓存释放时间戳超时 
                if ((Time.realtimeSinceStartup - item.Value.LastTime) > AssetBundleMaxKeepAliveTimeLenght)
                {
                    InMemoryAssetBundleHandlerDict.Remove(item.Value.Handler);
                    NeedReleaseAssetBundleNameList.Add(item.Key);
                    if (item.Value.Handler != null)
                    {
                        item.Value.Handler.Unload(false);
                    }
                    item.Value.Handler = null;
                }
            }
        }

        if (NeedReleaseAssetBundleNameList.Count > 0)
        {
            for (int i = 0; i < NeedReleaseAssetBundleNameList.Count; i++)
            {
                InMemoryAssetBundleNameDict.Remove(NeedReleaseAssetBundleNameList[i]);
            }
        }
    }

    private static void ProcessGameObject(GameObject _gameobject)
    {
        if (_gameobject == null)
        {
            return;
        }
        //First Set Inactive
        if (_gameobject.activeSelf == true)
        {
            _gameobject.SetActive(false);
        }

        //There is a special class to do some clean up on GameObject
        DynamicObjectInterface optimizer = _gameobject.GetComponent<DynamicObjectInterface>();
        if (optimizer != null)
        {
            optimizer.Optimize();
        }
    }

    private static void StartProcessSceneProcess(string _levelName)
    {
        Instance.StartProcessScene(_levelName);
    }

    //场景基础资源优化
    public static void OptimizeScene()
    { 
        
    }

    //预加载系统Shader库资源包
    public static void PreLoadShaderLib()
    {
        if (ShaderLibAssetBundle != null)
        {
            ShaderLibAssetBundle.Unload(false);
            ShaderLibAssetBundle = null;
        }
        if (string.IsNullOrEmpty(ResourceModuleAux.ShaderLibAssetBundleFullPath) == false)
        {
            ShaderLibAssetBundle = AssetBundle.CreateFromFile(ResourceModuleAux.ShaderLibAssetBundleFullPath);
        }
    }

    public enum LoadActionType
    {
        CleanPool,
        GC,
        CleanAsset,
        EnterEmptyScene,

        LoadEntity,
        LoadSkill,
        LoadBuff,
        LoadNormalEffect,
        LoadAttackEffect,
        LoadDummyNPC,
        LoadDummyEffect,
        LoadDropItem,
        LoadSound,
        LoadWnd,
        LoadRoleBar,
        LoadBattleHUD,
        LoadScene,
        LoadLevelController,
        LevelStartEvent,
        LevelReadyRun,
        Other,
        YeildTime,
        Max
    }

    [System.Diagnostics.Conditional("_ENABLESCENELEVELPRELOADPROCESSTRACE_")]
    public static void BeginLevelEnterProcess(string _title)
    {
         
    }
    [System.Diagnostics.Conditional("_ENABLESCENELEVELPRELOADPROCESSTRACE_")]
    public static void EndLevelEnterProcess()
    {
         
    }
    [System.Diagnostics.Conditional("_ENABLESCENELEVELPRELOADPROCESSTRACE_")]
    public static void BeginAction(string _action)
    {
    }
    [System.Diagnostics.Conditional("_ENABLESCENELEVELPRELOADPROCESSTRACE_")]
    public static void EndAction(LoadActionType _action = LoadActionType.Other, string _actionInfo = null)
    {
    }

    public static ResourceModule Instance
    {
        get
        {
            if (_mInstance == null)
            {
                Owner = new GameObject("ResourceModule");
                UnityLayerAndTags.ProcessLogicGameObjectSetting(Owner, "ResourceModule");
                GameObject mainRoot = cGameChiefDispatcher.Instance.MainRoot;
                if (mainRoot != null)
                {
                    Owner.transform.parent = mainRoot.transform;
                }
                _mInstance = Owner.AddComponent<ResourceModule>();
                if (Owner.activeSelf == false)
                {
                    Owner.SetActive(true);
                }
                if (_mInstance.enabled == false)
                {
                    _mInstance.enabled = true;
                }
            }
            return _mInstance;
        }
    }

    public void Init()
    {
    }

    //游戏物件隐藏到D&D池
    public static void DiscardGameObject(GameObject _obj)
    {
        if (_obj == null)
        {
            return;
        }
        //First Set Inactive
        if (_obj.activeSelf == true)
        {
            _obj.SetActive(false);
        }
        DontDestroyOnLoad(_obj);
        if (_obj.transform.parent != null)
        {
            if (_obj.transform.parent != Owner.transform)
            {
                _obj.transform.parent = Owner.transform;
            }
        }
        mDiscardGameObjectList.Add(_obj);
    }

    /// <summary>
    //销毁物件  因为游戏场景要不断的创建游戏物件  直接销毁是犯罪行为
    /// </summary>
    
    private static int DiscardYieldTimeTicker
    {
        get
        {
            switch (RenderQualityManager.Memory)
            {
                case RenderQualityManager.MemeoryLevel.MEMORY_LOW:
                    {
                        return 2;
                    }

                case RenderQualityManager.MemeoryLevel.MEMORY_MIDDLE:
                    {
                        return RenderQualityManager.MiddleEnd_FrameLimit * 60 * 5;
                    }

                case RenderQualityManager.MemeoryLevel.MEMORY_HIGH:
                    {
                        return RenderQualityManager.HighEnd_FrameLimit * 60 * 10;
                    }
            }
            return 30;
        }
    }

    /// <summary>
    //异步执行加载过程的关键属性
    /// <summary>
    private static int AsynLoadYieldTimeTicker
    {
        get
        {
            switch (RenderQualityManager.Level)
            {
                case RenderQualityManager.RenderLevel.LOWEND:
                    {
                        return 30 + UnityEngine.Random.Range(0, 10);
                    }

                case RenderQualityManager.RenderLevel.MIDDLEEND:
                    {
                        return 15 + UnityEngine.Random.Range(0, 5);
                    }

                case RenderQualityManager.RenderLevel.HIGHEDN:
                    {
                        return 5 + UnityEngine.Random.Range(0, 5);
                    }
            }
            return 30 + UnityEngine.Random.Range(0, 10);
        }
    }

    private static int AsynLoadProcessCount
    {
        get
        {
            switch (RenderQualityManager.Level)
            {
                case RenderQualityManager.RenderLevel.LOWEND:
                    {
                        return 1;
                    }

                case RenderQualityManager.RenderLevel.MIDDLEEND:
                    {
                        return 2;
                    }

                case RenderQualityManager.RenderLevel.HIGHEDN:
                    {
                        return 3;
                    }
            }
            return 1;
        }
    }

    //分配异步资源ID的属性
    static uint AsynLoadUniqueID
    {
        get
        {
            mAsynLoadObjectIDPool++;
            //容错处理
            mAsynLoadObjectIDPool = mAsynLoadObjectIDPool == uint.MaxValue ? 1000 : mAsynLoadObjectIDPool;

            return mAsynLoadObjectIDPool;
        }
    }

    //取消一个异步加载
    public static void  CancleAsynLoad(uint _asynID)
    {       
        if (mAsynLoadUnitDict.ContainsKey(_asynID) == true)
        {
            //反向查询到对象
            AsynLoadUnit loadUint = mAsynLoadUnitDict[_asynID];

            switch (loadUint.STATE)
            {
                case AsynLoadState.PROCESSING:
                    loadUint.STATE = AsynLoadState.REQUESTCANCELED;
                    break;

                case AsynLoadState.ISDONE:
                    //不处理结束的状态机
                    break;

                default:
                    loadUint.STATE = AsynLoadState.CANCELED;
                    break;
            }
        }
    }

    //异步物件访问的接口
    private System.Collections.IEnumerator AsynLoadProcess()
    {
        while (true)
        {
            yield return AsynLoadYieldTimeTicker;

            if (mAsynLoadUnitList.Count == 0)
            {
                continue;
            }

            AsynLoadUnit _LoadUint = GetWaitingAsynLoad();

            if (_LoadUint == null)
            {
                continue;
            }

            //继续进行当前资源的访问过程
            _LoadUint.STATE = AsynLoadState.PROCESSING;

            UnityEngine.Object LoadedAssetObject = null;

            string MainAssetBundleFullPath = "*NOT Package In AssetBundle*";
            string AssetFullPathInAssetBundle = "*NOT Package In AssetBundle*";

            //记录加载绑定的AssetBundle资源包  生成的资源都记录完成  要从记录中反向销毁管理的AssetBundle资源包
            List<AssetBundle> ManagedBundles = new List<AssetBundle>();

            AssetBundle MainAssetBundle = null;

            //处理这个资源访问
            if (ResourceModuleAux.IsPackageInAssetBundle(_LoadUint.Type, _LoadUint.AssetName))
            {
                LoadDependenciesAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ref ManagedBundles, true, _LoadUint.AsynID);

                //让出一帧切入其他Coroutine的时间
                yield return null;
                if (_LoadUint.RequestCancel == true)
                {
                    if (ManagedBundles.Count > 0)
                    {
                        DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                    }

                    _LoadUint.STATE = AsynLoadState.CANCELED;
                    _LoadUint.AsynEvent = null;
                    LoadedAssetObject = null;
                    continue;
                }

                MainAssetBundle = ResourceModule.LoadMainAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ref MainAssetBundleFullPath, ref ManagedBundles, true, _LoadUint.AsynID);

                //让出一帧切入其他Coroutine的时间
                yield return null;
                if (_LoadUint.RequestCancel == true)
                {
                    if (ManagedBundles.Count > 0 || MainAssetBundle != null)
                    {
                        DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                        MainAssetBundle = null;
                    }

                    _LoadUint.STATE = AsynLoadState.CANCELED;
                    _LoadUint.AsynEvent = null;
                    LoadedAssetObject = null;

                    continue;
                }

                if (MainAssetBundle != null)
                {
                    //	process the path for browsing resource in unity3d bundle 
                    AssetFullPathInAssetBundle = ResourceModuleAux.GetAssetFullPathInAssetBundle(_LoadUint.Type, _LoadUint.AssetName, true, _LoadUint.AsynID);
                    if (string.IsNullOrEmpty(AssetFullPathInAssetBundle) == false)
                    {
                        if (MainAssetBundle.Contains(AssetFullPathInAssetBundle))
                        {
                            ResourceModuleAux.RegisterAssetInAssetBundleFlag(_LoadUint.Type, _LoadUint.AssetName, true);
                            AssetBundleRequest _request = null;

                            switch (ResourceDefine.AssetTypes[(int)_LoadUint.Type])
                            {
                                case AssetObjectType.TYPE_GameObject:
                                    _request = MainAssetBundle.LoadAsync(AssetFullPathInAssetBundle, typeof(UnityEngine.GameObject));
                                    break;
                                case AssetObjectType.TYPE_AudioClip:
                                    _request = MainAssetBundle.LoadAsync(AssetFullPathInAssetBundle, typeof(UnityEngine.AudioClip));
                                    break;
                                case AssetObjectType.TYPE_Texture:
                                    _request = MainAssetBundle.LoadAsync(AssetFullPathInAssetBundle, typeof(UnityEngine.Texture));
                                    break;
                            }

                            //Detect the request is not valid
                            if (_request == null)
                            {
                                ResourceModuleAux.RegisterAssetInAssetBundleFlag(_LoadUint.Type, _LoadUint.AssetName, false);
                                if (ManagedBundles.Count > 0 || MainAssetBundle != null)
                                {
                                    DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                                    MainAssetBundle = null;
                                }
                                if (_LoadUint.AsynEvent != null)
                                {
                                    _LoadUint.AsynEvent(null, null,
                                        _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                                }

                                _LoadUint.STATE = AsynLoadState.ISDONE;
                                _LoadUint.AsynEvent = null;
                                LoadedAssetObject = null;

                                continue;
                            }

                            //等到资源加载结束  标记初始化成功
                            yield return _request;

                            if (_LoadUint.RequestCancel == true)
                            {
                                if (ManagedBundles.Count > 0 || MainAssetBundle != null)
                                {
                                    DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                                    MainAssetBundle = null;
                                }

                                _LoadUint.STATE = AsynLoadState.CANCELED;
                                _LoadUint.AsynEvent = null;
                                LoadedAssetObject = null;                                

                                continue;
                            }

                            //取出资源
                            LoadedAssetObject = _request.asset;
                        }
                        else
                        {
                            ResourceModuleAux.RegisterAssetInAssetBundleFlag(_LoadUint.Type, _LoadUint.AssetName, false);
                        }
                    }
                    else
                    {
                        ResourceModuleAux.RegisterAssetInAssetBundleFlag(_LoadUint.Type, _LoadUint.AssetName, false);
                    }
                }
                else
                {
                    ResourceModuleAux.RegisterAssetInAssetBundleFlag(_LoadUint.Type, _LoadUint.AssetName, false);
                }

                if (LoadedAssetObject == null)
                {
                    ResourceModuleAux.RegisterAssetInAssetBundleFlag(_LoadUint.Type, _LoadUint.AssetName, false);
                }
            }

            string localPath = String.Empty;
            if (LoadedAssetObject == null)
            {
                localPath = ResourceModuleAux.GetAssetFullPathInInnerPackage(_LoadUint.Type, _LoadUint.AssetName, true, _LoadUint.AsynID);
                //处理本地资源
                if (string.IsNullOrEmpty(localPath) == false)
                {
                    AsyncOperation _request = null;
                    ResType resType = _LoadUint.Type;
                    bool isInnerBundleType = ResourceDefine.IsInnerAssetBundleType(resType);
                    switch (ResourceDefine.AssetTypes[(int)resType])
                    {
                        case AssetObjectType.TYPE_GameObject:
                            if (isInnerBundleType == true)
                            {
                                _request = AsyncLoadFromInnerBundle<UnityEngine.GameObject>(resType, localPath);
                            }
                            else
                            {
                                _request = Resources.LoadAsync<UnityEngine.GameObject>(localPath);
                            }
                            break;
                        case AssetObjectType.TYPE_AudioClip:
                            if (isInnerBundleType == true)
                            {
                                _request = AsyncLoadFromInnerBundle<UnityEngine.AudioClip>(resType, localPath);
                            }
                            else
                            {
                                _request = Resources.LoadAsync<UnityEngine.AudioClip>(localPath);
                            }
                            break;
                        case AssetObjectType.TYPE_Texture:
                            if (isInnerBundleType == true)
                            {
                                _request = AsyncLoadFromInnerBundle<UnityEngine.Texture>(resType, localPath);
                            }
                            else
                            {
                                _request = Resources.LoadAsync<UnityEngine.Texture>(localPath);
                            }
                            break;
                    }

                    //检测加载结果
                    if (_request == null)
                    {
                        if (ManagedBundles.Count > 0 || MainAssetBundle != null)
                        {
                            DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                            MainAssetBundle = null;
                        }
                        if (_LoadUint.AsynEvent != null)
                        {
                            _LoadUint.AsynEvent(null, null,
                                _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                        }

                        _LoadUint.STATE = AsynLoadState.ISDONE;
                        _LoadUint.AsynEvent = null;
                        LoadedAssetObject = null;
                        continue;
                    }

                    //等到资源加载结束  标记初始化成功
                    yield return _request;

                    if (_LoadUint.RequestCancel == true)
                    {
                        if (ManagedBundles.Count > 0 || MainAssetBundle != null)
                        {
                            DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                            MainAssetBundle = null;
                        }
                        _LoadUint.STATE = AsynLoadState.CANCELED;
                        _LoadUint.AsynEvent = null;
                        LoadedAssetObject = null;
                        continue;
                    }

                    //取出资源
                    if (_request is AssetBundleRequest)
                    {
                        LoadedAssetObject = (_request as AssetBundleRequest).asset;
                    }
                    else
                    {
                        LoadedAssetObject = (_request as ResourceRequest).asset;
                    }
                }
            }

            //主资源包里面销毁掉已经不用的AssetBundle
            if (ManagedBundles.Count > 0 || MainAssetBundle != null)
            {
                DiscardManagedAssetBundle(_LoadUint.AssetName, _LoadUint.Type, ManagedBundles, true, _LoadUint.AsynID);
                MainAssetBundle = null;
            }
            //检测加载结果
            if (LoadedAssetObject == null)
            {
                if (_LoadUint.AsynEvent != null)
                {
                    try
                    { 
                        _LoadUint.AsynEvent(null, null,
                            _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);                        
                    }
                    catch (Exception ex)
                    {
                        HayUtil.Debug.LogException(ex);
                    }
                }

                _LoadUint.STATE = AsynLoadState.ISDONE;
                _LoadUint.AsynEvent = null; 
                LoadedAssetObject = null; 
                continue;
            }

            if (_LoadUint.Type == ResType.T_NPC)
            {
                RecordCharacterAssets(LoadedAssetObject);
            }

            if (_LoadUint.InstantiateObject == false)
            {
                if (_LoadUint.AsynEvent != null)
                {
                    try
                    {
                        _LoadUint.AsynEvent(null, LoadedAssetObject,
                            _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                    }
                    catch (Exception ex)
                    {
                        HayUtil.Debug.LogException(ex);
                    }
                }

                _LoadUint.STATE = AsynLoadState.ISDONE;
                _LoadUint.AsynEvent = null; 
                LoadedAssetObject = null;
                continue;
            }

            //检查加载的资源是否是游戏物件  不是游戏物件不能被实例化  必须返回了不解析的资源
            if (!(LoadedAssetObject is GameObject))
            {
                if (_LoadUint.AsynEvent != null)
                {
                    try
                    {
                        _LoadUint.AsynEvent(null, LoadedAssetObject,
                            _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID);
                    }
                    catch (Exception ex)
                    {
                        HayUtil.Debug.LogException(ex);
                    }
                }

                _LoadUint.STATE = AsynLoadState.ISDONE;
                _LoadUint.AsynEvent = null; 
                LoadedAssetObject = null;
                continue;
            }

            GameObject InstantiateObj = null;

            //让出一帧切入其他Coroutine的时间
            yield return null;
            if (_LoadUint.RequestCancel == true)
            {
                _LoadUint.STATE = AsynLoadState.CANCELED;
                _LoadUint.AsynEvent = null;
                LoadedAssetObject = null;
                InstantiateObj = null;

                continue;
            }

            //检查加载到的资源  如果的场景可以被实例化的物件  那么实例化资源  并发布一个Completed事件
            InstantiateObj = UnityEngine.Object.Instantiate(LoadedAssetObject) as GameObject;

            //让出一帧切入其他Coroutine的时间
            yield return null;
            if (_LoadUint.RequestCancel == true)
            {
                _LoadUint.STATE = AsynLoadState.CANCELED;
                _LoadUint.AsynEvent = null;
                LoadedAssetObject = null;
                DiscardGameObject(InstantiateObj);
                InstantiateObj = null;
                continue;
            }

            //处理资源内存和场景挂接的事情
            ProcessGameObject(InstantiateObj);

            if (_LoadUint.AsynEvent != null)
            {
                try
                {
                    //发起结束事件
                    _LoadUint.AsynEvent(InstantiateObj, LoadedAssetObject,
                        _LoadUint.Type, _LoadUint.AssetName, _LoadUint.AsynID); 
                }
                catch (Exception ex)
                {
                    HayUtil.Debug.LogException(ex);
                }
            }
            else
            {
                DiscardGameObject(InstantiateObj);
            }

            _LoadUint.STATE = AsynLoadState.ISDONE;
            _LoadUint.AsynEvent = null; 
            LoadedAssetObject = null;
            InstantiateObj = null;
        }
    }

    private void StartProcessScene(string _levelName)
    {
        StartCoroutine(ProcessScene(_levelName));
    }

    //等待场景加载结束后优化场景
    private System.Collections.IEnumerator ProcessScene(string _levelName)
    {
        while (true)
        {
            yield return WaitSceneLoadingTime;
            if (isLoadingLevel == false)
            {
                OptimizeScene();
                break;
            }
        }
    }

    private System.Collections.IEnumerator ReleaseUnusedAssetProcess()
    {
        while (true)
        {
            yield return new WaitForSeconds(AutoReleaseUnusedAssetTimeLenght);
            ResourceModule.AutoUnloadAssetBundle();
			if (cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGEMODESTATE) //联机竞技场不做未用资源卸载操作
				Resources.UnloadUnusedAssets();
        }
    }

    private System.Collections.IEnumerator DiscardGameObjectProcess()
    {
        while (true)
        {
            yield return DiscardYieldTimeTicker;

            if (mDiscardGameObjectList.Count > 0)
            {
                GameObject _disard = mDiscardGameObjectList[mDiscardGameObjectList.Count - 1];
                if (_disard != null)
                {
                    UnityEngine.Object.Destroy(_disard, UnityEngine.Random.Range(0.1f, 1.0f));
                }
                mDiscardGameObjectList.RemoveAt(mDiscardGameObjectList.Count - 1);
            }
        }
    }

    //取一个请求进程
    static AsynLoadUnit GetWaitingAsynLoad()
    {
        //First
        if (mAsynLoadUnitList.Count == 0)
        {
            return null;
        }

        AsynLoadUnit waitingRequest = null;
        for (int i = 0; i < mAsynLoadUnitList.Count; i++)
        {
            if (mAsynLoadUnitList[i].IsWaiting == true)
            {
                waitingRequest = mAsynLoadUnitList[i];
                break;
            }
        }
        return waitingRequest;
    }

    //删除一个请求进程
    static void DelAsynLoadRequest(uint _asynID)
    {
        if (mAsynLoadUnitDict.ContainsKey(_asynID) == true)
        {
            AsynLoadUnit request = mAsynLoadUnitDict[_asynID];
            //其实仅仅需要将这个Request标志为需要停止进行初始化
            if (request.IsProcessing == true)
            {
                request.STATE = AsynLoadState.REQUESTCANCELED;
            }
            else
            {
                //从请求队列中移除
                mAsynLoadUnitDict.Remove(_asynID);

                //从请求队列列表中移除
                if (mAsynLoadUnitList.Contains(request) == true)
                {
                    mAsynLoadUnitList.Remove(request);
                }

                //由自己回收
                AsynLoadUnit.Discard(request);
            }
        }
    }

    //添加一个请求进程
    static void AddAsynLoadRequest(AsynLoadUnit _loadUint)
    {
        if (_loadUint == null)
        {
            return;
        }

        if (mAsynLoadUnitDict.ContainsKey(_loadUint.AsynID) == true)
        {
            return;
        }

        //添加到请求队列
        mAsynLoadUnitDict.Add(_loadUint.AsynID, _loadUint);
        mAsynLoadUnitList.Add(_loadUint);
    }
    
    //执行异步资源可否丢弃的判断
    private System.Collections.IEnumerator DiscardAsynLoadProcess()
    {
        while (true)
        {
            yield return 5;

            if (mAsynLoadUnitList.Count == 0)
            {
                continue;
            }

            if (DiscardAsynUnits.Count > 0)
            {
                DiscardAsynUnits.Clear();
            }

            for (int i = 0; i < mAsynLoadUnitList.Count; i++)
            {
                if (mAsynLoadUnitList[i].CanDiscard == true)
                {
                    DiscardAsynUnits.Add(mAsynLoadUnitList[i].AsynID);
                }
            }

            if (DiscardAsynUnits.Count > 0)
            {
                for (int i = 0; i < DiscardAsynUnits.Count; i++)
                {
                    ResourceModule.DelAsynLoadRequest(DiscardAsynUnits[i]);
                }
                DiscardAsynUnits.Clear();
            }
        }
    }
}
