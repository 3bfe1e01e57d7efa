/*
 * Shows a hero's clip-collection progress panel and dismisses it on a background click.
 * AddReference finds the icon, name, slider and labels under AnchorCenter, activates the panel and
 * its background, and opens a waiting-response window. SetData reads the current and maximum clip
 * counts from the collect-hero window instance held by AllWndInstance, then fills the slider and
 * labels. A background click returns to the parent controller or destroys the resident window,
 * then lets the main window check for a team level-up.
 */
using UnityEngine;

public class UICollectHeroComponent : BaseWinPanel
{
    private UITexture HeroIcon;
    private UISprite HeroName;
    private UISlider Slider;
    private UILabel CollectProgressLabel;
    private UILabel CollectDesc;
    private GameObject Background;
    private GameObject CollectObject;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        HeroIcon = transform.Find("AnchorCenter/CollectObject/HeroIcon").GetComponent<UITexture>();
        HeroName = transform.Find("AnchorCenter/CollectObject/HeroName").GetComponent<UISprite>();
        Slider = transform.Find("AnchorCenter/CollectObject/LevelBar/Slider").GetComponent<UISlider>();
        CollectProgressLabel = transform.Find("AnchorCenter/CollectObject/CollectProgressLabel").GetComponent<UILabel>();
        CollectDesc = transform.Find("AnchorCenter/CollectObject/CollectDesc").GetComponent<UILabel>();
        Background = transform.Find("AnchorCenter/Cover/Background").gameObject;
        CollectObject = transform.Find("AnchorCenter/CollectObject").gameObject;
        CollectObject.SetActive(true);
        Background.SetActive(true);

        UIWaitingResponseWnd.OpenResponseWnd(0.4f, false, string.Empty);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(Background).onClick = _BackBtnOnClick;
    }

    private void _BackBtnOnClick(GameObject go)
    {
        // With a parent controller the panel goes back through it. Without one, the resident
        // WND_COLLECTHERO window is destroyed through the window manager.
        if (_GetController().GetParent() != null)
        {
            _GetController().GetParent().Back();
        }
        else
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_COLLECTHERO);
        }
        
        if (AllWndInstance.Instance.MainWndInstance.CanTeamLevelUp())
        {
            AllWndInstance.Instance.MainWndInstance.CheckTeamLevelUp();
        }

    }

    public void SetData()
    {
        // The division is guarded, so a maximum of 0 leaves the slider unchanged while the label
        // and description are still written. For example, 3 of 10 gives a slider value of 0.3 and
        // the label "3/10".
        if (AllWndInstance.Instance.UICollectHeroWndInstance.servantClipMaxCount != 0)
            Slider.value = AllWndInstance.Instance.UICollectHeroWndInstance.CurrentHeroClipCount / (float)AllWndInstance.Instance.UICollectHeroWndInstance.servantClipMaxCount;
        CollectProgressLabel.text = AllWndInstance.Instance.UICollectHeroWndInstance.CurrentHeroClipCount + "/" + AllWndInstance.Instance.UICollectHeroWndInstance.servantClipMaxCount;
        CollectDesc.text = string.Format(_GetTextName(682), AllWndInstance.Instance.UICollectHeroWndInstance.servantClipMaxCount);
    }
}
