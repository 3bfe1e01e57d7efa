/*
 * One node of the tech tree. It shows the tech's name, level, quality frame color and icon, plus a
 * fill mask for techs that have not been learned yet and an optional recommend label. The tree
 * sets mType and mData before it calls RefreshTechItem. mType does two jobs: it indexes
 * TechExpNodeList in the level rows and it picks the icon sprite. Awake sets placeholder texts and
 * hides the level label.
 */
using UnityEngine;

public class UnionTechItem : MonoBehaviour
{
	public UISprite QualityFrameIcon;
	public UISprite TechIcon;
	public UILabel TechNameLb;
	public UILabel TechLevelLb;
	
	public FactionTechProperty mData;
	public FactionTechType mType;
	
	//科技项背景
	public UISprite backSprite;
	//锁图标
	public UISprite lockSprite;
	//科技等级为0的时候的遮罩物体
	public UISprite localMaskSprite;
	
	//没有捐献时显示
	public UILabel recommendLb;
	
	public void showRecommendLb()
	{
		recommendLb.gameObject.SetActive(true);
	}
	public void hideRecommendLb()
	{
		recommendLb.gameObject.SetActive(false);
	}
	
	private GameObject mGameObj;

    /// <summary>
    /// RefreshTechItem writes TechLevelLb.text but never reactivates the label that is hidden here.
    /// </summary>
    void Awake()
    {
        TechNameLb.text = ViSealedDB<UITextStruct>.Data(106810).Name;
        recommendLb.text = ViSealedDB<UITextStruct>.Data(106820).Name;
        TechLevelLb.gameObject.SetActive(false);
    }


    /// <summary>
    /// 更新科技列表
    /// </summary>
    public void RefreshTechItem()
    {
        // Key of the row for the next level. Its TechNeedExp gives the exp needed for level 0
        // techs and drives the mask fill.
        int nexLvKey = mData.TechLevel + 1;

        FactionTechnologyStruct currTechData = null;
        FactionTechnologyStruct nextTechData = null;

        // No rows are looked up for the not-open type. Its name comes from a UI text row further
        // down, and no mask fill is computed for it.
        if (mType != FactionTechType.TECH_TYPE_NOTOPEN)
        {
            // The rows are looked up by ID, the level; when no current row exists the name comes
            // from the next-level row and the level shows as 0.
            currTechData = ViSealedDB<FactionTechnologyStruct>.GetData(mData.TechLevel);
            nextTechData = ViSealedDB<FactionTechnologyStruct>.GetData(nexLvKey);
            if (currTechData != null)
            {
                // mType is cast to an int index into TechExpNodeList, so the enum values and the
                // list order must match.
                TechNameLb.text = currTechData.TechExpNodeList[(int)mType].TechName;
                this.SetIconFrameColor(currTechData.TechExpNodeList[(int)mType].TechColor);

                TechLevelLb.text = mData.TechLevel.ToString();
            }
            else
            {
                TechNameLb.text = nextTechData.TechExpNodeList[(int)mType].TechName;
                TechLevelLb.text = "0";
                localMaskSprite.gameObject.SetActive(true);
            }
        }

        // Level 0 shows a mask whose fill is 1 minus exp over the next row's TechNeedExp. For
        // example, exp 30 of 120 gives 0.75, so the mask shrinks as exp grows. From level 1 upward
        // the mask is hidden, overriding the activation in the branch above.
        if (mData.TechLevel < 1)
        {
            localMaskSprite.gameObject.SetActive(true);
            if (mType != FactionTechType.TECH_TYPE_NOTOPEN)
            {
                localMaskSprite.fillAmount = 1 - (mData.TechExp / (float)nextTechData.TechExpNodeList[(int)mType].TechNeedExp);
            }
        }
        else
        {
            localMaskSprite.gameObject.SetActive(false);
        }


        if (mType == FactionTechType.TECH_TYPE_NOTOPEN)
        {
            // Sprite names are "0" followed by a number. Not-open uses "099"; the other types use
            // type+1, so type 0 gives "01" and type 9 gives "010".
            TechIcon.spriteName = string.Format("0{0}", 99);
            TechNameLb.text = ViSealedDB<UITextStruct>.Data(106840).Name;
        }
        else
        {
            TechIcon.spriteName = string.Format("0{0}", (int)mType + 1);
        }
    }

    /// <summary>
    /// A null or empty string leaves the frame color unchanged. Otherwise brackets are trimmed from
    /// both ends, so "[ff0000]" becomes "ff0000", and the result is converted.
    /// </summary>
    private void SetIconFrameColor(string colorstr)
    {
        if (string.IsNullOrEmpty(colorstr))return;

        colorstr = colorstr.Trim(new char[] { '[' });
        colorstr = colorstr.Trim(new char[] { ']' });

        this.QualityFrameIcon.color = UICommonItemHeadComponent.ConvertColor(colorstr);
    }

    /// <summary>
    /// Looks up gameObject on first access and reuses the cached value afterwards.
    /// </summary>
    public GameObject MyGameObj
    {
        get
        {
            if (mGameObj == null)
            {
                mGameObj = this.gameObject;
            }
            return mGameObj;
        }
    }
}
