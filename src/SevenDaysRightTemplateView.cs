/*
 * Holds inspector-assigned references for a seven-day template view: icon, progress labels, reward
 * grid and labels, claim button and received marker, with no logic.
 */
using UnityEngine;

/// <summary>
/// 七日系列模板界面
/// </summary>
public class SevenDaysRightTemplateView : MonoBehaviour {
    public UITexture IconTexture;
    public UILabel LblProgressDesc;
    public UILabel LblProgress;
    public UILabel LblRewardPre;
    public UILabel[] LblRewardValues;
    public UIGrid RewardGrid;
    public GameObject BtnGet;
    public GameObject BtnUnused;
    public UILabel LblBtnGet;
    public GameObject ReceiveState;
}
