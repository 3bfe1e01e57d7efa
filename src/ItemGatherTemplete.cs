/*
 * List entry that shows one gather source for an item and reports clicks to its owner through
 * ItemOnClickDele. AddReference must run before SetData, because binding writes to the labels and
 * the Open/Close objects it finds. SetData stores the entry and binds it. Type 1 entries show a
 * space name, its chapter note and whether the space is open; every other type shows a single
 * system text. Subclasses can override the binding and the open check.
 */
using UnityEngine;

public class ItemGatherTemplete : BaseSubPanelComp
{
	public UIDelegate.Dele<GatherDataBase> ItemOnClickDele;

	private GatherDataBase _data;

	private UILabel _nameLabel1;
	private UILabel _nameLabel2;

	private GameObject _openedSpace;
	private GameObject _closeSpace;

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(this.gameObject).onClick = this._OnClick;
	}

	public override void AddReference()
	{
		base.AddReference();
		this._nameLabel1 = this.transform.Find("NameLabel1").GetComponent<UILabel>();
		this._nameLabel2 = this.transform.Find("NameLabel2").GetComponent<UILabel>();
		this._openedSpace = this.transform.Find("Open").gameObject;
		this._closeSpace = this.transform.Find("Close").gameObject;
	}

	public virtual void SetData(GatherDataBase data)
	{
		this._data = data;
		this._Bind();
	}

	protected virtual void _Bind()
	{
		// Only GatherType 1 takes the space path; any other value, including 0, is bound as a
		// system entry.
		switch (this._data.GatherType)
		{
			case 1:
				{
					this._BindSpace();
					break;
				}
			default:
				{
					this._BindSystem();
					break;
				}
		}
	}

	private void _BindSystem()
	{
		// The text id is offset by spaceID, so for system entries spaceID selects a text rather
		// than a space: spaceID 3 reads text 459. This single label sits at y 22, while two-line
		// space entries use y 13.
		this._nameLabel1.text = this._GetTextName(456 + (int)this._data.spaceID);
		this._nameLabel2.text = string.Empty;
		this._nameLabel1.transform.localPosition = new Vector3(this._nameLabel1.transform.localPosition.x, 22, 0);
	}

	private void _BindSpace()
	{
		SpaceStruct spaceData = ViSealedDB<SpaceStruct>.Data(this._data.spaceID);

		MapDataBase mapData = new MapDataBase();
		// mapData is filled only when the lookup succeeds; without map data the second line stays
		// empty.
		if (MapManager.Instance.TryGetMapData(this._data.spaceID, ref mapData))
		{
			StorySpaceStruct chapterData = ViSealedDB<StorySpaceStruct>.Data(mapData.ChapterID);
			this._nameLabel1.text = spaceData.Name;
			this._nameLabel2.text = chapterData.Note;
		}
		else
		{
			this._nameLabel1.text = spaceData.Name;
			this._nameLabel2.text = string.Empty;

		}

		// Open and closed spaces differ in label tint and in which of the Open/Close objects is
		// active; exactly one of the two is shown.
		bool isOpened = this._IsOpened();
		if (isOpened)
		{
			this._nameLabel1.color = new Color(0.8392157f, 0.85490197f, 0.654902f);
			this._nameLabel2.color = new Color(0.8392157f, 0.85490197f, 0.654902f);
		}
		else
		{
			this._nameLabel1.color = new Color(0.60784316f, 0.60784316f, 0.60784316f);
			this._nameLabel2.color = new Color(0.60784316f, 0.60784316f, 0.60784316f);
		}
		this._nameLabel1.transform.localPosition = new Vector3(this._nameLabel1.transform.localPosition.x, 13, 0);
		this._closeSpace.SetActive(!isOpened);
		this._openedSpace.SetActive(isOpened);
	}

	public virtual void RefleshIndex(int index)
	{

	}

	/// <summary>
	/// Passes false as the second argument to IsSpaceOpen; subclasses can replace the whole check.
	/// </summary>
	protected virtual bool _IsOpened()
	{
		bool isOpened = LocalPlayerControler.Instance.IsSpaceOpen(this._data.spaceID, false);
		return isOpened;
	}

	private void _OnClick(GameObject go)
	{
		// Clicks with no subscriber are ignored.
		if (this.ItemOnClickDele != null)
		{
			this.ItemOnClickDele(this._data);
		}
	}
}

/// <summary>
/// Plain data for one entry; spaceID is either a space id or a text offset, depending on
/// GatherType.
/// </summary>
public class GatherDataBase
{
	public uint spaceID;
	public int GatherType;
	public int ItemID;
}
