/*
 * Shows the result of a claimed red packet as a line of four text parts followed by a reward icon,
 * centred as a group. SetData fills and lays out the labels, then starts two coroutines. One
 * reveals the content after 2 seconds, and the other destroys the resident window after 4 seconds.
 * Content and its background stay hidden from AddReference until that reveal.
 */
using UnityEngine;
using System.Collections;

public class UIRedPacketRewardComponent : BaseSubPanelComp
{
    GameObject ButtonContinue;
    GameObject Content;
    UILabel ContentLabel1;
    UILabel ContentLabel2;
    UILabel ContentLabel3;
    UILabel ContentLabel4;
    UISprite RewardIcon;
    UILabel TimeLabel;

    GameObject ContentBG;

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
        ButtonContinue = transform.Find("Cover/Background").gameObject;
        Content = transform.Find("AnchorCenter/Content").gameObject;
        ContentLabel1 = transform.Find("AnchorCenter/Content/ContentLabel1").GetComponent<UILabel>();
        ContentLabel2 = transform.Find("AnchorCenter/Content/ContentLabel2").GetComponent<UILabel>();
        ContentLabel3 = transform.Find("AnchorCenter/Content/ContentLabel3").GetComponent<UILabel>();
        ContentLabel4 = transform.Find("AnchorCenter/Content/ContentLabel4").GetComponent<UILabel>();
        RewardIcon = transform.Find("AnchorCenter/Content/Reward").GetComponent<UISprite>();
        TimeLabel = transform.Find("AnchorCenter/BG/GoOnLabel/TimeLabel").GetComponent<UILabel>();
        ContentBG = transform.Find("AnchorCenter/BG").gameObject;
        // Hidden until ShowItemsReward turns them on.
        Content.gameObject.SetActive(false);
        ContentBG.gameObject.SetActive(false);
    }


    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(string RedPacketPlayerName, string RedPacketType, int RewardType, int RewardCount)
    {
        ContentLabel1.text = _GetTextName(677);
        ContentLabel2.text = string.Format(_GetTextName(678), RedPacketPlayerName);
        ContentLabel3.text = string.Format(_GetTextName(679), RedPacketType);
        ContentLabel4.text = string.Format(_GetTextName(680), RewardCount);

        // RewardType 1 and 2 pick different currency sprites; other values leave the sprite as it
        // was.
        if (RewardType == 1)
        {
            RewardIcon.spriteName = "UIITEMTEXTURE_YinBi";
        }
        else if (RewardType == 2)
        {
            RewardIcon.spriteName = "UIITEMTEXTURE_YuanBao";
        }

        // Labels are placed left to right by adding up the widths before them: widths 100, 120, 80
        // and 60 give x positions of 0, 100, 220 and 300.
        ContentLabel1.gameObject.transform.localPosition =
            new Vector3(0, ContentLabel1.gameObject.transform.localPosition.y, ContentLabel1.gameObject.transform.localPosition.z);
        ContentLabel2.gameObject.transform.localPosition =
            new Vector3(ContentLabel1.width, ContentLabel2.gameObject.transform.localPosition.y, ContentLabel2.gameObject.transform.localPosition.z);
        ContentLabel3.gameObject.transform.localPosition =
            new Vector3(ContentLabel1.width + ContentLabel2.width, ContentLabel3.gameObject.transform.localPosition.y, ContentLabel3.gameObject.transform.localPosition.z);
        ContentLabel4.gameObject.transform.localPosition =
            new Vector3(ContentLabel1.width + ContentLabel2.width + ContentLabel3.width, ContentLabel4.gameObject.transform.localPosition.y, ContentLabel4.gameObject.transform.localPosition.z);

        // Total label width, 360 in the example above; the icon then sits 2 units past it, at 362.
        float ContentLabelOffset = ContentLabel1.width + ContentLabel2.width + ContentLabel3.width + ContentLabel4.width;

        RewardIcon.gameObject.transform.localPosition =
                new Vector3(ContentLabelOffset + 2, RewardIcon.gameObject.transform.localPosition.y, RewardIcon.gameObject.transform.localPosition.z);


        // Shifts the group left by half its width, counting the icon and 8 units of padding. With
        // an icon 40 wide, x is -(360+40+8)/2 = -204.
        Content.gameObject.transform.localPosition =
            new Vector3(-(ContentLabelOffset + RewardIcon.width + 8) / 2, 0, 0);

        // Both coroutines start together, so the window closes 2 seconds after its content
        // appears.
        StartCoroutine(ShowItemsReward(2f));
        StartCoroutine(ShowItemsEnumerator(4f));
    }


    IEnumerator ShowItemsReward(float Time = 0)
    {
        yield return new WaitForSeconds(Time);
        Content.gameObject.SetActive(true);
        ContentBG.gameObject.SetActive(true);
        yield return null;
    }
    IEnumerator ShowItemsEnumerator(float autoCloseTime = 0)
    {
        yield return new WaitForSeconds(autoCloseTime);
        BackBtnOnClick(null);
        yield return null;
    }

    

    /// <summary>
    /// Destroys the resident reward window; the auto-close coroutine calls it with a null argument.
    /// </summary>
    public void BackBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_REDPACKET_REWARD);
    }


}
