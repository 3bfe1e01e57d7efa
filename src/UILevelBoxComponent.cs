/*
 * Builds a level-chapter reward box view: init caches the BoxIcon sprite and KeDianJiBaoXiang
 * object, then initView picks the sprite from boxType and rewardType and, only when rewardType is
 * 1, shows KeDianJiBaoXiang and hooks the click handler. init must run first, since both initView
 * and switchShowNpc use the cached references.
 */
using UnityEngine;

public class UILevelBoxComponent:MonoBehaviour {

	private int rewardType;
	private int boxType = 2;
	private UISprite BoxIcon;
	private GameObject KeDianJiBaoXiang;

	public virtual void init()
	{
		BoxIcon = transform.Find("BoxIcon").GetComponent<UISprite>();
		KeDianJiBaoXiang = transform.Find("KeDianJiBaoXiang").gameObject;
		// Passing true includes inactive children, so render queues under the hidden
		// KeDianJiBaoXiang also get the chapter window's panel as their root.
		UIRenderQueue[] allRenderQueue = KeDianJiBaoXiang.GetComponentsInChildren<UIRenderQueue>(true);
		foreach(UIRenderQueue renderQueue in allRenderQueue)
		{
			renderQueue.RenderRoot = AllWndInstance.Instance.LevelChapterWndInstance.WndRootGameobject.GetComponent<UIPanel>();
		}
	}
	
	private void initView()
	{
		KeDianJiBaoXiang.SetActive(false);
		BoxIcon.gameObject.SetActive(true);
		// With the default boxType of 2 and rewardType 1 the sprite name is "box_2_1".
		BoxIcon.spriteName = "box_"+boxType.ToString()+"_"+rewardType.ToString();
		if(rewardType == 1)
		{
			KeDianJiBaoXiang.SetActive(true);
			UIEventListener.Get(BoxIcon.gameObject).onClick = _OnClick;
		}
		BoxIcon.MakePixelPerfect();
	}
	
	private void _OnClick(GameObject go)
	{
		if(rewardType == 1)
		{

		}
	}
	
	private void _ChapterBoxUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
	{

	}
	
	public void switchShowNpc(bool value)
	{

		// Showing needs both the caller's flag and rewardType 1; any other case hides the object.
		if(value && rewardType == 1)
		{
			KeDianJiBaoXiang.SetActive(true);
		}
		else
		{
			KeDianJiBaoXiang.SetActive(false);
		}
	}
}
