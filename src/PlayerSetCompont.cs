/*
 * Runs the player settings panel: sound on or off, push notices on or off, a staged effect quality
 * level, an exchange code window, and three cloned items that open a notice. AddReference must run
 * before AddEventListener, because the handlers are bound on the objects it finds. Sound and push
 * choices are written to PlayerPrefs right away. The effect level is kept in _effectShowTypeValue
 * and is applied and saved only when the back button closes the panel, which also sends the push
 * setting to the server.
 */
using System;

using UnityEngine;

public class PlayerSetCompont : BaseWinPanel
{
    /// <summary>
    /// PlayerPrefs keys: the sound key holds the string true or false and the push key holds the
    /// int 0 or 1.
    /// </summary>
    public static string PlayerSetSoundState = "PlayerSetSoundState";
    public static string PlayerPushSetState = "PlayerPushSetState";

    #region 界面引用
    private GameObject   _soundBtnCloseSprite;
    private GameObject _soundBtnOpenSprite;
    private GameObject _backBtn;
    private GameObject _soundBtn;
    private GameObject _blackBtn;
    private GameObject _PushBtn;
    private UILabel _soundStateLabel;
    private GameObject _effectBtn;
    private UILabel _effectLabel;
    private UIGrid _root;
    private GameObject _item;
    private GameObject _line;
    #endregion

    #region 内部数据
    /// <summary>
    /// Effect level chosen in the panel; it starts from the current RenderQualityManager level and
    /// can differ from it only until the back button applies it.
    /// </summary>
    RenderQualityManager.RenderLevel _effectShowTypeValue;
    #endregion
	//兑换码按钮
	private GameObject ExchangeBtn;
    #region API
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
    #endregion

