/*
 * Fills the letter panel from a LetterStruct and handles its two buttons. AddReference resolves
 * fixed child paths, so it must run before SetData or the listeners. SetData writes the texts and
 * loads the NPC texture. The action button either just closes the resident letter window or first
 * routes through GoToManager.SwitchTo with the letter's DirectType. Show replays every child
 * tweener from its start.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILetterComonent : BaseSubPanelComp
{
	UITexture textureNpcIcon	 = null;
	UITexture textureTitleIcon	 = null;
	UILabel	  labelHead      = null;
	UILabel	  labelBody		 = null;
	UILabel	  labelSign      = null;
	UILabel   labelButtonAction= null;
    UIButton  btnAction		 = null;
    UIButton  btnClose       = null;

    Transform transLetter	 = null;

    private bool _inited = false;
    private LetterStruct _letterStruct = null;

	public override void AddReference()
	{
		base.AddReference ();

		// These paths must match the prefab; if a child is missing, Find returns null and the
		// following GetComponent throws.
		var anchorCenter = transform.Find("AnchorCenter");

		textureNpcIcon		= anchorCenter.Find("AnimPanel/BG_NPC").GetComponent<UITexture>();
		transLetter			= anchorCenter.Find("AnimPanel/Container");
		labelHead			= transLetter.Find("Label_Head").GetComponent<UILabel>();
		labelBody			= transLetter.Find("Label_Text").GetComponent<UILabel>();
		labelSign			= transLetter.Find("Label_Sign").GetComponent<UILabel>();
		btnAction			= transLetter.Find("Btn_Action").GetComponent<UIButton>();
		labelButtonAction	= btnAction.transform.Find("Label").GetComponent<UILabel>();
		btnClose			= transLetter.Find("Btn_Close").GetComponent<UIButton>();
	}

	/// <summary>
	/// Init re-runs the lookups, and UILetterWnd calls it before each SetData.
	/// </summary>
	public void Init()
	{
		AddReference();
	}

    void ReplayTweener()
    {
        // Each tweener under the panel is restarted from its beginning, so every Show replays the
        // opening animation.
        UITweener[] tweeners = this.GetComponentsInChildren<UITweener>();
        foreach (UITweener tweener in tweeners)
        {
            tweener.ResetToBeginning();
            tweener.PlayForward();
        }
    }

    void playFadeIn()
    {
    }

    void playFadeOut()
    {
    }

    void resetPlayEffect()
    {
    }

    public void SetData(LetterStruct ls)
    {
        _letterStruct = ls;
        labelHead.text = ls.Note;
        labelBody.text = ls.LetterBody;
        labelSign.text = ls.LetterSign;
        labelButtonAction.text = ls.ButtonName;
        string pngFileName = SysInfosVars.GetPNGFileName(ls.NpcIconName);
        // The icon texture is loaded synchronously from the dynamic UI texture set on every
        // SetData.
        Texture2D texture = ResourceModule.LoadAsset<Texture2D>(pngFileName, ResType.T_UIDynamicTexture);
        textureNpcIcon.mainTexture = texture;
    }

	public override void AddEventListener()
	{
		base.AddEventListener();
        // EventDelegate.Set replaces any existing handlers, so registering again does not stack
        // them.
        EventDelegate.Set(btnAction.onClick, onActionButtonClicked);
        EventDelegate.Set(btnClose.onClick, onCloseButtonClicked);
	}

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        EventDelegate.Remove(btnAction.onClick, onActionButtonClicked);
        EventDelegate.Remove(btnClose.onClick, onCloseButtonClicked);
    }

    void onActionButtonClicked()
    {
        // A DirectType of 0 only closes the window. Any other value is cast to TaskDirectType and
        // routed before the close, so the jump starts while the letter window is still active.
        if (_letterStruct.DirectType.Value == 0)
        {
            closeWnd();
        }
        else
        {
            GoToManager.SwitchTo(_GetController(), (TaskDirectType)_letterStruct.DirectType.Value);
            closeWnd();
        }
    }

    void onCloseButtonClicked()
    {
        closeWnd();
    }

    void closeWnd()
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LETTER_WND);
    }

    public override void Show()
    {
        base.Show();
        ReplayTweener();
    }

	public override void Hide ()
	{
        base.Hide();
    }

    void enterJiangHuLobby()
    {
        // Closes the letter first, then runs the QiYu check before asking to enter the JiangHu
        // space.
        closeWnd();
        checkRequestQiYuInfo();
        PlayerCellInvoker.OnRequestEnterMSpace(Player.LocalPlayer, (uint)ConstValue.JiangHuSpaceID.Value);
    }

    /// <summary>
    /// Same rule as GoToManager's helper: a QiYu task is requested only when there is no current
    /// QiYuID and QiYuPoint is nonzero.
    /// </summary>
    void checkRequestQiYuInfo()
    {
        if (Player.LocalPlayer.Property.QiYuID != 0)
        {
            return;
        }

        if (Player.LocalPlayer.Property.QiYuPoint == 0)
        {
            return;
        }
        HayDebug.LogError("PlayerReqQiYuTask");
        PlayerCellInvoker.PlayerReqQiYuTask(Player.LocalPlayer);
    }

    
}
