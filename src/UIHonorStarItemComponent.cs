/*
 * Draws one honor level card from the DesignationStruct given to setData: the name, icon texture,
 * rank background, a star row and at most one effect. IDs are grouped three to a colour tier, and
 * the position within a tier sets how many stars light.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIHonorStarItemComponent : MonoBehaviour
{
    [SerializeField]
    private UILabel NameLabel;
    [SerializeField]
    private UITexture IconTexture;
    [SerializeField]
    private UISprite RankSprite;
    [SerializeField]
    private List<UISprite> StarIcons;
    [SerializeField]
    private List<GameObject> Effects;

    private DesignationStruct honorStruct;

    public void setData(DesignationStruct honorStruct)
    {
        this.honorStruct = honorStruct;
        initView();
    }

    public void initView()
    {
        if (Effects != null)
        {
            for (int i = 0; i < Effects.Count; i++)
            {
                // All effects start off, so at most the one chosen at the end is visible.
                Effects[i].SetActive(false);
            }
        }
        int honorId = honorStruct.ID;
        // IDs above HonorStarUpMax show a blank card: the Honor_0 icon, with the name, stars and
        // rank background hidden.
        if (honorId > ConstValue.HonorStarUpMax.Value)
        {
            IconTexture.textureName = SysInfosVars.GetPNGFileName(string.Format("Honor_{0}", 0));
            NameLabel.gameObject.SetActive(false);
            for (int i = 0; i < StarIcons.Count; i++)
            {
                UISprite starIcon = StarIcons[i];
                starIcon.gameObject.SetActive(false);
            }
            if (RankSprite != null)
            {
                RankSprite.gameObject.SetActive(false);
            }

            return;
        }
        
        NameLabel.text = honorStruct.Name;
        // Tier = (id-1)/3+1 and lit stars = (id-1)%3+1. Example: id 5 gives tier 2 and 2 stars, so
        // the first two stars take the tier colour, the rest use XingQuSe, and Effects[1] turns
        // on. For id 0, C# integer division gives tier 1 and 0 stars, so every star is greyed and
        // no effect shows.
        int qulity = UICommonItemHeadComponent.ConvertRankToColorRank((honorId - 1) / 3 + 1);
        ColorStruct colorStruct = ViSealedDB<ColorStruct>.Data(qulity);
        honorId = (honorId - 1) % 3 + 1;

        for (int i = 0; i < StarIcons.Count; i++)
        {
            UISprite starIcon = StarIcons[i];
            if (i < honorId)
            {
                starIcon.spriteName = string.Format("xing_{0}", colorStruct.Rank);
            }
            else
            {
                starIcon.spriteName = "XingQuSe";
            }
        }

        if (RankSprite != null)
        {
            RankSprite.spriteName = string.Format("bg_{0}", colorStruct.Rank);
        }
        IconTexture.textureName = SysInfosVars.GetPNGFileName(string.Format("Honor_{0}", colorStruct.Rank));

        if (honorId > 0)
        {
            // The effect index is lit stars minus 1, used only when that many effects exist.
            if (Effects != null && Effects.Count >= honorId)
            {
                Effects[honorId - 1].SetActive(true);
            }
        }

    }
}
