/*
 * Works out where a resource lives for the loader. It finds the name to load inside a bundle, the
 * local bundle file that holds it, its path inside the shipped package, and whether it is packed
 * in a bundle at all. Each lookup goes through a two-level cache keyed by resource type, then
 * asset name, and a Build method computes the value on the first miss. Bundle file paths come from
 * a table filled by scanning the persistent data folder, so SearchLocalAssetBundleFile has to run
 * before GetMainAssetBundleFullPath can return anything but an empty string. All state is static
 * and shared by every caller.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// Every member is static, so the caches and the scanned file table live for the whole process and
/// are shared by all callers.
/// </summary>
public class ResourceModuleAux
{
    //不在FileList.xml包内的资源，都为这个渆
    public const string NotAssetBundleResources = "*NOT Package In AssetBundle*";

    //全路径查询词典
    //主的AssetBundle的资源张量阅覊示例：[Assets/XXX/XXX.assetbundle]：    //资源类垏-N]
    //[资源菜备]：    [资源全路径存入AB]
    //[AssetBundle]                        [单个AB][全部存入AB]
    //[AnimationClip]    [单个AB]            [Assets/XXX/XXX.assetbundle] 系   [NOT Package In AssetBundle]
    private static Dictionary<ResType, Dictionary<string, string>> AssetFullPathInMainAssetBundle = new Dictionary<ResType, Dictionary<string, string>>();

    //[资源类垏-N]
    //[资源生亣]：    [主AssetBundle全路径]
    //[AssetBundle]                        [Assets/XXX/XXX.assetbundle, 茉]
    //[AnimationClip]    [全部存入AB]        [NOT Package In AssetBundle]
    //红色字体用职在指定的Bundle内查词一般情沵下可以不读
    private static Dictionary<ResType, Dictionary<string, string>> MainAssetBundleFullPathDict = new Dictionary<ResType, Dictionary<string, string>>();

    //依赖资源包的垏表	[Assets/XXX/XXX2.assetbundle]	[Assets/XXX/XXX3.assetbundle]
    //依赖资源包不属于有效的资源茉
    //红色字体用职在指定的Bundle内查词一般情沵下可以不读
    private static Dictionary<ResType, Dictionary<string, List<string>>> DependenciesAssetBundleFullPathDict = new Dictionary<ResType, Dictionary<string, List<string>>>();

    //AB包内资源词垏
    //[资源类垏-N]
    //[资源生亣]：    [AB包内资源全路径]
    //[AssetBundle]                        [AssetBundle]
    //[AnimationClip]                      [AnimationClip, 芿
    //红色字体用职在指定的Bundle内查词一般情沵下可以不读
    private static Dictionary<ResType, Dictionary<string, string>> AssetFullPathInInnerPackageDict = new Dictionary<ResType, Dictionary<string, string>>();


    //资源否包含在AssetBundle自查词垏
    //[资源类垏]：[资源生亣]：[是否包含在AB]
    public static Dictionary<ResType, Dictionary<string, bool>> AssetIsPackageAssetBundle = new Dictionary<ResType, Dictionary<string, bool>>();

    //本地生产的AssetBundle文件存储全路秿
    //[AssetBundle文件弆，包弆	[本地生产的AssetBundle文件全路秿
    //ABSearchReady需要事先置体??
    private static Dictionary<string, string> LocalAssetBundleFileFullPathDict = new Dictionary<string, string>();

    /// <summary>
    /// 寸_ShowModel模型电lWnd醅对应表
    /// </summary>
    private static Dictionary<string, string> mShowModelMainNameMappingDict = new Dictionary<string, string>();


    /// <summary>
    /// 本地AssetBundle资源包路徿
    /// </summary>
    public static string LocalAssetBundleFullPath
    {
        get
        {
            // The trailing slash lets callers append a file name directly, as
            // ShaderLibAssetBundleFullPath does.
            string _root = Application.persistentDataPath + "/";
            return _root;
        }
    }

    /// <summary>
    /// AssetBundle的AssetBundle, 始终指向Common.assetbundle
    /// </summary>
    public static string ShaderLibAssetBundleFullPath
    {
        get
        {
            // Built from the folder, the ShaderLib keyword and the extension without consulting
            // the scanned table, so the path is returned whether or not the file exists.
            return LocalAssetBundleFullPath + ResourceDefine.AssetBundleFileNameCommonKeyWord[(int)ResType.T_ShaderLib] + ResourceDefine.AssetBundleFileExt;
        }
    }

    #region AssetFullPathInAssetBundle
    /// <summary>
    /// 垏个AssetBundle封包甞~指定AB包存入资源的全路秿垏个AssetBundle封包甞~全部存入AB包体y全部置空
    /// 2013-07-15
    /// </summary>
    /// <param name="_assetMainName"></param>
    /// <returns></returns>
    public static string GetAssetFullPathInAssetBundle(ResType assetResType, string assetMainName, bool isAsyn = false, UInt32 asynID = 0)
    {
        // Empty names and the unknown type return empty without touching the cache.
        if (string.IsNullOrEmpty(assetMainName))
        {
            return string.Empty;
        }

        if (assetResType == ResType.T_UnkownType)
        {
            return string.Empty;
        }

        // The first call for a type creates its inner dictionary with this entry, and later misses
        // add to it. A stored value is returned as is, so a later change to
        // ResourceDefine.PackageMode is not seen for names already cached.
        if (AssetFullPathInMainAssetBundle.ContainsKey(assetResType))
        {
            Dictionary<string, string> _tmp = AssetFullPathInMainAssetBundle[assetResType];

            if (_tmp.ContainsKey(assetMainName))
            {
                return _tmp[assetMainName];
            }

            string _assetFullName = BuildAssetFullPathInAssetBundle(assetResType, assetMainName, isAsyn, asynID);

            _tmp.Add(assetMainName, _assetFullName);
            return _assetFullName;
        }

        string _lstassetFullName = BuildAssetFullPathInAssetBundle(assetResType, assetMainName, isAsyn, asynID);

        Dictionary<string, string> _lsttmp = new Dictionary<string, string>();
        _lsttmp.Add(assetMainName, _lstassetFullName);
        AssetFullPathInMainAssetBundle.Add(assetResType, _lsttmp);

        return _lstassetFullName;
    }

    /// <summary>
    /// 寸AB包存入形式垏建资源的全路秿
    /// </summary>
    /// <param name="assetResType"></param>
    /// <param name="assetMainName"></param>
    /// <param name="isAsyn"></param>
    /// <param name="asynID"></param>
    /// <returns></returns>
    public static string BuildAssetFullPathInAssetBundle(ResType assetResType, string assetMainName, bool isAsyn, UInt32 asynID)
    {
        string _fullPath = string.Empty;

        // The type's package mode decides the name to load. A STANDALONE bundle is reached as
        // MainAsset, while an ALLINONEPACKAGE bundle holds many assets, so the asset's own name
        // selects one. Example: asset Hero gives MainAsset in STANDALONE and Hero in
        // ALLINONEPACKAGE; any other mode gives empty.
        switch (ResourceDefine.PackageMode[(int)assetResType])
        {
            case AssetBundlePackageMode.STANDALONE:
                {
                    _fullPath = "MainAsset";
                    break;
                }
            case AssetBundlePackageMode.ALLINONEPACKAGE:
                {
                    _fullPath = assetMainName;
                    break;
                }
            default:
                _fullPath = string.Empty;
                break;
        }

        return _fullPath;
    }

    #endregion

    #region MainAssetBundleFullPath
    /// <summary>
    /// 垏个AssetBundle封包甞主AssetBundle全路秿垏个AssetBundle封包甞~全部存入AB包体y全部置空
    /// 2013-07-15
    /// </summary>
    /// <param name="_assetMainName"></param>
    /// <returns></returns>
    public static string GetMainAssetBundleFullPath(ResType assetResType, string assetMainName, bool isAsyn, UInt32 asynID = 0)
    {
        // Same guards as GetAssetFullPathInAssetBundle: empty name or unknown type return empty
        // and leave the cache untouched.
        if (string.IsNullOrEmpty(assetMainName))
        {
            return string.Empty;
        }

        if (assetResType == ResType.T_UnkownType)
        {
            return string.Empty;
        }


        // Same cache pattern as GetAssetFullPathInAssetBundle, so an empty path stored before the
        // local scan keeps being returned even after the bundle file is found.
        if (MainAssetBundleFullPathDict.ContainsKey(assetResType))
        {
            Dictionary<string, string> _tmp = MainAssetBundleFullPathDict[assetResType];

            if (_tmp.ContainsKey(assetMainName))
            {
                return _tmp[assetMainName];
            }

            string _assetFullName = BuildMainAssetBundleFullPath(assetResType, assetMainName, isAsyn, asynID);

            _tmp.Add(assetMainName, _assetFullName);
            return _assetFullName;
        }

        string _lstassetFullName = BuildMainAssetBundleFullPath(assetResType, assetMainName, isAsyn, asynID);

        Dictionary<string, string> _lsttmp = new Dictionary<string, string>();
        _lsttmp.Add(assetMainName, _lstassetFullName);
        MainAssetBundleFullPathDict.Add(assetResType, _lsttmp);

        return _lstassetFullName;
    }

    /// <summary>
    /// 寸AB包存入形式垏建资源的全路秿垏个AssetBundle封包甞主AssetBundle全路秿垏个AssetBundle封包甞~全部存入AB包体y全部置空
    /// </summary>
    /// <param name="assetResType"></param>
    /// <param name="assetMainName"></param>
    /// <param name="isAsyn"></param>
    /// <param name="asynID"></param>
    /// <returns></returns>
    public static string BuildMainAssetBundleFullPath(ResType assetResType, string assetMainName, bool isAsyn, UInt32 asynID)
    {
        string _fullPath = string.Empty;

        //垏建类弆
        string _bundleName = BuildMainAssetBundleFullName(assetResType, assetMainName, isAsyn, asynID);

        _fullPath = GetLocalAssetBundleFullPath(_bundleName);

        return _fullPath;
    }

    /// <summary>
    /// 寸AB包存入形式垏建资源包体
    /// </summary>
    /// <param name="assetResType"></param>
    /// <param name="isAsyn"></param>
    /// <param name="asynID"></param>
    /// <returns></returns>
    public static string BuildMainAssetBundleFullName(ResType assetResType, string assetMainName, bool isAsyn, UInt32 asynID)
    {
        string _fullPath = string.Empty;

        // STANDALONE bundles are named by the type's keyword followed by the asset name.
        // ALLINONEPACKAGE bundles are named by the keyword alone, since one file holds every asset
        // of that type. Example with keyword K and asset Hero: STANDALONE gives KHero and
        // ALLINONEPACKAGE gives K, matching scanned file names without extension.
        switch (ResourceDefine.PackageMode[(int)assetResType])
        {
            case AssetBundlePackageMode.STANDALONE:
                {
                    _fullPath = ResourceDefine.AssetBundleFileNameCommonKeyWord[(int)assetResType] + assetMainName;
                    break;
                }
            case AssetBundlePackageMode.ALLINONEPACKAGE:
                {
                    _fullPath = ResourceDefine.AssetBundleFileNameCommonKeyWord[(int)assetResType];
                    break;
                }
            default:
                _fullPath = string.Empty;
                break;
        }

        return _fullPath;
    }

    #endregion

    #region DependenciesAssetBundleFullPath
    /// <summary>
    /// 垏个AssetBundle封包甞依赖AssetBundle全路秿垏个AssetBundle封包甞~全部存入AB包体y全部置空
    /// 2013-07-15
    /// </summary>
    /// <param name="_assetMainName"></param>
    /// <returns></returns>
    public static List<string> GetDependenciesAssetBundleFullPath(ResType assetResType, string assetMainName, bool isAsyn, UInt32 asynID = 0)
    {
        // Empty name or unknown type return null rather than an empty list, so callers must check
        // for null.
        if (string.IsNullOrEmpty(assetMainName))
        {
            return null;
        }

        if (assetResType == ResType.T_UnkownType)
        {
            return null;
        }

        // The list object stored here is the same one handed back, so a caller that changes it
        // changes the cached entry.
        if (DependenciesAssetBundleFullPathDict.ContainsKey(assetResType))
        {
            Dictionary<string, List<string>> _tmp = DependenciesAssetBundleFullPathDict[assetResType];

            if (_tmp.ContainsKey(assetMainName))
            {
                return _tmp[assetMainName];
            }

            List<string> _assetFullName = BuildDependenciesAssetBundleFullPath(assetResType, assetMainName, isAsyn, asynID);

            _tmp.Add(assetMainName, _assetFullName);
            return _assetFullName;
        }

        List<string> _lstassetFullName = BuildDependenciesAssetBundleFullPath(assetResType, assetMainName, isAsyn, asynID);

        Dictionary<string, List<string>> _lsttmp = new Dictionary<string, List<string>>();
        _lsttmp.Add(assetMainName, _lstassetFullName);
        DependenciesAssetBundleFullPathDict.Add(assetResType, _lsttmp);

        return _lstassetFullName;
    }

    private static List<string> BuildDependenciesAssetBundleFullPath(ResType assetResType, string assetMainName, bool isAsyn, UInt32 asynID)
    {
        return null;
    }

    #endregion

    #region AssetFullPathInAssetBundle
    /// <summary>
    /// 垏个AssetBundle封包甞~指定AB包存入资源的全路秿垏个AssetBundle封包甞~全部存入AB包体y全部置空
    /// 2013-07-15
    /// </summary>
    /// <param name="_assetMainName"></param>
    /// <returns></returns>
    public static string GetAssetFullPathInInnerPackage(ResType assetResType, string assetMainName, bool isAsyn = false, UInt32 asynID = 0)
    {
        // Same guards and cache pattern as the other lookups; empty name or unknown type give
        // empty.
        if (string.IsNullOrEmpty(assetMainName))
        {
            return string.Empty;
        }

        if (assetResType == ResType.T_UnkownType)
        {
            return string.Empty;
        }

        if (AssetFullPathInInnerPackageDict.ContainsKey(assetResType))
        {
            Dictionary<string, string> _tmp = AssetFullPathInInnerPackageDict[assetResType];

            if (_tmp.ContainsKey(assetMainName))
            {
                return _tmp[assetMainName];
            }

            string _assetFullName = BuildAssetFullPathInInnerPackage(assetResType, assetMainName, isAsyn, asynID);

            _tmp.Add(assetMainName, _assetFullName);
            return _assetFullName;
        }

        string _lstassetFullName = BuildAssetFullPathInInnerPackage(assetResType, assetMainName, isAsyn, asynID);

        Dictionary<string, string> _lsttmp = new Dictionary<string, string>();
        _lsttmp.Add(assetMainName, _lstassetFullName);
        AssetFullPathInInnerPackageDict.Add(assetResType, _lsttmp);

        return _lstassetFullName;
    }

    /// <summary>
    /// 寸AB包存入形式垏建资源的全路秿
    /// </summary>
    /// <param name="assetResType"></param>
    /// <param name="assetMainName"></param>
    /// <param name="isAsyn"></param>
    /// <param name="asynID"></param>
    /// <returns></returns>
    private static string BuildAssetFullPathInInnerPackage(ResType assetResType, string assetMainName, bool isAsyn, UInt32 asynID)
    {
        string _fullPath = string.Empty;

        // The type's package prefix is joined to the name regardless of package mode; for example,
        // prefix P and name Hero give PHero.
        _fullPath = ResourceDefine.InnerResourcePathInPackage[(int)assetResType] + assetMainName;

        return _fullPath;
    }

    #endregion

    /// <summary>
    /// 垏个AssetBundle封包甞判断一个资源包装AssetBundle中垏个AssetBundle封包甞~全部存入AB包体y全部置空
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_assetName"></param>
    /// <returns></returns>
    public static bool IsPackageInAssetBundle(ResType _type, string _assetName)
    {
        // EXCLUDED types are never in a bundle, whatever was registered for them; for other types
        // an unregistered asset is assumed packed.
        if (ResourceDefine.PackageMode[(int)_type] == AssetBundlePackageMode.EXCLUDED)
        {
            return false;
        }


        if (AssetIsPackageAssetBundle.ContainsKey(_type))
        {
            Dictionary<string, bool> _tmp = AssetIsPackageAssetBundle[_type];

            if (_tmp.ContainsKey(_assetName))
            {
                return _tmp[_assetName];
            }

            return true;
        }


        return true;
    }

    /// <summary>
    /// 判断一个资源包装AssetBundle中垏个AssetBundle封包甞
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_assetName"></param>
    /// <param name="_isInAssetBundleFlag"></param>
    public static void RegisterAssetInAssetBundleFlag(ResType assetResType, string assetMainName, bool _isInAssetBundleFlag)
    {
        // A later call for the same type and name overwrites the earlier flag instead of throwing
        // on a duplicate key.
        if (AssetIsPackageAssetBundle.ContainsKey(assetResType))
        {
            Dictionary<string, bool> _tmp = AssetIsPackageAssetBundle[assetResType];

            if (_tmp.ContainsKey(assetMainName))
            {
                _tmp[assetMainName] = _isInAssetBundleFlag;
            }
            else
            {
                _tmp.Add(assetMainName, _isInAssetBundleFlag);
            }

        }
        else
        {
            Dictionary<string, bool> _lsttmp = new Dictionary<string, bool>();
            _lsttmp.Add(assetMainName, _isInAssetBundleFlag);
            AssetIsPackageAssetBundle.Add(assetResType, _lsttmp);
        }
    }

    #region 寸优化芿

    /// <summary>
    /// AssetBundle垏个AssetBundle封包甞本地芿
    /// </summary>
    /// <param name="_assetBundleName"></param>
    /// <returns></returns>
    public static bool HasLocalAssetBundle(string _assetBundleName)
    {
        if (string.IsNullOrEmpty(_assetBundleName))
        {
            return false;
        }

        // An empty table, as before any scan, answers false for every name.
        if (LocalAssetBundleFileFullPathDict.Count == 0)
        {
            return false;
        }

        // Keys are exact, case-sensitive file names without extension.
        return LocalAssetBundleFileFullPathDict.ContainsKey(_assetBundleName);
    }

    /// <summary>
    /// 获取AssetBundle垏个AssetBundle封包甞本地包体全路秿
    /// </summary>
    /// <param name="_assetBundleName"></param>
    /// <returns></returns>
    public static string GetLocalAssetBundleFullPath(string _assetBundleName)
    {
        // A name the scan did not find gives empty rather than a key lookup failure.
        if (HasLocalAssetBundle(_assetBundleName))
        {
            return LocalAssetBundleFileFullPathDict[_assetBundleName];
        }

        return string.Empty;
    }

    /// <summary>
    /// 删除本地《所“AssetBundle身份的鄦体
    /// </summary>
    public static void DelAllLocalAssetBundleFile()
    {
        // Rescanning first makes the deletion cover what is on disk now rather than an older
        // table.
        ResourceModuleAux.SearchLocalAssetBundleFile();

        if (LocalAssetBundleFileFullPathDict.Count == 0)
        {
            return;
        }

        foreach (KeyValuePair<string, string> item in LocalAssetBundleFileFullPathDict)
        {
            // Files that have gone since the scan are skipped.
            if (File.Exists(item.Value))
            {
                File.Delete(item.Value);
            }
        }

        // Only this table is emptied; the per-type path caches keep the paths they stored.
        LocalAssetBundleFileFullPathDict.Clear();
    }

    /// <summary>
    /// 醑袅錴囸袁用呵集所有在本地缓存的还記身份的资源包“AssetBundle垏个AssetBundle封包甞本地包体搜索扦集
    /// </summary>
    public static void SearchLocalAssetBundleFile()
    {
        // Clearing first means a file removed from disk drops out of the table on rescan.
        if (LocalAssetBundleFileFullPathDict.Count > 0)
        {
            LocalAssetBundleFileFullPathDict.Clear();
        }

        if (string.IsNullOrEmpty(LocalAssetBundleFullPath))
        {
            return;
        }

        // The scan starts at the persistent data root and recurses into every subfolder.
        ListAssetBundleFiles(new DirectoryInfo(LocalAssetBundleFullPath));
    }

    private static void ListAssetBundleFiles(FileSystemInfo info)
    {
        // A missing path, or a file passed in instead of a folder, ends the scan for that branch
        // quietly.
        if (!info.Exists)
        {
            return;
        }
        DirectoryInfo dir = info as DirectoryInfo;
        //不是目录 
        if (dir == null)
        {
            return;
        }
        FileSystemInfo[] file = dir.GetFileSystemInfos();
        for (int i = 0; i < file.Length; i++)
        {
            FileInfo fi;
            if ((fi = file[i] as FileInfo) != null)
            {
                // FileInfo.Extension includes the leading dot and the comparison is
                // case-sensitive, so only files whose extension equals
                // ResourceDefine.AssetBundleFileExt exactly are taken.
                if (fi.Extension == ResourceDefine.AssetBundleFileExt)
                {
                    // The key is the file name minus its extension, so a file Hero with the bundle
                    // extension gives Hero, the form BuildMainAssetBundleFullName produces; the
                    // full path gets forward slashes.
                    string _tmpBundleNamr = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length).Replace("\\", "/");
                    string _tmpFullPath = fi.FullName.Replace("\\", "/");

                    // When two folders hold the same bundle name, the first one listed is kept and
                    // later ones are ignored.
                    if (!LocalAssetBundleFileFullPathDict.ContainsKey(_tmpBundleNamr))
                    {
                        LocalAssetBundleFileFullPathDict.Add(_tmpBundleNamr, _tmpFullPath);
                    }

                }
            }
            else
            {
                DirectoryInfo di;
                if ((di = file[i] as DirectoryInfo) != null)
                {
                    ListAssetBundleFiles(file[i]); //對於子目錄, 進行遞歸調用 
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Wnd菃模权鄀闫對应_ShowModel垏个AssetBundle封包甞模权鄀昿
    /// </summary>
    /// <param name="_mainName"></param>
    /// <returns></returns>
    public static string QueryShowModelMainName(string _mainName)
    {
        if (string.IsNullOrEmpty(_mainName))
        {
            return string.Empty;
        }

        // Example: Hero maps to Hero_ShowModel, and the stored string is returned on later calls.
        if (mShowModelMainNameMappingDict.ContainsKey(_mainName))
        {
            return mShowModelMainNameMappingDict[_mainName];
        }

        string _name = _mainName + "_ShowModel";

        mShowModelMainNameMappingDict.Add(_mainName, _name);

        return _name;
    }
}
