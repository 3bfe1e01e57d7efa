/*
 * Builds one row of the recharge leaderboard. init caches the child widgets by path, and SetData
 * fills in the player's name, level, previous and current VIP level, fight power and portrait. The
 * top three ranks show a medal sprite instead of a number. Unlike the activity rank row, no click
 * listener is registered. init must run before SetData, because the widget fields are only
 * assigned there.
 */
using UnityEngine;

public class ActivityVIPRankItemComponent : MonoBehaviour
{
    UISprite RankIconSprite;                //排行榜标识图片
    UILabel RankLabel;                      //排名数字
    UILabel NameLabel;                      //名字
    UILabel LevelLabel;                     //等级
    UILabel Label_VIPDes;                   //标题

    UITexture RoleIcon;                     //头像

    /// <summary>
    /// Filled from LastVipLevel; RoleCurrentVipLabel below is filled from NowVipLevel.
    /// </summary>
    UILabel RoleVipLabel;                   //昨日VIP
    UILabel RoleCurrentVipLabel;            // 今日VIP

    
    UILabel Label_PowerDes;                 //战力名称
    UILabel Label_PowerValue;               //战力数值

   

    ulong PlayerID;                         //玩家ID
    uint HeroID;                            //侠客ID

    /// <summary>
    /// A missing path makes GetComponent run on null, and init throws at that widget.
    /// </summary>
    public void init()
    {
        RankIconSprite = this.transform.Find("RankIconSprite").GetComponent<UISprite>();
        RankLabel = this.transform.Find("RankLabel").GetComponent<UILabel>();
        NameLabel = this.transform.Find("NameLabel").GetComponent<UILabel>();
        LevelLabel = this.transform.Find("headBG/Level").GetComponent<UILabel>();
        Label_VIPDes = this.transform.Find("Label_VIPDes").GetComponent<UILabel>();

        RoleIcon = this.transform.Find("headBG/headIcon").GetComponent<UITexture>();

        RoleVipLabel = this.transform.Find("VipContainer/RoleVipLabel").GetComponent<UILabel>();
        RoleCurrentVipLabel = this.transform.Find("VipContainer/RoleCurrentVipLabel").GetComponent<UILabel>();

        Label_PowerDes = this.transform.Find("Label_PowerDes").GetComponent<UILabel>();
        Label_PowerValue = this.transform.Find("Label_PowerValue").GetComponent<UILabel>();
        
    }

    /// <summary>
    /// PlayerID and HeroID are stored just as in the other rank rows, though no handler here reads
    /// them.
    /// </summary>
    public void SetData(int rank, RechargeRankProperty property)
    {
        this.HeroID = 0;
        this.PlayerID = property.PlayerID;
        this.gameObject.name = rank.ToString();

        SetRankLabel(rank);

        NameLabel.text = property.PlayerName;
        LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
        RoleVipLabel.text = property.LastVipLevel.ToString();
        RoleCurrentVipLabel.text = property.NowVipLevel.ToString();
        Label_PowerValue.text = property.FightPower.ToString();
        // With no hero entry for ServantID, the previous portrait texture stays in place.
        HeroStruct herodata = ViSealedDB<HeroStruct>.Data(property.ServantID);
        if (herodata != null)
            RoleIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}", "UINPCBIG_", herodata.IconName));

    }

    // 设置排行榜前三的标识
    void SetRankLabel(int rank)
    {
        // Ranks below 4, including 0 or negatives, show the sprite, e.g. rank 3 shows "DiSanMing"
        // and rank 5 shows "5". Out-of-range ranks get an empty sprite name.
        if (rank < 4)
        {
            RankIconSprite.gameObject.SetActive(true);
            RankLabel.gameObject.SetActive(false);
            RankIconSprite.spriteName = RankSpriteName(rank);
            RankIconSprite.MakePixelPerfect();
            RankIconSprite.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else
        {
            RankIconSprite.gameObject.SetActive(false);
            RankLabel.gameObject.SetActive(true);
            RankLabel.text = rank.ToString();
        }
    }

    string RankSpriteName(int rank)
    {
        string sprite;
        // Ranks 1 to 3 map to medal sprite names; anything else maps to an empty string.
        switch (rank)
        {
            case 1:
                sprite = "DiYiMing";
                break;
            case 2:
                sprite = "DiErMing";
                break;
            case 3:
                sprite = "DiSanMing";
                break;
            default:
                sprite = string.Empty;
                break;
        }
        return sprite;
    }
}
