/*
 * Singleton that switches Unity scenes through ResourceModule.LoadLevel. A scene can be entered by
 * name, by a numeric id resolved through the space config table, or through the fixed preloading
 * scene name. All three paths end in the same load call. The instance registers for memory events
 * when first created.
 */
using UnityEngine;

//-----------------------------------------------------------------
//	cSceneManager
//-----------------------------------------------------------------
public class cSceneManager : iMemoryEventInterface
{
    // ********** static & const define begin	 ********** //
    public static readonly string mPreLoadingSceneName = "Scene_0000_PreLoadingScene";
    // ********** static & const define end    ********** //

    // ********** init setting functions define begin ********** //
    private static cSceneManager _mInstance = null;
    public static cSceneManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new cSceneManager();
                _mInstance.RegisterListenMemoryEvent();
            }
            return _mInstance;
        }
    }
    // ********** init setting functions define end   ********** //

    public void EnterPreLoadingScene()
    {
        EnterScene(mPreLoadingSceneName);
    }

    public void EnterScene(int sceneID)
    {
        // Looks up the config row for the id and loads the scene named by its ResourceName field.
        SpaceConfigStruct tempSpaceConfig = ViSealedDB<SpaceConfigStruct>.Data(sceneID);

        EnterScene(tempSpaceConfig.ResourceName);
    }

    public void EnterScene(string _SceneName)
    {
        ResourceModule.LoadLevel(_SceneName);
    }
}
