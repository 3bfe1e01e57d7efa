/*
 * Sets up a password-retrieval sub-panel. AddReference finds the user-name input and the submit
 * and cancel buttons by child path, and AddEventListener attaches click handlers to both buttons.
 * Cancel returns to the login window's login sub-panel.
 */
using UnityEngine;

public class RetrievePasswordWndComponent : BaseSubPanelComp
{
    #region All Variables

    UIInput _userNameInput;                                 // UserName
    GameObject _goSubmitButton;
    GameObject _goCancelButton;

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

        _userNameInput = transform.Find("UserName/Input").GetComponent<UIInput>();
        _goSubmitButton = transform.Find("SubmitButton").gameObject;
        _goCancelButton = transform.Find("CancelButton").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // Assigning onClick replaces any earlier handler on these buttons instead of adding to it.
        UIEventListener.Get(_goSubmitButton).onClick = _OnSubmitButtonClicked;
        UIEventListener.Get(_goCancelButton).onClick = _OnCancelButtonClicked;
    }
    #endregion

    #region Inner

    private bool CheckInputCompleteness()
    {
        // Returns false only when the label text is null or empty. Whitespace counts as filled in.
        if (string.IsNullOrEmpty(_userNameInput.label.text))
        {
            return false;
        }

        return true;
    }
    #endregion

    #region event

    private void _OnSubmitButtonClicked(GameObject go)
    {

    }

    private void _OnCancelButtonClicked(GameObject go)
    {
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
    #endregion

}
