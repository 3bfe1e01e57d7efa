/*
 * Shows one lottery entry in the same way as the plain view item, with buttons for one draw and
 * ten draws. Each button checks the cost, opens a 2-second waiting window and sends a buy request
 * for the entry's ID through PlayerCellInvoker. On every frame the item also scales and fades
 * itself by its world x position and sets its panel depth, so items nearer x = 0 are drawn larger,
 * more opaque and on top. Label refreshes run about once a second. SetData needs a
 * DrawCardItemData, and AddReference must run before AddEventListener and SetData.
 */
using UnityEngine;

public class UIDrawCardViewItemNew : BaseSubPanelComp
{
	public override void AddReference()
	{
		base.AddReference();
		
		_itemTitleLabel = transform.Find("Title/Label").GetComponent<UILabel>();
		_FreeNumLabel = transform.Find("Text/FreeNumLabel").GetComponent<UILabel>();
		_noteLabel = transform.Find("Text/RewardLabel").GetComponent<UILabel>();
		_FreeTimeLabel= transform.Find("Text/CDLabel").GetComponent<UILabel>();
		_WelfareNumLabel = transform.Find("Text/WelfareNumLabel").GetComponent<UILabel>();
		viewBtn = transform.Find("Buttons/SettingBtn").gameObject;
		_onecBtn = transform.Find("Buttons/OnceBtn").gameObject;
		_multiBtn = transform.Find("Buttons/TenBtn").gameObject;
	}
	
	public override void AddEventListener ()
	{
		base.AddEventListener();
    	
		UIEventListener.Get(_onecBtn).onClick = _BuyOneBtnOnClick;
		UIEventListener.Get(_multiBtn).onClick = _BuyTenBtnOnClick;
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
	/// The label refresh runs about once a second, but the scale, alpha and depth update runs on
	/// every frame so that they follow the item's position smoothly.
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

		_UpdateDepth();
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
		if (_noteLabel != null)
		{
			_noteLabel.text = _GetLotteryStuctData().Note;
			
			int freeNum = _GetLotteryStuctData().FreeNum;
			int currentNum = DrawCardDAL.Instance.GetRemainFreeChances(_GetData());//当前免费次数
			string freeText = _GetTextName(235);
			int cdTime = (int)(DrawCardDAL.Instance.GetLeftCDTime(_GetData())); //剩余CD时间
			// {0} is the remaining free chances and {1} is the configured FreeNum.
			_FreeNumLabel.text = string.Format(freeText, currentNum, freeNum);
			
			int cdLength = DrawCardDAL.Instance.GetCDLength(_GetData());
			if (cdLength > 0)
			{
				_FreeTimeLabel.text = CommonTimerText.GetText(cdLength);			
			}
			else
			{
				_FreeTimeLabel.text = _GetTextName(236);
			}

			int leftCount = DrawCardDAL.Instance.GetLeftNeedCountToGetWealfum(_GetData());
			string wealfunText = leftCount > 0 ? _GetTextName(237) : _GetTextName(248);

			if (_GetLotteryStuctData().DropType == (int)(DrawCardDAL.DropType.DropType_HERO))
			{
				wealfunText = leftCount > 0 ? _GetTextName(246) : _GetTextName(249);
			}

			// {0} is leftCount + 1, so 0 is shown as 1; text 246 or 249 replaces 237 or 248 for
			// hero drops.
			_WelfareNumLabel.text = string.Format(wealfunText, leftCount + 1, _GetLotteryStuctData().Note2);
		}
	}
	#endregion

	#region 响应事件
	private void _BuyTenBtnOnClick(GameObject go)
	{	
		// Only MultipleCost is checked here; free chances do not apply to the ten-draw button.
		if (EnoughCost(_GetLotteryStuctData().MultipleCost))
		{
			UIWaitingResponseWnd.OpenResponseWnd(2.0f, false, string.Empty);
			PlayerCellInvoker.PlayerRequestBuyItems(Player.LocalPlayer, (uint)_GetData().ID, 10);
		}
    }
	
	private void _BuyOneBtnOnClick(GameObject go)
	{
		// A free draw needs both a remaining chance and a cooldown length of zero or less. Because
		// of short-circuiting, EnoughCost, and the notice it can show, runs only when the free
		// path fails.
		if ((DrawCardDAL.Instance.GetRemainFreeChances(_GetData()) > 0 && DrawCardDAL.Instance.GetCDLength(_GetData()) <= 0)
			|| EnoughCost(_GetLotteryStuctData().SingleCost))
		{
			_RequestBuyOne();
		}
    }
	
	private void _RequestBuyOne()
	{
		UIWaitingResponseWnd.OpenResponseWnd(2.0f, false, string.Empty);
		PlayerCellInvoker.PlayerRequestBuyItems(Player.LocalPlayer, (uint)_GetData().ID, 1);
	}
	#endregion
	
	#region 便捷方法

	private LotteryStruct _GetLotteryStuctData()
	{
		return ViSealedDB<LotteryStruct>.GetData(_GetData().ID);
	}
	

	/// <summary>
	/// Returns false only when buyCost exceeds the owned amount and the currency is Coin or
	/// Diamand; it then shows text 535 or 536 in the touch notice window. Any other cost type
	/// returns true whatever the amount owned.
	/// </summary>
	private bool EnoughCost(int buyCost)
	{
		CostType costType = _GetLotteryStuctData().GetCostType();
		
		if(buyCost > CostTypeManager.GetOwnNum(costType))
		{
			if(costType == CostType.Coin)
			{
				cWndManager.Instance.OutCallActiveResidentWnd (WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty
				                        , ViSealedDB<UITextStruct>.Data(535).Name);
                return false;
			}
			else if(costType == CostType.Diamand)
			{
				cWndManager.Instance.OutCallActiveResidentWnd (WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty
				                        , ViSealedDB<UITextStruct>.Data(536).Name);
				return false;
			}
		}
		
		return true;
	}
    
	
	/// <summary>
	/// The absolute x is clamped to 1 and multiplied by 0.4, and the scale is 1 minus the square of
	/// that. For x = 0.5, s = 0.2 and the scale is 0.96; for |x| of 1 or more, s = 0.4 and the
	/// scale is 0.84.
	/// </summary>
	private Vector3 _GetScaleValue()
	{
		//计算距离中心位置的距离百分比
		float tempValue = Mathf.Abs(gameObject.transform.position.x);
		float scaleValue = Mathf.Min(1f, tempValue) * 0.4f;
		return Vector3.one * (1f - scaleValue * scaleValue);
	}
	
	/// <summary>
	/// Alpha is 1 − 0.6·min(1, |x|): x = 0.5 gives 0.7, and |x| of 1 or more gives 0.4.
	/// </summary>
	private float _GetAlpha()
	{
		float tempValue = Mathf.Abs(gameObject.transform.position.x);
		float scaleValue = Mathf.Min(1f, tempValue) * 0.6f;
		return 1.0f - scaleValue;
	}
	
	//控制缩放
	private void _UpdateDepth()
	{
		Vector3 scaleValue = _GetScaleValue();
		gameObject.transform.localScale = scaleValue;
		// Depth is 14 only when the scale equals one, which with Unity's approximate Vector3
		// equality means x at or very near 0; every other item gets 13.
		int depth = (scaleValue == Vector3.one) ? 14 : 13;
		// A UIPanel must be on this object, because it is fetched again on every frame for both
		// depth and alpha.
		transform.GetComponent<UIPanel>().depth = depth;

		transform.GetComponent<UIPanel>().alpha = _GetAlpha();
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
	GameObject _onecBtn = null;
	GameObject _multiBtn = null;
}
