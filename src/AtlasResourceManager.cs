/*
 * Loads UI atlases by an AtlasEnum key, caches them, and builds greyed copies of them on demand.
 * GetAtlas turns the key into an atlas name with _GetAtlasPath, loads that GameObject through
 * ResourceModule, stores it in the normal cache and returns its UIAtlas component. GetGrayAtlas
 * clones such an atlas with a material that uses a grey shader and keeps the clone in a second
 * cache under the same key. GetAtlasType and GetEquipItemAtlasEnum choose the key for item
 * categories and equipment slots. One lazily created instance holds both caches.
 */
using System.Collections.Generic;
using UnityEngine;
public class AtlasResourceManager
{
    private string _AtlasRoot = "Assets\\ResourcesWorkspace\\SourceRes\\UIRes\\UI\\{0}";
    private Dictionary<AtlasEnum , GameObject> _resourceDic = new Dictionary<AtlasEnum , GameObject>() ;
    private Dictionary<AtlasEnum , GameObject> _resourceGreyDic = new Dictionary<AtlasEnum , GameObject>() ;

    static AtlasResourceManager _Instance;
    public static AtlasResourceManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new AtlasResourceManager();
            }

            return _Instance;
        }
    }

    /// <summary>
    /// Every listed category and the default branch return AtlasEnum.Item, so any input gives the
    /// same atlas.
    /// </summary>
    public AtlasEnum GetAtlasType( BaseCommonItemEnum type )
    {
        switch( type )
        {
            case BaseCommonItemEnum.Common:
            case BaseCommonItemEnum.Item:
            case BaseCommonItemEnum.Mail:
            return AtlasEnum.Item ;
            default:
            return AtlasEnum.Item ;
        }
        
    }

    /// <summary>
    /// 资源文件名结尾
    /// </summary>
    private static string _PrefabFileNameExit = ".prefab";

    /// <summary>
    /// Loads under ResType.T_UIWnd; the name passed in is the bare atlas name produced by
    /// _GetAtlasPath.
    /// </summary>
    private GameObject _LoadAtlas(string fileNameStr)
    {
        return ResourceModule.LoadGameObject(fileNameStr, ResType.T_UIWnd);
    }

    /// <summary>
    /// Maps an AtlasEnum to the atlas asset name, e.g. EquipItemAtlas300 gives "UIEquipAtlas300";
    /// any value without a case falls back to "UIItemAtlas", the same name Item uses.
    /// </summary>
    private string _GetAtlasPath( AtlasEnum type )
    {
        string resultStr = "UIItemAtlas" ;
        switch( type )
        {
            case AtlasEnum.Item:
            resultStr = "UIItemAtlas" ;
            break;
            case AtlasEnum.NormalAtlas:
            resultStr = "NPCAtlas" ;
            break;
            case AtlasEnum.BattleFont:
            resultStr = "UIBattleFontAtlas" ;
            break;
            case AtlasEnum.NPCFang:
            resultStr = "NPCFangAtlas" ;
            break;
            case AtlasEnum.RankBox:
            resultStr = "UIRoleHeadAtlas" ;
            break;
            case AtlasEnum.UIActivityAtlas:
            resultStr = "UIActivityAtlas" ;
            break;
            case AtlasEnum.Tasks://任务图集
            resultStr = "UITasks";
            break;
            case AtlasEnum.Ralation://关系图集
            resultStr = "UIRalation";
            break;
            case AtlasEnum.EquipItem://装备
            resultStr = "UIEquipItemIconAtlas";
            break;
            case AtlasEnum.MentalBookItem:
            resultStr = "UIMentalBookItemIconAtlas";
            break;
            case AtlasEnum.EquipItemAtlas100:
            resultStr = "UIEquipAtlas100";
            break;
            case AtlasEnum.EquipItemAtlas200:
            resultStr = "UIEquipAtlas200";
            break;
            case AtlasEnum.EquipItemAtlas300:
            resultStr = "UIEquipAtlas300";
            break;
            case AtlasEnum.EquipItemAtlas400:
            resultStr = "UIEquipAtlas400";
            break;
            case AtlasEnum.EquipItemAtlas500:
            resultStr = "UIEquipAtlas500";
            break;
            case AtlasEnum.EquipItemAtlas600:
            resultStr = "UIEquipAtlas600";
            break;
            case AtlasEnum.EquipItemAtlas700:
            resultStr = "UIEquipAtlas700";
            break;
            case AtlasEnum.EquipItemAtlas800:
            resultStr = "UIEquipAtlas800";
            break;
            case AtlasEnum.MainAtlas://主界面图集
            resultStr = "UIMainAtlas";
            break;
            default:
            return resultStr ;
        }

        return resultStr ;
    }

    /// <summary>
    /// Each equipment slot has its own atlas numbered in hundreds, e.g. EQUIP_TYPE_RING gives
    /// EquipItemAtlas600, which _GetAtlasPath turns into "UIEquipAtlas600"; a slot with no case
    /// keeps the initial EquipItemAtlas100, the helmet atlas.
    /// </summary>
    public AtlasEnum GetEquipItemAtlasEnum( EquipType equipType )
    {
        AtlasEnum result = AtlasEnum.EquipItemAtlas100 ;

        switch( equipType )
        {
            case EquipType.EQUIP_TYPE_HELMET:
            result = AtlasEnum.EquipItemAtlas100 ;
            break;
            case EquipType.EQUIP_TYPE_CUFF:
            result = AtlasEnum.EquipItemAtlas200 ;
            break;
            case EquipType.EQUIP_TYPE_CLOTH:
            result =  AtlasEnum.EquipItemAtlas300 ;
            break;
            case EquipType.EQUIP_TYPE_BELT:
            result = AtlasEnum.EquipItemAtlas400 ;
            break;
            case EquipType.EQUIP_TYPE_BOOT:
            result = AtlasEnum.EquipItemAtlas500 ;
            break;
            case EquipType.EQUIP_TYPE_RING:
            result =  AtlasEnum.EquipItemAtlas600 ;
            break;
            case EquipType.EQUIP_TYPE_WEAPON:
            result = AtlasEnum.EquipItemAtlas700 ;
            break;
            case EquipType.EQUIP_TYPE_NECKLACE:
            result = AtlasEnum.EquipItemAtlas800 ;
            break;
         }

        return result ;
    }

    public UIAtlas GetAtlas(AtlasEnum type)
    {
        // A cached GameObject that has since been destroyed compares equal to null under Unity's
        // overloaded ==, so that case falls through and the atlas is loaded again.
        if (_resourceDic.ContainsKey(type) && _resourceDic[type] != null)
        {
            return _resourceDic[type].GetComponent<UIAtlas>();
        }

        string path = this._GetAtlasPath(type);
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        GameObject go = _LoadAtlas(path);
        // This assignment both adds a new key and replaces an entry whose object was destroyed.
        _resourceDic[type] = go;
        return _resourceDic[type].GetComponent<UIAtlas>();
    }

    /// <summary>
    /// Goes through GetAtlas first, so asking for a grey atlas also loads and caches the normal
    /// one.
    /// </summary>
    public UIAtlas GetGrayAtlas(AtlasEnum type)
    {
        UIAtlas uiatlas = GetAtlas(type);
        return GetGrayAtlas(uiatlas, type);
    }

    /// <summary>
    /// The grey cache is keyed by type alone, so once a grey copy exists for a type the atlas
    /// argument is ignored and the cached copy is returned.
    /// </summary>
    public UIAtlas GetGrayAtlas(UIAtlas atlas, AtlasEnum type)
    {
        if (_resourceGreyDic.ContainsKey(type) && _resourceGreyDic[type] != null)
        {
            return _resourceGreyDic[type].GetComponent<UIAtlas>() ;
        }

        var shader = Shader.Find("Unlit/Transparent Greyed");
        Material mat = new Material(shader);
        // Copying from the source sprite material carries over its texture and other properties,
        // so the same sprites are drawn with the grey shader.
        mat.CopyPropertiesFromMaterial(atlas.spriteMaterial);
        // Instantiating the component clones its whole GameObject and returns the copy's UIAtlas;
        // only the clone receives the new material below.
        UIAtlas greyAtlas = GameObject.Instantiate(atlas) as UIAtlas;
        greyAtlas.spriteMaterial = mat;
        _resourceGreyDic[type] = greyAtlas.gameObject;
        // The clone is cached and then deactivated; callers receive its UIAtlas component.
        greyAtlas.gameObject.SetActive(false);
        return greyAtlas;
    }
}
