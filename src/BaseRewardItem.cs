/*
 * Shows one reward as a clickable icon. Init must run first to find and hide the Icon sprite.
 * SetData then stores the reward kind and payload, picks a sprite by kind, shows it and hooks its
 * click. A click hands the stored payload to OnIconClick when a listener is set.
 */
using UnityEngine;

public class BaseRewardItem : MonoBehaviour {


	public UIDelegate.Dele<System.Object> OnIconClick;

	protected System.Object _data;
	public System.Object Data {get{ return _data;}}

	protected BaseCommonItemEnum _rewardType;
	UISprite _iconSprite;

	//初始化 加载图片用
	public virtual void Init()
	{
		_iconSprite = transform.Find("Icon").GetComponent<UISprite>();
		_iconSprite.spriteName = string.Empty;
		_iconSprite.gameObject.SetActive(false);
	}


	/// <summary>
	/// Calling this before Init throws, because _iconSprite is only found in Init. Each call
	/// assigns onClick rather than adding to it, so repeated calls keep one handler.
	/// </summary>
	public virtual void SetData(BaseCommonItemEnum rewardType,System.Object data)
	{
		_rewardType = rewardType;
		_data = data;
		_Bind();
		_AddEvent();
	}

	protected virtual void _Bind()
	{
		_iconSprite.gameObject.SetActive(true);

		string tex = _GetIcon();
		_iconSprite.spriteName = tex;
		_iconSprite.MakePixelPerfect();

	}

	protected virtual string _GetIcon()
	{
		switch (_rewardType) {
		case BaseCommonItemEnum.Item:
			// _GetJobID always returns 0, so every item uses the icon for job 0.
			return _GetItemStruct().GetIcon(_GetJobID());
		case BaseCommonItemEnum.JinBi:
			return "jinbi70";
		case BaseCommonItemEnum.EXP:
			return "tili70";
		default:
			return "jinbi70";
		}
	}

	protected virtual string _GetName()
	{
		switch (_rewardType) {
		case BaseCommonItemEnum.Item:
			return _GetItemStruct().GetName(_GetJobID());
		case BaseCommonItemEnum.JinBi:
			return ViSealedDB<UITextStruct>.Data(18).Name;
		case BaseCommonItemEnum.EXP:
			return ViSealedDB<UITextStruct>.Data(105670).Name;

		default:
			return string.Empty;
		}
	}


	/// <summary>
	/// Casts _data only for Item rewards and returns a fresh ItemStruct for other kinds. An Item
	/// payload that is not an ItemStruct fails the cast.
	/// </summary>
	protected virtual ItemStruct _GetItemStruct()
	{
		ItemStruct strut = new ItemStruct();
	
		switch(_rewardType)
		{
		case BaseCommonItemEnum.Item:
			strut = (ItemStruct)_data;
			break;
		}
		return strut;
	}

	private byte _GetJobID()
	{
		return 0;
	}

	private void _AddEvent()
	{
		UIEventListener.Get(_iconSprite.gameObject).onClick = _IconOnClick;
	}

	private void _IconOnClick(GameObject go)
	{
		if(null != OnIconClick)
			OnIconClick.Invoke(_data);
	}


}
