/*
 * Fills one row of the guild dungeon ranking: rank icon or number, hero portrait, level, name,
 * score title and a bar scaled to the top score. RefreshData takes a 0-based index; the row at
 * index 0 stores its score on the ranking manager, and every row sizes its bar from that value.
 * InitDragPanel must set the manager before RefreshData. Clicking the portrait asks the server for
 * another player's data.
 */
using UnityEngine;

public class UnionLevelItemRankItem : BaseWinCompBehavior
{
    public FactionSpaceRankProperty Data { get; private set; }

    public int TheIndex { get; set; }

    public int rankNum;
    public UILabel rankLb;
    public UISprite top3_RankSprte;

    public UITexture playerHeroIcon;
    public UILabel playerLvLb;
    public UILabel playerNameLb;

    public UILabel rankConditionTitleLb;
    public UILabel rankConditionValueLb;

    public UISprite progressFrontBg;
    public UISprite progressBackgroundBg;

    private string theFristRankIconName = "DiYiMing";
    private string theSecondRankIconName = "DiErMing";
    private string theThirdRankIconName = "DiSanMing";
    /// <summary>
    /// 滑动列表
    /// </summary>
    private UnionLevelItemRank theScrollViewMgr;

    private void Awake()
    {
        UIEventListener.Get(playerHeroIcon.gameObject).onClick = (GameObject go) =>
        {
            // The local player's own row does nothing; any other row requests that player's simple
            // data.
            FactionSpaceRankProperty data = Data;
            if (data.PlayerID == Player.LocalPlayerID)
            {
                return;
            }
            PlayerCellInvoker.PlayerRequestTargetPlayerSimpleData(Player.LocalPlayer, Data.PlayerID);
            return;
        };
    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    public void RefreshData(FactionSpaceRankProperty theData,int indexForRank)
    {
        Data = theData;

        // The list index is 0-based, so index 0 is shown as rank 1.
        RankNumHandle(indexForRank + 1);

        // The portrait texture name is "UINPCBIG_" plus the icon name of the shown hero.
        playerHeroIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture("UINPCBIG_" + ViSealedDB<HeroStruct>.Data(Data.ShowHeroID).IconName);
        playerLvLb.text = "Lv." + Data.PlayerLevel.ToString();
        playerNameLb.text = Data.PlayerName.ToString();

        ConditionTitleLbHandle();

        // Only the first row writes the top score; the other rows use whatever the manager holds
        // when they are drawn.
        if (indexForRank == 0)
        {
            theScrollViewMgr.CurrLevelTopOneScroeValue = Data.RankScore; 
        }

        float theProgressValue = theScrollViewMgr.GetThePercentForRankScore(Data.RankScore);

        // Width is rounded down, e.g. ratio 0.25 on a 200 wide background gives 50.
        progressFrontBg.width = UnityEngine.Mathf.FloorToInt(theProgressValue * progressBackgroundBg.width);

        // A score above the stored top gives a ratio over 1, so the bar is clamped to the
        // background width.
        if (progressFrontBg.width > progressBackgroundBg.width)
        {
            progressFrontBg.width = progressBackgroundBg.width;
        }

    }

    /// <summary>
    /// 排名条件标题的切换
    /// </summary>
    private void ConditionTitleLbHandle()
    {
        // A zero score returns early and leaves both labels with their earlier text.
        if (Data.RankScore == 0)
        {
            return;
        }

        FactionFightSpaceType theSpaceName = AllWndInstance.Instance.UIUnionCopyWndInstance.GetFactionFightSpaceType;

        string theShowTitle = string.Empty;


        // The title comes from the window's current fight type with the "{0}" placeholder removed;
        // any other type gives an empty title.
        switch (theSpaceName)
        {
            case FactionFightSpaceType.FACTION_COPY_DAMAGE_SPACE:
                theShowTitle = _GetTextName(104480).Replace("{0}", string.Empty);
                break;
            case FactionFightSpaceType.FACTION_COPY_KILL_MONSTER_NUMBER_SPACE:
                theShowTitle = _GetTextName(51512).Replace("{0}", string.Empty);
                break;
            case FactionFightSpaceType.FACTION_COPY_ESCAPE_THUNDER_SPACE:
                theShowTitle = _GetTextName(51513).Replace("{0}", string.Empty);
                break;
            case FactionFightSpaceType.FACTION_COPY_OPEN_REWARDBOX_SPACE:
                theShowTitle = _GetTextName(51514).Replace("{0}", string.Empty);
                break;

        }

        rankConditionTitleLb.text = theShowTitle;
        rankConditionValueLb.text = Data.RankScore.ToString();
    }


    /// <summary>
    /// 前三名显示图标，其余显示名次数字
    /// </summary>
    /// <param name="theRankNum"></param>
    private void RankNumHandle(int theRankNum)
    {
        // Both markers are hidden first, so only the rank icon or only the number ends up visible.
        top3_RankSprte.gameObject.SetActive(false);
        rankLb.gameObject.SetActive(false);

        if (theRankNum == 1)
        {
            showRankTop3(theFristRankIconName);
        }else if (theRankNum == 2)
        {
            showRankTop3(theSecondRankIconName);
        }else if (theRankNum == 3)
        {
            showRankTop3(theThirdRankIconName);
        }else
        {
            showRankNotTop3(theRankNum);
        }
    }


    private void showRankTop3( string spriteName)
    {
        top3_RankSprte.spriteName = spriteName;
        top3_RankSprte.gameObject.SetActive(true);
    }

    private void showRankNotTop3(int rank)
    {
        rankLb.text = rank.ToString();
        rankLb.gameObject.SetActive(true);
    }

    /// <summary>
    /// 接收排行榜列表传过来的  滚动列表的  数据
    /// </summary>
    public void InitDragPanel( UnionLevelItemRank ScrollViewMgr )
    {
        // Must be called before RefreshData, which reads and writes the top score through this
        // reference.
        theScrollViewMgr = ScrollViewMgr;
    }
}
