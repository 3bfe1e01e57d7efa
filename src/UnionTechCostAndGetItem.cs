/*
 * A single donation option row. It holds the cost row ID, whether the cost is paid in cash, the
 * cost amount, and labels for the exp, union money and contribution that the donation grants.
 * RefreshDisplay fills the gain labels and stores the cash flag and cost. SetCostStyle later
 * writes those stored values into an icon and label that belong to another component.
 */
using UnityEngine;

public class UnionTechCostAndGetItem : MonoBehaviour
{
    //捐献ID
    public int DonateCostID;
    //消耗
    //是否是元宝
    public bool IsCash;
    //单个消耗数量
    public int CostNum { get; private set; }
    //选中框
    public UISprite SelectFrameIcon;
    public UISprite SelectedIcon;
    //消耗ICON
    public UISprite CostIcon;
    public UILabel CostLb;

    public UILabel CanGetLb;
    public UISprite ExpIcon;
    public UILabel ExpLb;
    public UISprite UnionMoneyIcon;
    public UILabel UnioniMoneyLb;
    public UISprite ContributionIcon;
    public UILabel ContributionLb;

    private string CoinSpriteName = "UIITEMTEXTURE_YinBi";
    private string CashSpriteName = "UIITEMTEXTURE_YuanBao";
    private GameObject mGameObj;

	/// <summary>
	/// The stored isCash and costNum are read later by SetCostStyle and by the detail pane's donate
	/// check. SelectedIcon is hidden here; CostIcon, CostLb and CanGetLb are not touched.
	/// </summary>
	public void RefreshDisplay(bool isCash,int costNum,int ExpNum, int UnionMoneyNum, int ContributeNum)
	{
		ExpLb.text = string.Format("{0}",ExpNum);
		UnioniMoneyLb.text = string.Format("{0}",UnionMoneyNum);
		ContributionLb.text = string.Format("{0}",ContributeNum);
		SelectedIcon.gameObject.SetActive(false);

		this.IsCash = isCash;
		this.CostNum = costNum;
	}

    /// <summary>
    /// The sprite is chosen from the stored IsCash flag, and the label gets the stored cost. For
    /// example, a cash row with cost 50 shows the cash sprite and "50".
    /// </summary>
    public void SetCostStyle(UISprite icon,UILabel lb)
    {
        if (this.IsCash)
        {
            icon.spriteName = CashSpriteName;
        }
        else
        {
            icon.spriteName = CoinSpriteName;
        }
        lb.text = string.Format("{0}", this.CostNum);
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
