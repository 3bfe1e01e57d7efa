/*
 * Left side of the tech window. It builds the tech items from a prefab at fixed positions, moves a
 * selection marker between them, picks one recommended tech, and draws the daily donation progress
 * bar with its reward boxes. Init must run first: it fetches the detail pane, instantiates the
 * items, selects the first one, and computes the progress. A finished donation comes in through
 * RefreshTechItemForCallBackOnTime, which updates one item, reselects it and recomputes the
 * recommendation. Particle playback is coordinated with the detail pane through the
 * NeedShowParticle and NeedShowLvUpParticle flags on the window instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UnionTechLeftTree : MonoBehaviour
{
    public Transform SelectedIconTrans;

    public UILabel UnionContributeTitleLb;
    public UILabel UnionContributeProgressLb;
    public UILabel UnionTechContributeResetTime;

	/// <summary>
	/// Box k is filled from reward row k+1 in RefreshFactionDonateProgress, so the array needs at
	/// least one fewer entry than there are reward rows.
	/// </summary>
	[Header("每日贡献可获得的宝箱")]
    public UIUnionContributeBoxReward[] ContributeRewardBoxs;
	[Header("每日贡献进度4个宝箱对应4个节点")]
    public UISprite[] ContributeProgressIcons;
    public UISprite progressFront;
  
	[Header("用于实例化的单个科技Icon预设")]
    public UnionTechItem TechItemPrefab;
	[Header("科技树里每个科技对应的位置信息")]
    public Transform[] TechItemsPos;
	
	[Header("单个科技升级特效")]
	public GameObject EffectLevelUpObj;
	
    private UnionTechRightDetail RightDetailMgr;

    /// <summary>
    /// TechItems follows the order of TechItemsPos. TechListForSort is cleared and rebuilt on every
    /// ShowRecommendTips call.
    /// </summary>
    public List<UnionTechItem> TechItems = new List<UnionTechItem>();
    public List<UnionTechItem> TechListForSort = new List<UnionTechItem>();
    public UnionTechItem CurrRecommendTechItem = null;
	
	
	// 节点比率
	protected float FirstBoxNodeRatio = 0.239f;
	protected float SecondBoxNodeRatio = 0.51f;
	protected float ThirdBoxNodeRatio = 0.766f;
	protected float ForthBoxNodeRatio = 1f;
	
	// 节点间中间比率
	protected float FirstBoxMiddleRatio = 0.13f;
	protected float SecondBoxMiddleRatio = 0.36f;
	protected float ThirdBoxMiddleRatio = 0.64f;
	protected float ForthBoxMiddleRatio = 0.9f;
	
	/// <summary>
	/// Holds the row index that the current count reached, or the right end of the segment that
	/// contains it. It stays 0 when neither applies, and it selects the detail pane's fly particle
	/// and target.
	/// </summary>
	public int ParticleFlyToPos{ get; private set; }
	
	/// <summary>
	/// Called by the detail pane after the donate particles when the shown tech's level changed.
	/// </summary>
	public void ShowLevelUpEffect()
	{
		if(EffectLevelUpObj != null)
		{
			StartCoroutine(DelayShowLvUpEffect());
		}
	}
	
	/// <summary>
	/// Waits one frame, shows the effect for one second, then clears the window's level-up flag so
	/// that the next refresh does not replay it.
	/// </summary>
	IEnumerator DelayShowLvUpEffect()
	{
		yield return null;
		EffectLevelUpObj.SetActive(true);
		yield return new WaitForSeconds(1f);
		EffectLevelUpObj.SetActive(false);
		
		AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowLvUpParticle = false;
	}
	
    /// <summary>
    /// 界面初始化
    /// </summary>
    public void Init()
    {
        AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowParticle = false;
        UnionTechContributeResetTime.text = ViSealedDB<UITextStruct>.Data(106860).Name;

        RightDetailMgr = AllWndInstance.Instance.UIUnionTechWndInstance.Comp.TechDetailMgr;
        InitTechItemList();
        RefreshFactionDonateProgress();
    }

    /// <summary>
    /// Runs when the player's donate reward list changes; each box re-reads its own state.
    /// </summary>
    public void RefreshRewardBox()
    {
        foreach (var item in ContributeRewardBoxs)
        {
            item.RefreshBoxInfo();
        }
    }

    /// <summary>
    /// 根据左右比例拿到相应节点的比率
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    float GetNodeRatio(int node)
    {
        switch (node)
        {
            case 1:
                return FirstBoxNodeRatio;
            case 2:
                return SecondBoxNodeRatio;
            case 3:
                return ThirdBoxNodeRatio;
            case 4:
                return ForthBoxNodeRatio;
            default: return 0f;
        }
    }


    // 节点中间比率
    float GetNodeMiddleRatio(int node)
    {
        switch (node)
        {
            case 1:
                return FirstBoxMiddleRatio;
            case 2:
                return SecondBoxMiddleRatio;
            case 3:
                return ThirdBoxMiddleRatio;
            case 4:
                return ForthBoxMiddleRatio;
            default: return 0f;
        }
    }

    /// <summary>
    /// 刷新帮会每日捐献进度
    /// </summary>
    public void RefreshFactionDonateProgress()
    {
        // Today's donate count from the union window is compared against the reward row IDs, which
        // act as count thresholds and are read in row order.
        int DnoateNumNow = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.TodayDonateCount;

        UnionContributeProgressLb.text = DnoateNumNow.ToString();

        TechDonateRewardStruct[] arr = new TechDonateRewardStruct[ViSealedDB<TechDonateRewardStruct>.Datas.Count];
        ViSealedDB<TechDonateRewardStruct>.Datas.CopyTo(arr, 0);

        int lastIndex = ViSealedDB<TechDonateRewardStruct>.Datas.Count - 1;
        TechDonateRewardStruct lastData = ViSealedDB<TechDonateRewardStruct>.Datas[lastIndex];

        int nodeSwitchStatus = 0;
        int nodeSwitchNum = 0;
        int nodeSwitchEnd = 0;

        float nodeMiddleNum = 0;

        for (int i = 0; i < arr.Length; i++)
        {
            TechDonateRewardStruct data = arr[i];

            // Row 0 only marks the start of the bar. Row i (for i of 1 or more) fills box i-1, so
            // five rows fill four boxes.
            if (i > 0)
            {
                int boxIndex = i - 1;
                ContributeRewardBoxs[boxIndex].BoxIndex = boxIndex;
                ContributeRewardBoxs[boxIndex].mData = data;
                ContributeRewardBoxs[boxIndex].RefreshBoxInfo();
            }

            // An exact match records the node index. Once it is nonzero, the continue below skips
            // interpolation for all later rows. A match on row 0 leaves it 0.
            if (data.ID == DnoateNumNow)
            {
                nodeSwitchStatus = i;
                nodeSwitchEnd = i;
            }

            if (i > 0)
            {
                if (nodeSwitchStatus != 0) continue;

                TechDonateRewardStruct lastNodeData = ViSealedDB<TechDonateRewardStruct>.Datas[i - 1];
                // The count lies strictly between two row IDs. Example: the IDs are 20 and 60 at
                // i=2 and the count is 30. The integer midpoint is 40, and 30 is below it, so the
                // ratio is (30-20)/(40-20)=0.5. The fill is then 0.239+0.5*(0.36-0.239)=0.2995. A
                // count exactly at the midpoint uses the middle ratio directly.
                if (DnoateNumNow < data.ID && DnoateNumNow > lastNodeData.ID)
                {
                    int QueZuoBiao = data.ID;
                    int QueWuBiao = lastNodeData.ID;
                    int ZhongJianData = ((data.ID - lastNodeData.ID) / 2) + lastNodeData.ID;

                    float nodeMiddle = GetNodeMiddleRatio(i);
                    float leftNodeRatio = GetNodeRatio(i - 1);
                    float rightNodeRatio = GetNodeRatio(i);
                    if (DnoateNumNow == ZhongJianData)
                    {
                        nodeSwitchNum = i;
                    }
                    else if (DnoateNumNow < ZhongJianData)
                    {
                        float ratio = (DnoateNumNow - (float)QueWuBiao) / (ZhongJianData - (float)QueWuBiao);
                        float newratio = ratio * (nodeMiddle - leftNodeRatio);
                        nodeMiddleNum = leftNodeRatio + newratio;
                    }
                    else if (DnoateNumNow > ZhongJianData)
                    {
                        float ratio = (DnoateNumNow - (float)ZhongJianData) / (QueZuoBiao - (float)ZhongJianData);
                        float newratio = ratio * (rightNodeRatio - nodeMiddle);
                        nodeMiddleNum = nodeMiddle + newratio;
                    }

                    nodeSwitchEnd = i;
                    continue;
                }


            }

        }

        // The fly particle only plays when the window's NeedShowParticle flag is set; Init clears
        // it before its own call.
        ParticleFlyToPos = nodeSwitchEnd;
        if (AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowParticle)
        {
            RightDetailMgr.ShowDnoateFlyParticle(ParticleFlyToPos);
        }

        #region 如果是0，1，2，3，4
		
        // Checks run in order. The bar is full at or above the last row's ID and empty at zero.
        // Otherwise it uses an exact node, then an exact midpoint, then an interpolated fill.
        int boxMaxID = lastData.ID;
		
        if (DnoateNumNow >= boxMaxID)
        {
            progressFront.fillAmount = 1;
            return;
        }
		
        if (DnoateNumNow == 0)
        {
            progressFront.fillAmount = 0f;
            return;
        }
        #endregion

        #region 如果是1，2，3，4
		
        if (nodeSwitchStatus != 0)
        {
            progressFront.fillAmount = GetNodeRatio(nodeSwitchStatus);
            return;
        }
		
        if (nodeSwitchNum != 0)
        {
            progressFront.fillAmount = GetNodeMiddleRatio(nodeSwitchNum);
            return;
        }
		
        if (nodeMiddleNum != 0)
        {
            progressFront.fillAmount = nodeMiddleNum;
            return;
        }
		

        // Reached when no case applied. For example, when the first row's ID is above zero and the
        // count is at or below it, because row 0 has no segment. The bar then falls back to a
        // straight ratio of the count to the last ID, so 5 of 100 gives 0.05.
        Debug.LogError("something wrong with the Caculate of Propress' Ratio!!!");
        #endregion

        float countRatio = (float)DnoateNumNow / boxMaxID;
        progressFront.fillAmount = countRatio; return;
    }

    /// <summary>
    /// 在捐献某种科技时更新其等级值
    /// </summary>
    /// <param name="TechID"></param>
    /// <param name="TechLevel"></param>
    /// <param name="TechExp"></param>
    public void RefreshTechItemForCallBackOnTime(byte TechID, int TechLevel,int TechExp)
    {
        FactionTechPropertyList PListSingle = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.TechPropertyList;
        int index = TechID;
        UnionTechItem currItem = TechItems.Find(item => (int)item.mType == TechID);
        currItem.mData = PListSingle[index];
        currItem.mData.TechLevel = TechLevel;
        currItem.mData.TechExp = TechExp;
        currItem.RefreshTechItem();

        TechItemOnClick(currItem.MyGameObj);
        
        ShowRecommendTips();
    }

    /// <summary>
    /// 初始化科技列表项
    /// </summary>
    private void InitTechItemList()
    {
        FactionTechPropertyList PList = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.TechPropertyList;
        for (int i = 0; i < TechItemsPos.Length; i++)
        {
            GameObject item_Obj = Instantiate(TechItemPrefab.MyGameObj) as GameObject;

            item_Obj.transform.parent = TechItemsPos[i];
            item_Obj.transform.localPosition = Vector3.zero;
            item_Obj.transform.localScale = Vector3.one;

            UnionTechItem uti = item_Obj.GetComponent<UnionTechItem>();
            if (uti == null)
            {
                uti = item_Obj.gameObject.AddComponent<UnionTechItem>();
            }
            uti.hideRecommendLb();
            TechItems.Add(uti);

            int PIDKey = i + 1;

            var and = ViSealedDB<FactionTechTotalStruct>.GetData(PIDKey).TechType;

            uti.mType = (FactionTechType)and.Value;

            uti.mData = PList[and.Value];

            uti.RefreshTechItem();
            UIEventListener.Get(item_Obj).onClick = TechItemOnClick;

        }
        // The prefab is hidden only after all clones exist, so the clones keep their active state.
        TechItemPrefab.MyGameObj.SetActive(false);

        TechItemOnClick(TechItems[0].MyGameObj);

        ShowRecommendTips();
    }
    //更新推荐列表
    public void ShowRecommendTips()
    {
        if (CurrRecommendTechItem != null)
        {
            CurrRecommendTechItem.hideRecommendLb();
        }

        UnionTechItem theHall = TechItems.Find(tech => tech.mType == FactionTechType.TECH_TYPE_HALL);
        int theHallLevel = theHall.mData.TechLevel;

        TechListForSort.Clear();
        for (int i = 0; i < TechItems.Count; i++)
        {
            if (TechItems[i].mType != FactionTechType.TECH_TYPE_NOTOPEN)
            {
                TechListForSort.Add(TechItems[i]);
            }
        }

        if (!TechListForSort.Any(item => item.mData.TechLevel < theHallLevel))
        {
            CurrRecommendTechItem = theHall;
            CurrRecommendTechItem.showRecommendLb();
            return;
        }
        else
        {
            TechListForSort.Sort(new UnionTechRecommendComparer());
            var belowHallTechs = from t in TechListForSort where t.mData.TechLevel < theHallLevel select t;
            CurrRecommendTechItem = belowHallTechs.ToList<UnionTechItem>()[0];
            CurrRecommendTechItem.showRecommendLb();
        }
    }
    //自定义排序科技列表
    int SortTechProperty(UnionTechItem a, UnionTechItem b)
    {
        int aLevel = a.mData.TechLevel;
        int bLevel = b.mData.TechLevel;
        int aExp = a.mData.TechExp;
        int bExp = b.mData.TechExp;
        int aType = (int)a.mType;
        int bType = (int)b.mType;

        if (aLevel > bLevel)
        {
            return 3;
        }
        else if (aLevel == bLevel)
        {
            if (aExp > bExp)
            {
                return 2;
            }
            else if (aExp == bExp)
            {
                if (aType < bType)
                {
                    return 1;
                }
            }
            else return 0;
        }
        else return -1;

        return 0;
    }

    /// <summary>
    /// 科技元素点击事件
    /// </summary>
    /// <param name="go"></param>
    private void TechItemOnClick(GameObject go)
    {
        UnionTechItem sender = go.GetComponent<UnionTechItem>();
        if ((int)sender.mType > 7)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(106850).Name);
            return;
        }

        if (SelectedIconTrans != null)
        {
            SelectedIconTrans.parent = go.transform;
            SelectedIconTrans.localPosition = Vector3.zero;

            FactionTechProperty mDataSingle = go.GetComponent<UnionTechItem>().mData;
            FactionTechType mTypeSingle = go.GetComponent<UnionTechItem>().mType;

            RightDetailMgr.RefreshRightDetail(mDataSingle, mTypeSingle);
        }
    }
}
