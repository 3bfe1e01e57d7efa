/*
 * Top bar showing the local player's coin (JinBi) and diamond (YuanBao) counts, kept current
 * through property callbacks. Init finds the labels, RegDelegate attaches the coin and YuanBao
 * callbacks, Show writes the current values, and RemoveDelegate ends the callbacks. The
 * physical-force label is set to a fixed 10 on every Show.
 */
using UnityEngine;

public class TopBannerCommonent : MonoBehaviour
{
	private UILabel _coinLabel;
	private UILabel _diamondLabel;
	private UILabel _shenghuiLabel;
	private UILabel _physicalLabel;

	/// <summary>
	/// Each callback handle ties one property subscription to this banner so that RemoveDelegate
	/// can end it.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _shenHunUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	public virtual void Init()
	{
		this._AddReference();
	}

	public virtual void RegDelegate()
	{
		this._AddEventListener();
	}

	public virtual void RemoveDelegate()
	{
		this._yuanBaoUpdateCallBack.End();
		this._coinUpdateCallBack.End();
		this._shenHunUpdateCallBack.End();
	}

	public virtual void Show()
	{
		// Writes the current values directly so the labels are correct before any change event
		// arrives.
		this._SetCoin(Player.LocalPlayer.Property.JinBi.Value);
		this._SetDiamond(Player.LocalPlayer.Property.YuanBao.Value);
		this._SetPhysical(10);
	}

	private void _AddReference()
	{
		this._diamondLabel = transform.Find("Diamond/Label").GetComponent<UILabel>();
		this._coinLabel = transform.Find("Coin/Label").GetComponent<UILabel>();
		this._shenghuiLabel = transform.Find("ShengShui/Label").GetComponent<UILabel>();
		this._physicalLabel = transform.Find("PhysicalForce/Label").GetComponent<UILabel>();
	}

	private void _AddEventListener()
	{
		Player.LocalPlayer.Property.JinBi.CallbackList.Attach(this._coinUpdateCallBack, this._OnCoinUpdateCallBack);
		Player.LocalPlayer.Property.YuanBao.CallbackList.Attach(this._yuanBaoUpdateCallBack, this._OnYuanBaoUpdateCallBack);
	}

	private void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		// The handler ignores its arguments and reads the property's current Value again.
		this._SetCoin(Player.LocalPlayer.Property.JinBi.Value);
	}

	private void _OnYuanBaoUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		this._SetDiamond(Player.LocalPlayer.Property.YuanBao.Value);
	}

	private void _OnShenHunUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{

	}

	private void _SetShenHun(int data)
	{
		this._shenghuiLabel.text = data.ToString();
	}

	public void _SetCoin(long coin)
	{
		this._SetLabelValue(this._coinLabel, coin.ToString());
	}

	private void _SetPhysical(long data)
	{
		this._SetLabelValue(this._physicalLabel, data.ToString());
	}

	private void _SetDiamond(long data)
	{
		this._SetLabelValue(this._diamondLabel, data.ToString());
	}

	/// <summary>
	/// A null label, such as before Init, turns the write into a no-op instead of throwing.
	/// </summary>
	private void _SetLabelValue(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}
}
