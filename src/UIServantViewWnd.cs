/*
 * Window controller for the servant view. AddReference binds UIServantWndViewComponent on the
 * Anchors child, adding it when absent, and registers it as a sub panel; SetData forwards nothing
 * until that has run. The controller also holds a cache of servant models keyed by prefab name,
 * which the model display component reads and fills.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServantViewWnd : ViewController
{

	UIServantWndViewComponent _comp;
	Dictionary<string, GameObject> ServantGameObjects = new Dictionary<string, GameObject>();

	public UIServantViewWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{


	}

	public UIServantWndViewComponent Comp
	{
		get
		{

			return _comp;
		}
	}

	public override void DeleteEventListener()
	{
		base.DeleteEventListener();
		_comp.DeleteEventListener();
	}

	public override void Back()
	{

		WndModuleDefine.WNDMODULE preRootWnd = Child;

		base.Back();
	}


	public override void AddReference()
	{
		base.AddReference();

		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIServantWndViewComponent>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIServantWndViewComponent>();
		}

		AddSubPanel(_comp);
	}

    public void SetData(List<ServantInPlayerProperty> WatchFriendHeroList, int showTemplateID = 0)
	{
		if (_comp != null)
		{
            _comp.SetData(WatchFriendHeroList, showTemplateID);
		}
	}

	/// <summary>
	/// 获取缓存的Servant人物模型
	/// </summary>
	/// <param name="prefabName"></param>
	/// <returns></returns>
	public GameObject GetCachedServantAvatar(string prefabName)
	{
        GameObject avatar = null;
        ServantGameObjects.TryGetValue(prefabName, out avatar);
        return avatar;
    }

	/// <summary>
	/// 缓存Servant模型
	/// </summary>
	/// <param name="prefabName"></param>
	/// <param name="avatar"></param>
	public void CacheServantAvatar(string prefabName, GameObject avatar)
	{
		if (avatar != null)
		{
            // A null avatar is ignored, and a later model for the same prefab name replaces the
            // earlier entry.
            ServantGameObjects[prefabName] = avatar;
		}
	}

    public void SetPanelDepth(int addDepth)
    {
        if (this.WndRootGameobject != null) {
            // Only active panels are found here, and each call adds to the current depth. Calling
            // with 10 twice raises every found panel by 20.
            UIPanel[] panels = this.WndRootGameobject.GetComponentsInChildren<UIPanel>();
            foreach(UIPanel panel in panels)
            {
                panel.depth += addDepth;
            }
        }
    }
}
