/*
 * Builds one row of an activity leaderboard. init caches the child widgets by their paths under
 * the row and wires the button click. Each SetData overload then fills the row from one kind of
 * ranking record. The overloads differ only in the title text entry and in which record value goes
 * in the value label. SetRankLabel shows a medal sprite for the top three and a plain number
 * otherwise. init must run before SetData or a click, because every widget field is only assigned
 * there.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityRankItemComponent : MonoBehaviour
{
    /// <summary>
    /// Only one of RankIconSprite and RankLabel is visible at a time; SetRankLabel toggles them.
    /// </summary>
    UISprite RankIconSprite;                //排行榜标识图片
    UILabel RankLabel;                      //排名数字
    UILabel NameLabel;                      //名字
    UILabel LevelLabel;                     //等级
    UILabel Label_RankDes;                  //标题
    UILabel Label_RankValue;                //排行

    UITexture RoleIcon;                     //头像
    GameObject HeadContainer;               //头像容器
    
    GameObject BtnGet;                      //获取按钮
    
    /// <summary>
    /// Set by every SetData overload and read by the click handler; it stays 0 until SetData runs.
    /// </summary>
    ulong PlayerID;                         //玩家ID
    /// <summary>
    /// Reset to 0 by every SetData overload.
    /// </summary>
    uint HeroID;                            //侠客ID

    /// <summary>
    /// Each Find path must exist under this row, or GetComponent is called on null and init throws
    /// before the listener is added.
    /// </summary>
    public void init()
    {
        RankIconSprite = this.transform.Find("RankIconSprite").GetComponent<UISprite>();
        RankLabel      = this.transform.Find("RankLabel").GetComponent<UILabel>();
        NameLabel      = this.transform.Find("NameLabel").GetComponent<UILabel>();
        LevelLabel     = this.transform.Find("headBG/Level").GetComponent<UILabel>();
        Label_RankDes  = this.transform.Find("Label_RankDes").GetComponent<UILabel>();
        Label_RankValue= this.transform.Find("Label_RankValue").GetComponent<UILabel>();
        
        RoleIcon       = this.transform.Find("headBG/headIcon").GetComponent<UITexture>();
        BtnGet         = this.transform.Find("Btn/BtnGet").gameObject;

        AddEventListener();
    }

    private void AddEventListener()
    {
        // onClick is assigned rather than added to, so calling init again replaces the handler
        // instead of stacking a second one.
        UIEventListener.Get(BtnGet).onClick = _OnItemClick;
    }

    private void _OnItemClick(GameObject go)
    {
        // PlayerID is unsigned, so this only filters out 0, which is the value before any SetData.
        if (PlayerID > 0)
        {
            // The detail request is sent with an empty id list as its third argument.
            List<uint> empty = new List<uint>();
            PlayerCellInvoker.PlayerRequestTargetPlayerDetailData(Player.LocalPlayer, PlayerID, empty);
        }
    }

    /// <summary>
    /// Level ranking: the title comes from text entry 694, and the value column repeats
    /// PlayerLevel, which the level label also shows.
    /// </summary>
    public void SetData(int rank, LevelRankProperty property)
    {
        this.HeroID         = 0;
        this.PlayerID       = property.PlayerID;
        // Naming the row after its rank, e.g. "7", lets a parent find or sort rows by name.
        this.gameObject.name = rank.ToString();

        SetRankLabel(rank);
		
        NameLabel.text      = property.PlayerName;
        LevelLabel.text     = string.Format("Lv.{0}", property.PlayerLevel);
        Label_RankDes.text  = string.Format(ViSealedDB<UITextStruct>.Data(694).Name);
        Label_RankValue.text= property.PlayerLevel.ToString();
        // The portrait is only replaced when the hero entry exists, so a reused row with an
        // unknown ServantID keeps its previous texture.
        HeroStruct herodata = ViSealedDB<HeroStruct>.Data(property.ServantID);
        if (herodata != null)
            RoleIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}", "UINPCBIG_", herodata.IconName));
    }

    /// <summary>
    /// Total fight power ranking: title text 693, and the value column shows TotalFightPower.
    /// </summary>
    public void SetData(int rank, TotalFightRankProperty property)
    {
        this.HeroID = 0;
        this.PlayerID = property.PlayerID;
        this.gameObject.name = rank.ToString();

        SetRankLabel(rank);

        NameLabel.text = property.PlayerName;
        LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
        Label_RankDes.text = string.Format(ViSealedDB<UITextStruct>.Data(693).Name);
        Label_RankValue.text = property.TotalFightPower.ToString();
        HeroStruct herodata = ViSealedDB<HeroStruct>.Data(property.ServantID);
        if (herodata != null)
            RoleIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}", "UINPCBIG_", herodata.IconName));
    }

    /// <summary>
    /// Craft ranking: title text 695, and the value column shows MaxCraftStage.
    /// </summary>
    public void SetData(int rank, CraftRankProperty property)
    {
        this.HeroID = 0;
        this.PlayerID = property.PlayerID;
        this.gameObject.name = rank.ToString();

        SetRankLabel(rank);

        NameLabel.text = property.PlayerName;
        LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
        Label_RankDes.text = string.Format(ViSealedDB<UITextStruct>.Data(695).Name);
        Label_RankValue.text = property.MaxCraftStage.ToString();
        HeroStruct herodata = ViSealedDB<HeroStruct>.Data(property.ServantID);
        if (herodata != null)
            RoleIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}", "UINPCBIG_", herodata.IconName));
    }

    /// <summary>
    /// Round fight ranking: title text 698, and the value column shows PlayerRoundScore.
    /// </summary>
    public void SetData(int rank, RoundFightRankProperty property)
    {
        this.HeroID = 0;
        this.PlayerID = property.PlayerID;
        this.gameObject.name = rank.ToString();

        SetRankLabel(rank);

        NameLabel.text = property.PlayerName;
        LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
        Label_RankDes.text = string.Format(ViSealedDB<UITextStruct>.Data(698).Name);
        Label_RankValue.text = property.PlayerRoundScore.ToString();
        HeroStruct herodata = ViSealedDB<HeroStruct>.Data(property.ServantID);
        if (herodata != null)
            RoleIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}", "UINPCBIG_", herodata.IconName));
    }

    /// <summary>
    /// Wudao ranking: title text 697, and the value column shows FightWinCount.
    /// </summary>
    public void SetData(int rank, WudaoFightRankProperty property)
    {
        this.HeroID = 0;
        this.PlayerID = property.PlayerID;
        this.gameObject.name = rank.ToString();

        SetRankLabel(rank);

        NameLabel.text = property.PlayerName;
        LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
        Label_RankDes.text = string.Format(ViSealedDB<UITextStruct>.Data(697).Name);
        Label_RankValue.text = property.FightWinCount.ToString();
        HeroStruct herodata = ViSealedDB<HeroStruct>.Data(property.ServantID);
        if (herodata != null)
            RoleIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}", "UINPCBIG_", herodata.IconName));
    }

    // 设置排行榜前三的标识
    void SetRankLabel(int rank)
    {
        // Any rank below 4 takes the sprite branch, including 0 and negative ranks, which get an
        // empty sprite name from RankSpriteName. For example, rank 2 shows "DiErMing" with the
        // number hidden, while rank 10 hides the sprite and shows "10".
        if (rank < 4)
        {
            RankIconSprite.gameObject.SetActive(true);
            RankLabel.gameObject.SetActive(false);
            RankIconSprite.spriteName = RankSpriteName(rank);
            // MakePixelPerfect resets the sprite to its native size, so the 0.8 scale is applied
            // afterwards to keep it from being overwritten.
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
        // Only ranks 1, 2 and 3 have medal names; every other value maps to an empty string.
        switch(rank)
        {
            case 1:
                sprite          = "DiYiMing";
                break;
			case 2:
                sprite          = "DiErMing";
				break;
			case 3:
                sprite          = "DiSanMing";
				break;
            default:
                sprite          = string.Empty;
                break;
        }
        return sprite;
    }

    void initHeadView(uint servantTemplateId, int servantStar = 0)
    {
    }
}
