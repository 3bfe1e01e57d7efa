/*
 * Notice popup that closes itself. Show plays the scale-in, then after ConstValue.NoticeTimeDelay
 * milliseconds it calls OnClose and deactivates the WND_TouchNotice window. A click on BG does the
 * same at once. The owning window sets the title and the content, and Update calls
 * UIFrameCheck.StopProcess on every frame while the popup is active.
 */
using System.Collections;
using UnityEngine;

public class TouchNoticeComponent : BaseSubPanelComp
{
    public UIDelegate.Dele OnClose;
    private GameObject _BGObject;
    private UILabel _descriptionLabel;
    private UILabel _titleLabel;
    
    public override void Show()
    {
        base.Show();
        cWndManager.Instance.OpenScaleWnd(this.gameObject);
        StartCoroutine(ShowNoticeCd());
    }

    private IEnumerator ShowNoticeCd()
    {
        // The constant is in milliseconds; a value of 3000 waits 3 seconds.
        yield return new WaitForSeconds(ConstValue.NoticeTimeDelay.Value / 1000.0f);
        if (OnClose != null)
        {
            OnClose();
        }
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _descriptionLabel = base.transform.Find("Desc/Content").GetComponent<UILabel>();
        _titleLabel = base.transform.Find("Desc/Title").GetComponent<UILabel>();
        _BGObject = transform.Find("BG").gameObject;
        
        // Moves the panel to z -1200 once its children have been found.
        this.transform.localPosition = new Vector3(0, 0, -1200);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_BGObject).onClick = _CloseBtnOnClick;
    }

    private void Update()
    {
        UIFrameCheck.StopProcess();
    }

    public void SetTitle(string title)
    {
        _titleLabel.text = title;
    }

    public void SetContent(string content)
    {
        _descriptionLabel.text = string.Format("[FFFFFF]{0}[-]", content);
    }
    public void SetContent(string content,string color)
    {
        // Wraps the content in NGUI color tags. "Hi" with "FF0000" becomes [FF0000]Hi[-], and the
        // one-argument overload uses white.
        _descriptionLabel.text = string.Format("[{1}]{0}[-]", content,color);
    }
    public void SetDelegate(UIDelegate.Dele okDele)
    {
        OnClose = okDele;
    }


    private void _CloseBtnOnClick(GameObject go)
    {
        if (OnClose != null)
        {
            OnClose();
        }
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
    }
}
