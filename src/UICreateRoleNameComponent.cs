/*
 * Role-naming panel. When shown, it asks the account service for a random name with sex fixed at 1
 * and sets the create button's label; names reach the input through SetRandName. Clicking create
 * rejects a blank name, a name that _CheckName had to shorten, and a filtered word, each with a
 * notice message; otherwise it sends a create-role request and records a stat. showSplash opens
 * the splash window for the owning window.
 */
using UnityEngine;
using System;

public class UICreateRoleNameComponent  : BaseWinPanel
{
	private GameObject _createBtn;
    private GameObject _seleteRoleNameBtn;
    private UIInput _nameLabel;
	
	public override void Show ()
    {
		base.Show();
		_Bind();
	}

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
		base.AddReference();
		//获取名字文本
		_nameLabel 			= transform.Find("Board/Text/Input").GetComponent<UIInput>();
		//创建按钮
		_createBtn 			= transform.Find("Board/Buttons/CreateBtn").gameObject;
        //选择角色名按钮
		_seleteRoleNameBtn 	= transform.Find("Board/Buttons/ChangeBtn").gameObject;
    }

	/// <summary>
	/// 绑定
	/// </summary>
	private void _Bind()
    {
		// Asks for a fresh random name each time the panel is shown. No name is returned here;
		// SetRandName is what writes a name into the input.
		_SeleteRoleNameBtnOnClick(null);
		_createBtn.transform.Find("Label").GetComponent<UILabel>().text 		= _GetTextName(357);
	}
	
	public override void AddEventListener()
    {
		base.AddEventListener();
		UIEventListener.Get(_createBtn).onClick 				= _CreateBtnOnClick;
		UIEventListener.Get(_seleteRoleNameBtn).onClick			= _SeleteRoleNameBtnOnClick;
	}

	public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// 创建按钮回调
    /// </summary>
    private void _CreateBtnOnClick(GameObject go)
    {
		// Input made only of whitespace counts as empty.
		if(_nameLabel.value.Trim() == string.Empty)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(339));
			return;
		}
		// _CheckName writes its cleaned name back into the input, so a rejected name is shown
		// shortened and a second click can pass.
		if(!_CheckName())
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(376));
			return;
		}
		
		// The filter checks the input value, which after _CheckName is the cleaned name.
		if(WordFilterInstance.Instance.IsFiltered(_nameLabel.value))
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,_GetTextName(367));
			return;
		}
		
        CreateRoleProperty property = new CreateRoleProperty();
        property.RoleName = _nameLabel.value;
		
		GameApplication.Instance.IsCreateRole = true;
        AccountCellInvoker.CreateRole(Account.Instance, property);
		StatManager.RecordMainStatData("RequestToCreateRole", string.Empty, string.Empty);
    }
	/// <summary>
    /// 选择角色名回调
    /// </summary>
    private void _SeleteRoleNameBtnOnClick(GameObject go)
	{
		byte sex = 1; 
		AccountCellInvoker.RandomName(Account.Instance, sex);
	}

	/// <summary>
	/// 刷新名字
	/// </summary>
	public void SetRandName(string name)
	{
		_nameLabel.value = name;
	}
	
	
	/// <summary>
	/// 角色名判断
	/// </summary>
	/// <returns>
	/// 符合返回true
	/// </returns>
	private bool _CheckName()
	{
		bool blCompleted = true;
		
		string strName   = _nameLabel.value;
		
		/// 移除全约非中文和字母,数字,下划线
		CommonRegexText.Replace(_nameLabel.value,_GetTextName(368),string.Empty,ref strName);
		// Removes the last character until the length measured by CommonRegexText.GetStringLength
		// is at most 14, then caps the name at 10 characters; either cut marks the name as
		// changed. For example, a 12-character name that measures no more than 14 still loses two
		// characters to the cap and is rejected.
		while(_IsOverFlow(strName))
		{
			int nLen = strName.Length;
			strName  = strName.Substring(0,nLen - 1);
			blCompleted = false;
		}
		
		if(strName.Length > 10)
		{
			strName = strName.Substring(0,10);
			blCompleted = false;
		}
		
		// Always writes the name back, even when nothing was cut. Only the two length cuts set
		// blCompleted to false; the replace step does not.
		SetRandName(strName);
		return blCompleted;
	}
	
	
	/// <summary>
	/// 是否超长
	/// </summary>
	private bool _IsOverFlow(string name)
	{
		int nStrLen = CommonRegexText.GetStringLength(name);
		return nStrLen > 14;
	}
	
	/// <summary>
	/// 选择角色面板显示 起始移动点
	/// </summary>
	public  void  showSplash()
	{
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPLASH_WND);
		AllWndInstance.Instance.SplashWndInstance.SetData(1,null);
		
	}
}
