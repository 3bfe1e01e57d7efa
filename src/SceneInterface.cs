using System.Collections;
using UnityEngine;

/// <summary>
/// 独立场景的基类：场景有一个以场景名命名的根对象，子类在初始化协程中准备数据，加载完成后收到通知
/// </summary>
public class SceneInterface
{
    /// <summary>
    /// 场景名（也是场景根对象名）
    /// </summary>
    protected string mSceneName;
    private Camera mCamera;
    private GameObject mMainPanel;
    /// <summary>
    /// 关闭场景的默认过程时长（秒）
    /// </summary>
    protected float m_fTimeForDefaultCloseProcess = 0f;

    private GameObject mSceneRoot;

    /// <summary>
    /// 场景相机
    /// </summary>
    protected Camera mSceneCamera
    {
        get { return SceneRoot != null ? mCamera : null; }
    }

    /// <summary>
    /// 场景主界面面板
    /// </summary>
    protected GameObject mainPanel
    {
        get { return SceneRoot != null ? mMainPanel : null; }
    }

    /// <summary>
    /// The transform of the scene's root object.
    /// </summary>
    protected Transform transform
    {
        get { return SceneRoot.transform; }
    }

    public SceneInterface(string _sceneName)
    {
        mSceneName = _sceneName;
    }

    /// <summary>
    /// The scene's root object, found by name or made when missing; its camera and main panel
    /// are taken from it.
    /// </summary>
    protected GameObject SceneRoot
    {
        get
        {
            if (mSceneRoot == null)
            {
                mSceneRoot = GameObject.Find(mSceneName);
                if (mSceneRoot == null)
                {
                    mSceneRoot = new GameObject(mSceneName);
                }
                mCamera = mSceneRoot.GetComponentInChildren<Camera>();
                UIPanel _panel = mSceneRoot.GetComponentInChildren<UIPanel>();
                mMainPanel = _panel != null ? _panel.gameObject : null;
            }
            return mSceneRoot;
        }
    }

    public virtual IEnumerator OnInitScene(object _param)
    {
        yield break;
    }

    public virtual void OnSceneLoaded()
    {
    }

    /// <summary>
    /// The component of the child called _name under _path in the scene root, or null.
    /// </summary>
    protected T findChildComponent<T>(string _name, string _path) where T : Component
    {
        string _fullPath = string.IsNullOrEmpty(_path) ? _name : _path + "/" + _name;
        Transform _child = SceneRoot.transform.Find(_fullPath);
        return _child != null ? _child.GetComponent<T>() : null;
    }

    /// <summary>
    /// Draws the panel above every other panel.
    /// </summary>
    protected void floatToTop(GameObject _panelObject)
    {
        if (_panelObject == null)
        {
            return;
        }
        UIPanel _panel = _panelObject.GetComponent<UIPanel>();
        if (_panel != null)
        {
            _panel.depth = int.MaxValue / 2;
        }
    }
}
