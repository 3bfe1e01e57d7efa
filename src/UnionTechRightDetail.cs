/*
 * Right-hand detail pane of the tech window. It shows the selected tech's name, level, description
 * (split into current and next effect), exp progress and remaining donations, plus one selectable
 * row per donation option. Awake builds those rows and selects the first; selecting a row copies
 * its cost into CurrCostIcon and CurrCostLb. The tree calls RefreshRightDetail on every selection.
 * That call remembers TechID and LastProperty and raises NeedShowLvUpParticle when the same tech's
 * level changed. The donate button checks the player's currency and sends the request;
 * DoFlyDnoateParticle then plays the donation particles and, when the flag is raised, the level-up
 * effect and success panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UnionTechRightDetail : MonoBehaviour
{
    public UILabel TechNameLb;
    public UILabel TechLevelLb;
    /// <summary>
    /// The shown tech's type as an int. It is sent with the donate request and compared on the next
    /// refresh to detect a level change.
    /// </summary>
    public int TechID = 0;

    public UILabel ProgressNum;
    public UISprite ProgressFront;
    public UISprite ProgressBack;

    public UILabel DetailLb;
    public UILabel CurrChangeLb;
    public UILabel NextChangeLb;

    public UIGrid SingleSelectGrid;
    public UnionTechCostAndGetItem CostAndGetItemPrefab;
    public UnionTechCostAndGetItem CurrSelectedCostItem;
    public Transform SelectedCostTrans;
    public List<UnionTechCostAndGetItem> costItems = new List<UnionTechCostAndGetItem>();

    public UILabel DonateTitleLb;
    public UILabel DonateNumLb;
	
    public GameObject DonateBtnObj;
    public GameObject JuanXian1ParticleObj;
    public GameObject JuanXian2ParticleObj;
    public GameObject JuanXian3ParticleObj;
    public GameObject JuanXian4ParticleObj;
    public GameObject JuanXian5ParticleObj;
    public GameObject JuanXianMoveEndBoomParticleObj1;
    public GameObject JuanXianMoveEndBoomParticleObj2;
    /// <summary>
    /// Indexed by the fly index after it is clamped to 0 to 3, so at least four targets are needed.
    /// </summary>
    public Transform[] ParticlesFlyToPosArray;
	
	//记录刷新科技右边详情信息之前的“科技属性“
	private FactionTechProperty LastProperty;
	
    /// <summary>
    /// Also sets the button text from a UI text row on a child object named "Label".
    /// </summary>
    private void Awake()
    {
        UIEventListener.Get(DonateBtnObj).onClick = DonateBtnOnClick;

        InitCostItems();

        DonateBtnObj.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(106880).Name;
    }
	
	public void ShowDnoateFlyParticle(int index)
	{
		StartCoroutine(DoFlyDnoateParticle(index));
	}
	
	/// <summary>
	/// The index is clamped to 3, so 4 plays the fourth particle at the fourth target; the default
	/// branch only catches negative values. The fly particle and the fifth particle run for 0.7s,
	/// then the end particles run for 0.7s. NeedShowParticle is then cleared. If a level-up is
	/// pending, the waiting window opened at the start is closed 0.5s after the tree effect starts,
	/// and the success panel shows LastProperty for TechID.
	/// </summary>
	IEnumerator DoFlyDnoateParticle(int index)
	{
		if(AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowLvUpParticle)
		{
			UIWaitingResponseWnd.OpenResponseWnd(2f, false, string.Empty);
		}
		
		index = index > 3? 3:index;
		yield return null;
		GameObject mObj = null;
		switch(index)
		{
			case 0:
				mObj = JuanXian1ParticleObj;
				break;
			case 1:
				mObj = JuanXian2ParticleObj;
				break;
			case 2:
				mObj = JuanXian3ParticleObj;
				break;
			case 3:
				mObj = JuanXian4ParticleObj;
				break;
			default:
				mObj = JuanXian1ParticleObj;
				break;
		}
		
		mObj.SetActive(true);
		JuanXian5ParticleObj.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		mObj.SetActive(false);
		JuanXian5ParticleObj.SetActive(false);
		
		JuanXianMoveEndBoomParticleObj1.transform.parent = ParticlesFlyToPosArray[index];
		JuanXianMoveEndBoomParticleObj1.SetActive(true);
		JuanXianMoveEndBoomParticleObj2.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		JuanXianMoveEndBoomParticleObj1.SetActive(false);
		JuanXianMoveEndBoomParticleObj2.SetActive(false);
		
		AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowParticle = false;
		
		if(AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowLvUpParticle)
		{
			AllWndInstance.Instance.UIUnionTechWndInstance.Comp.TechTreeMgr.ShowLevelUpEffect();
			
			yield return new WaitForSeconds(0.5f);
			UIWaitingResponseWnd.CloseResponseWnd();
			
			AllWndInstance.Instance.UIUnionTechWndInstance.Comp.TechLvUpSuccessMgr.SetData(LastProperty, (FactionTechType)TechID);
		}
	}

    /// <summary>
    /// Remaining equals the maximum minus the player's donate count, so a maximum of 10 with 3
    /// donated reads "7/10".
    /// </summary>
    public void RefreshDnoateCount()
    {
        var DonateTotalCount = ConstValue.FactionDonateMax.Value;
        var DonateRestCount = DonateTotalCount - (int)Player.LocalPlayer.Property.FactionDonateCount;
        DonateNumLb.text = string.Format("{0}/{1}", DonateRestCount, DonateTotalCount);
    }


    /// <summary>
    /// Packs raw level and exp into a new property and passes it on with the type.
    /// </summary>
    public void RefreshRightDetail(byte TechID,int TechLevel,int TechExp)
    {
        FactionTechProperty fp;
        fp = new FactionTechProperty();
        fp.TechLevel = TechLevel;
        fp.TechExp = TechExp;
        FactionTechType type = (FactionTechType)TechID;

        RefreshRightDetail(fp, type);
    }
	
    /// <summary>
    /// The level-up flag is raised only when the same tech is shown again with a different level;
    /// selecting another tech clears it. The comparison has to run before LastProperty is
    /// overwritten.
    /// </summary>
    public void RefreshRightDetail(FactionTechProperty mData, FactionTechType mType)
    {
		if(TechID == (int)mType && LastProperty.TechLevel != mData.TechLevel)
		{
			AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowLvUpParticle = true;
		}
		else
		{
			AllWndInstance.Instance.UIUnionTechWndInstance.NeedShowLvUpParticle = false;
		}
        
        LastProperty = mData;
		TechLevelLb.text = string.Format("{0}.{1}", ViSealedDB<UITextStruct>.Data(106890).Name, mData.TechLevel);
        TechID = (int)mType;
        // Rows are keyed by level, and mType indexes the entry within a row, as in UnionTechItem.
        var currTechData = ViSealedDB<FactionTechnologyStruct>.GetData(mData.TechLevel);
        int nexLvKey = mData.TechLevel + 1;

        var nextTechData = ViSealedDB<FactionTechnologyStruct>.GetData(nexLvKey);

        string[] changeSplit = new string[2] { string.Empty, string.Empty };
        // Cleared first so that the empty check further down only sees text set during this call.
        NextChangeLb.text = string.Empty;
        if (currTechData != null)
        {
            TechNameLb.text = currTechData.TechExpNodeList[(int)mType].TechName;
            DetailLb.text = currTechData.TechExpNodeList[(int)mType].TechDescription;
            // A description such as "Atk +5||Atk +8" is split into the current and next labels.
            // Any other shape goes whole into the current label, and the next label is later taken
            // from the next row's description.
            string[] arr = currTechData.TechExpNodeList[(int)mType].TechDescription.Split(new string[] { "||" }, StringSplitOptions.None);
            if (arr.Length == changeSplit.Length)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    changeSplit[i] = arr[i];
                }
                CurrChangeLb.text = changeSplit[0];
                NextChangeLb.text = changeSplit[1];
            }
            else
            {
                CurrChangeLb.text = currTechData.TechExpNodeList[(int)mType].TechDescription;
            }
        }
        else
        {
            // With no row for the current level, the name comes from the next row and the current
            // effect shows "0".
            TechNameLb.text = nextTechData.TechExpNodeList[(int)mType].TechName;
            DetailLb.text = string.Empty;
            CurrChangeLb.text = 0.ToString();
        }

        int exp = mData.TechExp;
        int MaxExp = 0;
        // The bar width scales with exp over the next row's TechNeedExp: exp 30 of 120 on a
        // 200-wide back gives 50. Without a next row the bar is full and the number label shows a
        // UI text row.
        if (nextTechData != null)
        {
            MaxExp = nextTechData.TechExpNodeList[(int)mType].TechNeedExp;
            float ratio = exp / (float)MaxExp;
            ProgressNum.text = string.Format("{0}/{1}", exp, MaxExp);

            ProgressFront.width = (int)(ProgressBack.width * ratio);

            if (string.IsNullOrEmpty(NextChangeLb.text))
            {
                NextChangeLb.text = nextTechData.TechExpNodeList[(int)mType].TechDescription;
            }
        }
        else
        {
            ProgressFront.width = ProgressBack.width;
            
            ProgressNum.text = ViSealedDB<UITextStruct>.Data(106940).Name;
        }

        RefreshDnoateCount();
    }


    /// <summary>
    /// Row ID 0 is skipped, and ItemID 2 counts as cash. Each collider is set to height 45, and the
    /// grid is repositioned once after all rows exist. The prefab is hidden and the first option is
    /// selected, which needs at least one nonzero row. With no prefab assigned, no rows are built.
    /// </summary>
    void InitCostItems()
	{
		if (CostAndGetItemPrefab != null)
		{
			foreach (var item in ViSealedDB<TechDonateCostStruct>.Datas)
			{
				if (item.ID == 0)
					continue;
				
				GameObject mObj = Instantiate(CostAndGetItemPrefab.MyGameObj) as GameObject;
				mObj.transform.parent = SingleSelectGrid.transform;
				mObj.transform.localPosition = Vector3.zero;
				mObj.transform.localScale = Vector3.one;
				UnionTechCostAndGetItem mComponent = mObj.GetComponent<UnionTechCostAndGetItem>();
				if (mComponent == null)
				{
					mComponent = mObj.gameObject.AddComponent<UnionTechCostAndGetItem>();
				}
				mComponent.DonateCostID = item.ID;
				costItems.Add(mComponent);
				
				UIEventListener.Get(mObj).onClick = CostItemOnClick;
				
				bool isCash = item.ItemID == 2;
				mComponent.RefreshDisplay(isCash, item.ItemCount, item.AddTechExp, item.AddFactionMoney, item.AddDonateCount);
				
				BoxCollider mCollider = mObj.GetComponent<BoxCollider>();
				mCollider.size = new Vector3(mCollider.size.x, 45, mCollider.size.z);
			}
			
			SingleSelectGrid.Reposition();
			
			CostAndGetItemPrefab.MyGameObj.SetActive(false);
			
			CostItemOnClick(costItems[0].MyGameObj);
		}
	}

    /// <summary>
    /// The selection and the shared cost display change only when SelectedCostTrans is assigned.
    /// </summary>
    void CostItemOnClick(GameObject go)
    {
        if (SelectedCostTrans != null)
        {
            SelectedCostTrans.parent = go.transform;
            SelectedCostTrans.localPosition = Vector3.zero;

            CurrSelectedCostItem = go.GetComponent<UnionTechCostAndGetItem>();
            CurrSelectedCostItem.SetCostStyle(CurrCostIcon, CurrCostLb);
        }
    }
    /// <summary>
    /// Non-cash options are checked against JinBi and cash options against YuanBao. A cash
    /// shortfall opens the gold tip aimed at the next VIP level with the missing amount, so cost
    /// 100 with 30 held asks for 70. The request is sent only when the check passes, with the
    /// option ID and TechID.
    /// </summary>
    void DonateBtnOnClick(GameObject go)
    {
        int donateID = CurrSelectedCostItem.DonateCostID;
        if (!CurrSelectedCostItem.IsCash)
        {
            if (Player.LocalPlayer.Property.JinBi < CurrSelectedCostItem.CostNum)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(106910).Name);
                return;
            }
        }
        else
        {
            if (Player.LocalPlayer.Property.YuanBao < CurrSelectedCostItem.CostNum)
            {
                if (AllWndInstance.Instance.UIUnionTechWndInstance.Comp != null)
                {
                    int tipToVipLevel = Player.LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.UIUnionTechWndInstance.Comp.SwitchToGoldTip(tipToVipLevel, CurrSelectedCostItem.CostNum - (int)Player.LocalPlayer.Property.YuanBao.Value);
                }
                return;
            }
        }

        AllWndInstance.Instance.UIUnionTechWndInstance.RequestFactionTechDonate((uint)donateID, (byte)TechID);
    }
	
	/// <summary>
	/// Shared cost display that the selected row's SetCostStyle writes into.
	/// </summary>
	public UISprite CurrCostIcon;
    public UILabel CurrCostLb;
}
