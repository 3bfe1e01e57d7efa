using UnityEngine;

/// <summary>
/// Panel of the swipe guide page: shows the hint text of the page's GuideTemplateTypeSwipe row at
/// the row's position. MaunalPosition is the world position of the character the player is asked
/// to drag; the level logic sets it before triggering the page.
/// </summary>
public class UISwipeComponent : BaseWinPanel
{
    public static Vector3 MaunalPosition = Vector3.zero;

    private UILabel _hitTextLabel;

    public override void AddReference()
    {
        base.AddReference();
        Transform hitText = transform.Find("HitText");
        _hitTextLabel = hitText != null ? hitText.GetComponent<UILabel>() : null;
    }

    /// <summary>
    /// A page without a swipe row leaves the hint as it was.
    /// </summary>
    public void SetData(GuidePageStruct page)
    {
        GuideTemplateTypeSwipe swipe = ViSealedDB<GuideTemplateTypeSwipe>.GetData(page.ID);
        if (swipe == null || _hitTextLabel == null)
        {
            return;
        }
        _hitTextLabel.text = swipe.HitTextContent;
        _hitTextLabel.transform.localPosition = new Vector3(swipe.HitTextPosX, swipe.HitTextPosY, 0f);
    }
}
