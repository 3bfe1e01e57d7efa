/*
 * Singleton that loads configuration data and owns the scene object the config prefabs hang under.
 * Init binds the resource validity, buff, skill and character dependency data in that order. It
 * then initializes the NPC task dictionary and raises the skill-config-ready flag.
 */
using UnityEngine;

public class ConfigDataModuleManager : iMemoryEventInterface
{
    public ConfigDataModuleManager() { }
    private static ConfigDataModuleManager _mInstance = null;
    public void Init()
    {
        LocalValidResourceDescSerialization.BindData();
        BuffResDependDescSerialization.BindData();
        SkillResDependDescSerialization.BindData();
        CharacterResDependDescSerialization.BindData();
        NPCTaskDicManager.Instance().Init();
        DataInitFlag.SkillConfigDataIsInitalization = true;
    }

    private static GameObject _configDataModuleRoot = null;
    public static ConfigDataModuleManager Instance
    {
        get
        {
            // The instance is created and registered for memory events on first access. Init is
            // not run here and must be called separately.
            if (_mInstance == null)
            {
                _mInstance = new ConfigDataModuleManager();
                _mInstance.RegisterListenMemoryEvent();
            }
            return _mInstance;
        }
    }
    public static GameObject Root
    {
        get
        {
            // Built lazily under the dispatcher's MainRoot, so the first BindData that succeeds
            // creates it.
            if (_configDataModuleRoot == null)
            {
                _configDataModuleRoot = new GameObject();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(_configDataModuleRoot, "ConfigData");
                _configDataModuleRoot.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
            }
            return _configDataModuleRoot;
        }
    }
}
