/*
 * Panel for typing a GM command. Show clears and focuses the input, and the send button passes the
 * text first to HandleLocalCmd and otherwise to the local player's OnGMExec. The resident GM
 * window is closed on both paths, and ShowLastGM refills the input from the player's stored last
 * command.
 */
using UnityEngine;

public class GMComponent : BaseSubPanelComp
{
	#region interface override

	private void Awake()
	{
		_gmInput = transform.Find("Input").GetComponent<UIInput>();
		transform.localPosition = new Vector3(0, 0, -1000);
	}

	public override void Show()
	{
		base.Show();
		_Show();
	}
	
	public override void AddReference()
	{
		SendBtn = transform.Find("SendBtn").gameObject;
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(SendBtn).onClick = OnSendBtnClick;
	} 
	#endregion
	
	private void OnSendBtnClick(GameObject go)
	{
		SendGM();
	}
	
	/// <summary>
	/// 发送GM命令
	/// </summary>
	public void SendGM()
	{
		// HandleLocalCmd returns false for every string, so control always falls through to the
		// player path below.
		if (HandleLocalCmd(_gmInput.value))
		{
			cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GM);
			return;
		}

		// With no local player the text is dropped, but the window still closes below.
		if (Player.LocalPlayer != null)
		{
			Player.LocalPlayer.OnGMExec(_gmInput.value);
		}

        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GM); 
	}

	/// <summary>
	/// 处理本地命令
	/// </summary>
	private bool HandleLocalCmd(string cmd)
	{
        return false;
	}

	public void ShowLastGM()
	{
		_gmInput.value = Player.LocalPlayer.LastGm;
	}

	private UIInput _gmInput;
	private GameObject SendBtn;

	/// <summary>
	/// 显示GM聊天框
	/// </summary>
	void _Show()
	{
		_gmInput.isSelected = true;
		_gmInput.value = string.Empty;
		_gmInput.inputType = UIInput.InputType.Standard;
	}
}