    #region 逻辑功能
    public override void AddReference()
    {
        base.AddReference();

		ExchangeBtn = transform.Find("Board/Panel/PlayerSet/ExchangeBtn").gameObject;

        _backBtn = transform.Find("Board/P_UIPanel/CloseBtn").gameObject;
        _soundBtn = transform.Find("Board/Panel/PlayerSet/Sound").gameObject;
        _soundBtnCloseSprite = _soundBtn.transform.Find("Close").gameObject;
        _soundBtnOpenSprite = _soundBtn.transform.Find("Open").gameObject;
        _effectBtn = transform.Find("Board/Panel/PlayerSet/Effect").gameObject;
        _blackBtn = transform.Find("Board/Panel/PlayerSet/BlackBtn").gameObject;
        _soundStateLabel = _soundBtn.transform.Find("State").GetComponent<UILabel>();
        _effectLabel = _effectBtn.transform.Find("State").GetComponent<UILabel>();
        _effectShowTypeValue = RenderQualityManager.Level;
        // An unset key, like any stored value other than false, turns sound on below.
        String state = PlayerPrefs.GetString(PlayerSetSoundState);

        _root = transform.Find("Board/Panel/PlayerSet/Grid").GetComponent<UIGrid>();
        _PushBtn = transform.Find("Board/Panel/PlayerSet/Push").gameObject;
        _item = _root.transform.Find("Item").gameObject;
        _line = _item.transform.Find("Line").gameObject;
        _AddItem();
        if (state == "false")
        {
            _SetSound(false);
        }
        else
        {
            _SetSound(true);
        }
        //读取设置推送状态
        int pushstate = PlayerPrefs.GetInt(PlayerPushSetState);
        if (pushstate == 0)
        {
           _PushBtn.transform.Find("State").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100240).Name;
        }
        else
        {
           _PushBtn.transform.Find("State").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100250).Name;
        }
        // The parameterless overload only writes the label for the current level; it does not
        // cycle the level.
        _EffectBtnOnClick();     
    }

    /// <summary>
    /// Clones the Item template three times under the grid and binds each clone to the notice
    /// handler. Only the clone with index 1 (i % 2 == 1) hides its Line child, while indices 0 and
    /// 2 keep theirs. Reposition lays the clones out at once.
    /// </summary>
    private void _AddItem()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject temp = NGUITools.AddChild(_root.gameObject, _item).gameObject;
            UIEventListener.Get(temp).onClick = _ItemOnClick;
            temp.SetActive(true);
            if (i % 2 == 1)
            {
                temp.transform.Find("Line").gameObject.SetActive(false);
            }
        }
        _root.repositionNow = true;
        _root.Reposition();
        
    }

    /// <summary>
    /// Shared by the cloned items and the black button: opens the resident notice window and shows
    /// a fixed text from the UI text table.
    /// </summary>
    private void _ItemOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(String.Empty, ViSealedDB<UITextStruct>.Data(100260).Name);
    }

    private void _PushOnClick(GameObject go)
    {
 
        // The current label text decides the toggle: only when it matches one fixed UI text entry
        // does the key become 1; any other text stores 0.
        if (_PushBtn.transform.Find("State").GetComponent<UILabel>().text == ViSealedDB<UITextStruct>.Data(100270).Name)
        {
            PlayerPrefs.SetInt(PlayerPushSetState, 1);
            _PushBtn.transform.Find("State").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100280).Name;
        }
        else
        {
            PlayerPrefs.SetInt(PlayerPushSetState, 0);
            _PushBtn.transform.Find("State").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100290).Name;
        }
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_backBtn).onClick = this._BackBtnOnClick;
        UIEventListener.Get(_soundBtn).onClick = this._SoundBtnOnClick;
        UIEventListener.Get(_effectBtn).onClick = this._EffectBtnOnClick;

		UIEventListener.Get(ExchangeBtn).onClick = this.OnExchangeBtnClick;

        UIEventListener.Get(_blackBtn).onClick = this._ItemOnClick;
        UIEventListener.Get(_PushBtn).onClick = this._PushOnClick;


    }
    ///兑换码按钮
    private void OnExchangeBtnClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ExchangeCode);
    }
    #region 界面按钮响应函数
    //返回事件
    private void _BackBtnOnClick(GameObject go)
    {
        //如果设置里的特效等级与当前特效等级不一致，那么保存设置
        if (_effectShowTypeValue != RenderQualityManager.Level)
        {
            // Applying and saving only on close means that cycling the level in the panel has no
            // effect until the player goes back.
            RenderQualityManager.Level = _effectShowTypeValue;
            RenderQualityManager.SaveSetting();
        }
        //推送状态发送给服务端
        PlayerCellInvoker.PlayerRequestSetPushState(Player.LocalPlayer, PlayerPrefs.GetInt(PlayerPushSetState) == 1 ? (byte)0 : (byte)1);
        // The push request above sends 0 when the stored key is 1 and sends 1 otherwise, before
        // the window goes back.
        _GetController().GetParent().Back();
    }

    //音效开关事件
    private void _SoundBtnOnClick(GameObject go)
    {
        // Only a stored true turns sound off; false or an unset key turns it on.
        String state = PlayerPrefs.GetString(PlayerSetSoundState);
        if (state == "true")
        {
            _SetSound(false);
        }
        else
        {
            _SetSound(true);
        }
    }

    /// <summary>
    /// Keeps the label, the PlayerPrefs value, the main volume (1 or 0) and the two sprites in step
    /// with the chosen state.
    /// </summary>
    private void _SetSound(bool isOpen)
    {
        if (isOpen)
        {
            _soundStateLabel.text = ViSealedDB<UITextStruct>.Data(100300).Name;
            PlayerPrefs.SetString(PlayerSetSoundState, "true");
            SoundManager.MainVolume = 1.0f;
            _soundBtnCloseSprite.SetActive(false);
            _soundBtnOpenSprite.SetActive(true);
        }
        else
        {
            _soundStateLabel.text = ViSealedDB<UITextStruct>.Data(100310).Name;
            PlayerPrefs.SetString(PlayerSetSoundState, "false");
            SoundManager.MainVolume = 0.0f;
            _soundBtnOpenSprite.SetActive(false);
            _soundBtnCloseSprite.SetActive(true);
        }
    }

    private void _EffectBtnOnClick()
    {
        switch (_effectShowTypeValue)
        {
            case RenderQualityManager.RenderLevel.LOWEND:
                {
                    _effectLabel.text = ViSealedDB<UITextStruct>.Data(100320).Name;
                } break;
            case RenderQualityManager.RenderLevel.MIDDLEEND:
                {
                    _effectLabel.text = ViSealedDB<UITextStruct>.Data(100330).Name;
                } break;
            case RenderQualityManager.RenderLevel.HIGHEDN:
                {
                    _effectLabel.text = ViSealedDB<UITextStruct>.Data(100340).Name;
                } break;
            default: { } break;
        }
    }
    /// <summary>
    /// Cycles the staged level LOWEND to MIDDLEEND to HIGHEDN and back to LOWEND, updating the
    /// label each time; any other level stays unchanged and the label is left as it is.
    /// </summary>
    private void _EffectBtnOnClick(GameObject go)
    {
        switch (_effectShowTypeValue)
        {
            case RenderQualityManager.RenderLevel.LOWEND:
                {
                    _effectShowTypeValue = RenderQualityManager.RenderLevel.MIDDLEEND;
                    _effectLabel.text = ViSealedDB<UITextStruct>.Data(100350).Name;
                } break;
            case RenderQualityManager.RenderLevel.MIDDLEEND:
                {
                    _effectShowTypeValue = RenderQualityManager.RenderLevel.HIGHEDN;
                    _effectLabel.text = ViSealedDB<UITextStruct>.Data(100360).Name;
                } break;
            case RenderQualityManager.RenderLevel.HIGHEDN:
                {
                    _effectShowTypeValue = RenderQualityManager.RenderLevel.LOWEND;
                    _effectLabel.text = ViSealedDB<UITextStruct>.Data(100370).Name;
                } break;
            default: { } break;
        }
    }

    #endregion
    #endregion
}
