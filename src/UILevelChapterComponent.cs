/*
 * Shows one chapter page: init caches child widgets, SetData stores the chapter record and owning
 * window component and fills the map texture and labels, and initView rebuilds one section item
 * per configured level node. A horizontal drag followed by release asks the window component to
 * move to a neighbouring chapter. SetData must run before initView, which reads _chapterData and
 * _wndComponent.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILevelChapterComponent : MonoBehaviour
{
	private StorySpaceStruct _chapterData;
	
	private UILevelChapterWndComponent _wndComponent;

	private GameObject _sectionRoot;
	private UITexture _mapTexture;

	public int index = 0;

	private UILabel ChapterNameLabel;
	private UILabel ChapterNoteLabel;

	List<UILevelSectionComponent> SectionComponentList = new List<UILevelSectionComponent>();
	
	public virtual void init()
	{
		_sectionRoot = transform.Find("SectionRoot").gameObject;
		_mapTexture = transform.Find("UITexture").GetComponent<UITexture>();
		_mapTexture.releaseResWhenDestroy = true;
		ChapterNameLabel = transform.Find("ChapterNameLabel").GetComponent<UILabel>();
		ChapterNoteLabel = transform.Find("ChapterNoteLabel").GetComponent<UILabel>();
	}
	
	public virtual void SetData(int idx, StorySpaceStruct data, UILevelChapterWndComponent wndComponent)
	{
		index = idx;
		_chapterData = data;
		_wndComponent = wndComponent;
		string mapPath = _chapterData.MapPath;
		string mapName = SysInfosVars.GetPNGFileName(mapPath);
		Texture2D t = ResourceModule.LoadAsset<Texture2D>(mapName, ResType.T_UIDynamicTexture);
		_mapTexture.mainTexture = t;
		ChapterNameLabel.text = _chapterData.Name;
		ChapterNoteLabel.text = _chapterData.Note;

	}

	public void initView()
	{
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[18], 150, 1f);
		
		// Existing items are destroyed first so repeated calls do not stack duplicate sections.
		clearView();
		// In elite mode this becomes the highest node index whose elite level exists and is open,
		// e.g. open elites at indices 0 and 2 give 2; otherwise it stays 0.
		int maxUnLockSlot = 0;
		if (_wndComponent.IsEitleMode()) {
			for (int i = 0; i < _chapterData.m_SpaceList.Length; i++) {
				StorySpaceStruct.SpaceNode kNode = _chapterData.m_SpaceList[i];
				if (kNode.m_kEliteSpace.Data.ID > 0 && LocalPlayerControler.Instance.IsSpaceOpen((uint)kNode.m_kEliteSpace.Data.ID, true)) {
					maxUnLockSlot = Mathf.Max(maxUnLockSlot, i);
				}
			}
		}
		
		for( int i = 0; i < _chapterData.m_SpaceList.Length; i ++ )
		{
			StorySpaceStruct.SpaceNode node = _chapterData.m_SpaceList[i];
			// Nodes with neither a normal nor an elite level get no item, but the loop index is
			// still used as the item name, so names can have gaps.
			if (node.m_kEliteSpace.Data.ID > 0 || node.m_kSpace.Data.ID > 0)
				_AddItem(i, node, maxUnLockSlot);
		}
		
	}
	
	public void clearView()
	{
		foreach(UILevelSectionComponent section in SectionComponentList)
		{
			NGUITools.Destroy(section.gameObject);
		}
		SectionComponentList.Clear();
	}
	
	void _AddItem(int index, StorySpaceStruct.SpaceNode data, int maxUnLockSlot)
	{
		GameObject item = NGUITools.AddChild(_sectionRoot, _wndComponent.SectionTemplate);
		item.SetActive(true);
		item.name = index.ToString();
		
		// Configured positions are scaled by 100, e.g. X = 12500 places the item at local x 125.
		item.transform.localPosition = new Vector3(data.m_pos.X/100.0f, data.m_pos.Y/100.0f, data.m_pos.Z/100.0f);
		
		UILevelSectionComponent itemComponent = item.GetComponent<UILevelSectionComponent>();
		// init runs only for a component added here; a component already on the cloned template is
		// used as it is.
		if (itemComponent == null)
		{
			itemComponent = item.AddComponent<UILevelSectionComponent>();
			itemComponent.init();
		}
		itemComponent.SetData(data, _wndComponent, _chapterData.ID, index, maxUnLockSlot);
		
		SectionComponentList.Add(itemComponent);
	}
	
	public void showSectionEffect(bool value)
	{
		foreach(UILevelSectionComponent section in SectionComponentList)
		{
			section.showSectionEffect(value);
		}
	}

	/// <summary>
	/// A drag fixes the direction once per press: the first horizontal delta beyond 1.5 sets
	/// moveStep (-1 for a rightward drag, 1 for leftward) and isTouch locks it until OnPress(false)
	/// sends it to StartMoveChapter and resets both.
	/// </summary>
	int moveStep = 0;
	bool isTouch = false;

	void OnDrag(Vector2 delta)
	{
		if (!isTouch)
		{
			moveStep = 0;
			if (delta.x > 1.5f)
				moveStep = -1;
			else if (delta.x < -1.5f)
				moveStep = 1;
			if (moveStep != 0)
				isTouch = true;
		}
	}

	void OnPress(bool pressed)
	{
		if (!pressed)
		{
			if (moveStep != 0)
			{
				_wndComponent.StartMoveChapter(moveStep);
				moveStep = 0;
			}
			isTouch = false;
		}
	}

}
