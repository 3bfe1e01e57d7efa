/*
 * Drives a registration sub-panel that doubles as a guest-binding form. AddReference sets
 * isBindAccount when the login window's current account equals the guest account. It then finds
 * the buttons and inputs under WndTitle and sets the submit button and title text to match that
 * mode. Submit checks completeness, password confirmation, password rules and then user-name
 * rules, showing a touch-notice message on each failure. It then builds a request dictionary and
 * passes it, with this panel, to LoginWndComponent.ContinueReg. Cancel and the close button both
 * return to the login sub-panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class RegisterWndComponent : BaseSubPanelComp
{
    #region All Properties

    public UIInput _userNameInput;
    public UIInput _passwordInput;                          // Password
    public UIInput _passwordConfirmInput;                   // Password Confirm
    public UIInput _phoneInput;                             // TelePhone number
    public UIToggle _isBindGuestAccountCheckBox;
    public GameObject _goSubmitButton;
    public GameObject _goCancelButton;
    public GameObject btnClose;

    #endregion

    #region All Variables

    /// <summary>
    /// Fixed once in AddReference. It selects both the labels set there and which request
    /// dictionary submit builds.
    /// </summary>
    bool isBindAccount = false;
    public bool bRegNew = false;

    #endregion

    #region Manipulation

    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }

    #endregion

    #region Init

    public override void AddReference()
    {
        base.AddReference();
        // String == compares contents, so any current account equal to the guest account switches
        // the panel into bind mode.
        if(AllWndInstance.Instance.LoginWndInstance.currentAccount == LoginWnd.GetGuestAccount())
        {
            isBindAccount = true;
        }
        else
        {
            isBindAccount = false;
        }

        _goSubmitButton = transform.Find("WndTitle/ButtonRegister").gameObject;
        _goCancelButton = transform.Find("WndTitle/ButtonCancel").gameObject;
        btnClose = transform.Find("WndTitle/P_BtnClose").gameObject;

        _isBindGuestAccountCheckBox = transform.Find("WndTitle/UserName/Input").GetComponent<UIToggle>();
        _userNameInput = transform.Find("WndTitle/UserName/Input").GetComponent<UIInput>();
        _passwordInput = transform.Find("WndTitle/Password/Input").GetComponent<UIInput>();
        _passwordConfirmInput = transform.Find("WndTitle/PasswordConfirm/Input").GetComponent<UIInput>();
        _phoneInput = transform.Find("WndTitle/Telephone/Input").GetComponent<UIInput>();
        
        // The two modes use different text ids for the submit button label and the window title.
        if(isBindAccount)
        {
            _goSubmitButton.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(103130);
            transform.Find("WndTitle/lblTitle").GetComponent<UILabel>().text = _GetTextName(103140);
        }
        else
        {
            _goSubmitButton.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(103150);
            transform.Find("WndTitle/lblTitle").GetComponent<UILabel>().text = _GetTextName(103160);
        }
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_goSubmitButton).onClick = _OnSubmitButtonClicked;
        UIEventListener.Get(_goCancelButton).onClick = _OnCancelButtonClicked;
        // The close button shares the cancel handler, so both lead to the same place.
        UIEventListener.Get(btnClose).onClick = _OnCancelButtonClicked;
    }
    #endregion

    #region Inner

    /// <summary>
    /// The phone field is not checked, so it may be empty and is then sent as an empty "phone"
    /// value.
    /// </summary>
    private bool _CheckInputCompleteness()
    {
        if (string.IsNullOrEmpty(_userNameInput.label.text)
            || string.IsNullOrEmpty(_passwordInput.label.text)
            || string.IsNullOrEmpty(_passwordConfirmInput.label.text))
        {
            return false;
        }

        return true;
    }


    private bool _CheckUserNameLegality()
    {
        string userName = _userNameInput.label.text;
        // Accepts 6 to 20 characters inclusive: 5 fails, 6 and 20 pass, and 21 fails.
        if (userName.Length < 6 || userName.Length > 20)
        {
            // Each failure first activates the resident touch-notice window and then calls
            // ShowMessage on its instance with an empty title.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string strTip = _GetTextName(103170);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strTip);
            return false;
        }

        for (int i = 0; i < userName.Length; i++)
        {
            // The > 127 test comes first because char.IsLetterOrDigit also accepts non-ASCII
            // letters such as 'é'. Only ASCII letters and digits pass, so "user_01" fails at '_'.
            if (userName[i] > 127 || !char.IsLetterOrDigit(userName[i]))
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string strTip = _GetTextName(103180);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strTip);
                return false;
            }
        }
        return true;
    }

    private bool _CheckPasswordLegality()
    {
        // The password is read through UIInput.value, while the user-name check reads label.text.
        // The length and character rules are the same as for user names.
        string password = _passwordInput.value;
        if (password.Length < 6 || password.Length > 20)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            string strTip = _GetTextName(103190);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strTip);
            return false;
        }

        for (int i = 0; i < password.Length; i++)
        {
            if (password[i] > 127 || !char.IsLetterOrDigit(password[i]))
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string strTip = _GetTextName(103200); 
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strTip);
                return false;
            }
        }
        return true;
    }

    private bool CheckPasswordConfirm()
    {
        // An exact, case-sensitive comparison of the two values.
        if (_passwordInput.value.Equals(_passwordConfirmInput.value))
        {
            return true;
        }
        return false;

    }
 

    private void _ClearInput()
    {
        _userNameInput.value = string.Empty;
        _passwordInput.value = string.Empty;
        _passwordConfirmInput.label.text = string.Empty;
    }

    #endregion
    #region event

    private void _OnSubmitButtonClicked(GameObject go)
    {
        // The order matters: a mismatch is reported before any length or character rule. For
        // example, "abc" and "abd" give the mismatch message, not the length message.
        if (!_CheckInputCompleteness())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(180));
            return;
        }

        if (!CheckPasswordConfirm())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(179));
            return;
        }

        if (!_CheckPasswordLegality())
        {
            return;
        }
        if (!_CheckUserNameLegality())
        {
            return;
        }

        // Values are read only after every check has passed.
        string userName = _userNameInput.value;
        string password = _passwordInput.value;
        string phoneNumber = _phoneInput.value;

        if(isBindAccount)
        {
            // The bind request differs from a normal one by "yk" set to "1" and an extra "guest"
            // set to "1". In both requests the password is sent through LoginWnd.GetMD5 and
            // "device" is the guest account.
            Dictionary<string, string> dataReq = new Dictionary<string, string>
            {
                {"username", userName},
                {"pass", LoginWnd.GetMD5(password)},
                {"device", LoginWnd.GetGuestAccount()},
                {"channel", "26"},
                {"yk", "1"},
                {"guest", "1"},
                {"regtype", "0"},
                {"phone", phoneNumber},
                {"idfa", Main.instance.IDFA},
                {"bundleid", Main.instance.iOSBundleID},
                {"sdkname", SDKManager.GetSDKName(false)},
                {"version", cGameChiefDispatcher.AppVersion}
            };

            // Hands the panel and request to LoginWndComponent.ContinueReg.
            LoginWndComponent.ContinueReg(this, dataReq);
        }
        else
        {
            Dictionary<string, string> dataReq = new Dictionary<string, string>
            {
                {"username", userName},
                {"pass", LoginWnd.GetMD5(password)},
                {"device", LoginWnd.GetGuestAccount()},
                {"channel", "26"},
                {"yk", "0"},
                {"regtype", "0"},
                {"phone", phoneNumber},
                {"idfa", Main.instance.IDFA},
                {"bundleid", Main.instance.iOSBundleID},
                {"sdkname", SDKManager.GetSDKName(false)},
                {"version", cGameChiefDispatcher.AppVersion}
            };

            LoginWndComponent.ContinueReg(this, dataReq);
        }
    }

    private void _OnCancelButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
    #endregion
}
