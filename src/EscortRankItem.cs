/*
 * Fills one row of the cornucopia score ranking: the portrait comes from the "UINPCBIG_" prefix
 * joined to the shown hero's icon name, and the labels get the player's name, level, VIP level,
 * fight power and score.
 */
using UnityEngine;

public class EscortRankItem : BaseWinCompBehavior
{

    public UISprite RankNumSprite;
    public UILabel RankNumLb;
    public UITexture headIcon;
    public UILabel NameLb;
    public UILabel LevelLb;
    public UILabel VipLvLb;
    public UILabel TotalPowerLb;
    public UILabel ScoreRankLb;  //{0}分

    public void SetData(CornucopiaRankProperty data,int index)
    {
        var heroStruct = data;
        headIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("{0}{1}", "UINPCBIG_", ViSealedDB<HeroStruct>.Data(heroStruct.ShowHeroID).IconName));
        NameLb.text =heroStruct.PlayerName;
        LevelLb.text = "Lv." + heroStruct.PlayerLevel;
        VipLvLb.text = "V" + heroStruct.VipLevel;
        TotalPowerLb.text = _GetTextName(102480) + heroStruct.FightPower;
        ScoreRankLb.text =string.Format( _GetTextName(267), heroStruct.CornucopiaScore);
        // The list index is zero-based, so the +1 makes row 0 show rank 1.
        RankNumHandle(index + 1, RankNumSprite, RankNumLb);
        // RankNumHandle decides whether the sprite or the label shows the rank, and only an active
        // sprite is resized. It is resized to its source art first and then scaled to 0.8, so the
        // pixel-perfect pass cannot undo the scale.
        if (RankNumSprite.gameObject.activeInHierarchy)
        {
            RankNumSprite.MakePixelPerfect();
            RankNumSprite.transform.localScale = new Vector3(0.8f, 0.8f, 1); 
        }
    }
}
