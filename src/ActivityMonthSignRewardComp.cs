/*
 * Card panel: Show runs the base Show, then fills one item as the month card and the other as the
 * lifetime card; Hide only deactivates the GameObject.
 */
using UnityEngine;

public class ActivityMonthSignRewardComp : ActivityScriptManager
{
    /// <summary>
    /// The values are used as the item's myType, and they select the branch in
    /// ActivityMonthSignRewardItem.SetData.
    /// </summary>
    public enum MonthCardType : int
    {
        MonthCard = 0,
        LifeCard = 1,
    }

    public ActivityMonthSignRewardItem monthCard;
    public ActivityMonthSignRewardItem foreverCard;

    public override void AddReference()
    {

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void Show()
    {
        base.Show();
        monthCard.SetData(MonthCardType.MonthCard);
        foreverCard.SetData(MonthCardType.LifeCard);

    }

    public virtual void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    private void OnReceiveStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        
    }
}
