/*
 * Shows one lottery entry as a list item: its title, note, remaining free draws out of the
 * configured total, a cooldown text and a progress text toward the next welfare reward. SetData
 * stores the entry object, which must be a DrawCardItemData, and fills the labels at once. After
 * that, Update refreshes them about once a second. The lottery record is looked up again by the
 * entry's ID on every read. AddReference must run before SetData, because it finds the labels and
 * wires the settings button to the delegate set through SetDele.
 */
using UnityEngine;

public class UIDrawCardViewItem : BaseSubPanelComp
{
	#region 数据
	UIDelegate.Dele _showBuyDele = null;
	/// <summary>
	/// The delegate runs on each click of Buttons/SettingBtn; while it is null, clicks do nothing.
	/// </summary>
	public void SetDele( UIDelegate.Dele dele)
	{
		_showBuyDele = dele;
	}
	#endregion
	
	public override void AddReference()
	{
		base.AddReference();
		
		_itemTitleLabel = transform.Find("Title/Label").GetComponent<UILabel>();
		_FreeNumLabel = transform.Find("Text/FreeNumLabel").GetComponent<UILabel>();
		_noteLabel = transform.Find("Text/RewardLabel").GetComponent<UILabel>();
		_FreeTimeLabel= transform.Find("Text/CDLabel").GetComponent<UILabel>();
		_WelfareNumLabel = transform.Find("Text/WelfareNumLabel").GetComponent<UILabel>();
		viewBtn = transform.Find("Buttons/SettingBtn").gameObject;

		UIEventListener.Get(viewBtn).onClick = _ViewBtnOnClick;
	}
	
	public override void AddEventListener ()
	{
		base.AddEventListener();
	}
	
	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
	}
	
	public override void Show ()
	{
		base.Show ();
	}
	
	public override void Hide ()
	{
		base.Hide();
	}

	#region 私有方法
	/// <summary>
	/// _cdtime counts down by each frame's delta. Once it drops below zero, the labels are
	/// refreshed and the timer goes back to 1 second, so refreshes happen about once per second of
	/// frames.
	/// </summary>
	private void Update()
	{
		if (_cdtime < 0)
		{
			_RefleshData();
			_cdtime = 1.0f;
		}
		else
		{
			_cdtime -= Time.deltaTime;
		}
	}
	
	public void SetData( object data ) 
	{
		_data = data;
		_Bind();
	}

	private void _Bind() 
	{
		_itemTitleLabel.text = _GetLotteryStuctData().Name.ToString();
		_RefleshData();
	}

	private void _RefleshData()
	{
		// The refresh is skipped while _noteLabel is unset, for example before AddReference has
		// looked up the labels.
		if (_noteLabel != null)
		{
			_noteLabel.text = _GetLotteryStuctData().Note;
			
			int freeNum = _GetLotteryStuctData().FreeNum;
			int currentNum = DrawCardDAL.Instance.GetRemainFreeChances(_GetData());//当前免费次数
			string freeText = _GetTextName(235);
			int cdTime = (int)(DrawCardDAL.Instance.GetLeftCDTime(_GetData())); //剩余CD时间
			// Text 235 is formatted with {0} as the remaining free chances and {1} as the record's
			// FreeNum, so 2 and 5 fill in as 2 and 5.
			_FreeNumLabel.text = string.Format(freeText, currentNum, freeNum);
			
			int cdLength = DrawCardDAL.Instance.GetCDLength(_GetData());
			// A positive cooldown length is shown as a timer text; zero or a negative value shows
			// text 236 instead.
			if (cdLength > 0)
			{
				_FreeTimeLabel.text = CommonTimerText.GetText(cdLength);			
			}
			else
			{
				_FreeTimeLabel.text = _GetTextName(236);
			}

			int leftCount = DrawCardDAL.Instance.GetLeftNeedCountToGetWealfum(_GetData());
			// A positive count picks text 237 and zero or less picks 248; hero drop entries use
			// 246 and 249 in their place.
			string wealfunText = leftCount > 0 ? _GetTextName(237) : _GetTextName(248);

			if (_GetLotteryStuctData().DropType == (int)(DrawCardDAL.DropType.DropType_HERO))
			{
				wealfunText = leftCount > 0 ? _GetTextName(246) : _GetTextName(249);
			}

			// {0} is the count plus one, so a leftCount of 3 is shown as 4; {1} is the record's
			// Note2.
			_WelfareNumLabel.text = string.Format(wealfunText, leftCount + 1, _GetLotteryStuctData().Note2);
		}
	}
	#endregion

	#region 响应事件
	private void _ViewBtnOnClick(GameObject go)
	{	
		if (null != _showBuyDele)
		{
			_showBuyDele();
		}
	}
	#endregion
	
	#region 便捷方法

	/// <summary>
	/// The cast in _GetData throws if _data is not a DrawCardItemData, and a null _data fails at
	/// .ID.
	/// </summary>
	private LotteryStruct _GetLotteryStuctData()
	{
		return ViSealedDB<LotteryStruct>.GetData(_GetData().ID);
	}

	private DrawCardItemData _GetData() 
	{
		return (DrawCardItemData)_data;
	}
	#endregion
	
	private float _cdtime = 1.0f;
	object _data = null;
	
	UILabel _itemTitleLabel = null;

	UILabel _noteLabel = null;
	UILabel _FreeNumLabel = null;
	UILabel _FreeTimeLabel = null;
	UILabel _WelfareNumLabel = null; 
	GameObject viewBtn = null;
}
