/*
 * Two MonoBehaviour components, each holding a serialized array of resource dependency
 * descriptions inside a config prefab. Each static BindData loads its prefab through
 * ResourceModule and takes the component from it. It then parks the object inactive under
 * ConfigDataModuleManager.Root and copies the array into the matching static holder, where other
 * code reads it. The static mDataObject makes repeat calls return at once.
 */
using UnityEngine;

public class BuffResDependDescSerialization : ConfigDataInterface
{
    public static readonly string ConfigDataPrefab = "BuffResDependDescData";
    [HideInInspector]
    static BuffResDependDescSerialization mDataObject;

    [SerializeField]
    public int EntityCount;
    [SerializeField]
    public BuffResDepDesc[] ResDependDesc;
    [SerializeField]
    public string Note = string.Empty;

    /// <summary>
    /// If the prefab is missing, mDataObject stays null, so a later call retries. A prefab without
    /// this component is destroyed immediately and also leaves mDataObject null.
    /// </summary>
    public static void BindData()
    {
        if (mDataObject != null)
            return;

        GameObject _object = ResourceModule.LoadGameObject(ConfigDataPrefab, ResType.T_ConfigData);
        if (_object == null)
        {
            return;
        }

        mDataObject = _object.GetComponent<BuffResDependDescSerialization>();
        if (mDataObject == null)
        {
            MonoBehaviour.DestroyImmediate(_object);
            return;
        }

        UnityLayerAndTags.ProcessLogicGameObjectSetting(_object, "BuffResDependDescSerialization");
        _object.transform.parent = ConfigDataModuleManager.Root.transform;
        // Kept inactive, so the object serves only as a data carrier.
        _object.SetActive(false);

        // The array is published only after every earlier check has passed.
        BuffResDependDesc.ResDependDesc = mDataObject.ResDependDesc;
    }
}

public class CharacterResDependDescSerialization : ConfigDataInterface
{
    public static readonly string ConfigDataPrefab = "CharacterResDependDescData";
    [HideInInspector]
    static CharacterResDependDescSerialization mDataObject;

    [SerializeField]
    public int EntityCount;
    [SerializeField]
    public CharacterResDepDesc[] ResDependDesc;
    [SerializeField]
    public string Note = string.Empty;

    /// <summary>
    /// Same sequence as the buff version, applied to character dependency data.
    /// </summary>
    public static void BindData()
    {
        if (mDataObject != null)
            return;

        GameObject _object = ResourceModule.LoadGameObject(ConfigDataPrefab, ResType.T_ConfigData);
        if (_object == null)
        {
            return;
        }

        mDataObject = _object.GetComponent<CharacterResDependDescSerialization>();
        if (mDataObject == null)
        {
            MonoBehaviour.DestroyImmediate(_object);
            return;
        }

        UnityLayerAndTags.ProcessLogicGameObjectSetting(_object, "CharacterResDependDescSerialization");
        _object.transform.parent = ConfigDataModuleManager.Root.transform;
        _object.SetActive(false);

        CharacterResDependDesc.ResDependDesc = mDataObject.ResDependDesc;
    }
}
