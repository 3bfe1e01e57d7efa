/*
 * Waiting panel that fades in after a short delay and then spins its icon, with a 20-second
 * timeout that fires OnClose. Show hides the background and icon, starts the timeout, and starts
 * the delay coroutine. That coroutine makes both visible and enables rotation in Update. Title and
 * content text are set separately, with the content wrapped in an NGUI colour tag.
 */
using UnityEngine;
using System.Collections;

public class UIWaitingComponent : BaseSubPanelComp
{
    public UIDelegate.Dele OnClose = null;

    private bool startShow = false;

    private UISprite spriteBG;

    private GameObject _BGObject;

    private float _targetValue;

    private UILabel _descriptionLabel;

    private UILabel _titleLabel;

    private UISprite _icon;

    /// <summary>
    /// Rotation speed in degrees per second around Z; at -500 and 60 frames per second, the icon
    /// turns about 8.3 degrees per frame in the negative direction.
    /// </summary>
    public float SpeedAnger = -500f;

    private float delaySecond = 0.5f;

    private float _MaxProgress = 760f;

    public override void Show()
    {
        base.Show();
        // Each Show starts its own timeout, so OnClose runs 20 seconds later unless that coroutine
        // is stopped first.
        StartCoroutine(ShowNoticeCd());
        startShow = false;
        spriteBG.alpha = 0;
        _icon.alpha = 0;
        StartCoroutine(ShowAnimation());
    }

    IEnumerator ShowNoticeCd()
    {
        yield return new WaitForSeconds(20);
        if (OnClose != null)
        {
            OnClose();
        }
    }

    IEnumerator ShowAnimation()
    {
        yield return new WaitForSeconds(delaySecond);
        startShow = true;
        spriteBG.alpha = 1;
        _icon.alpha = 1;
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _descriptionLabel = transform.Find("Desc/Content").GetComponent<UILabel>();
        _titleLabel = transform.Find("Desc/Title").GetComponent<UILabel>();
        _BGObject = transform.Find("BG").gameObject;
        spriteBG = transform.Find("BG/BG").GetComponent<UISprite>();
        _icon = transform.Find("Desc/Icon").GetComponent<UISprite>();

        transform.localPosition = new Vector3(0, 0, -2000);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    void Update()
    {
        UIFrameCheck.StopProcess();
        // Until the delay coroutine sets startShow, the icon stays still.
        if (!startShow)
        {
            return;
        }

        if (_icon != null)
        {
            _icon.transform.localEulerAngles += new Vector3(0, 0, SpeedAnger * Time.deltaTime);
        }
    }

    public void SetTitle(string title)
    {
        _titleLabel.text = title;
    }

    public void SetContent(string content)
    {
        // Default colour tag: "Wait" becomes "[00FF00]Wait[-]", where [-] ends the colour.
        _descriptionLabel.text = string.Format("[00FF00]{0}[-]", content);
    }

    public void SetContent(string content, string color)
    {
        _descriptionLabel.text = string.Format("[{1}]{0}[-]", content, color);
    }

    public void SetDelegate(UIDelegate.Dele okDele)
    {
        // Replaces OnClose entirely, including any handler the owning window set earlier.
        OnClose = okDele;
    }

    void _CloseBtnOnClick(GameObject go)
    {
        if (OnClose != null)
        {
            OnClose();
        }
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
    }
}
