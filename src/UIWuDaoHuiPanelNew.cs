using UnityEngine;

/// <summary>
/// Bracket panel of the martial tournament with the tier icon (StageIcon) and the centre reward
/// box (theRewardBoxSprite, CenterBoxEffectObj). A new bracket slides in from the right while the
/// old one slides out to the left and is then removed.
/// </summary>
public class UIWuDaoHuiPanelNew : UIWuDaoHuiPanel
{
    private const float SLIDE_DISTANCE = 1000f;
    private const float SLIDE_TIME = 0.3f;

    public UISprite StageIcon;
    public UISprite theRewardBoxSprite;
    public GameObject CenterBoxEffectObj;

    public void SlideIn()
    {
        Vector3 target = transform.localPosition;
        transform.localPosition = target + new Vector3(SLIDE_DISTANCE, 0f, 0f);
        iTween.MoveTo(gameObject, iTween.Hash("position", target, "islocal", true, "time", SLIDE_TIME));
    }

    public void SlideOut()
    {
        Vector3 target = transform.localPosition - new Vector3(SLIDE_DISTANCE, 0f, 0f);
        iTween.MoveTo(gameObject, iTween.Hash("position", target, "islocal", true, "time", SLIDE_TIME,
            "oncompletetarget", gameObject, "oncomplete", "_OnSlideOutEnd"));
    }

    private void _OnSlideOutEnd()
    {
        NGUITools.Destroy(gameObject);
    }
}
