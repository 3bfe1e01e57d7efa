/*
 * Drives the equip strengthening panel. initView works out the gold needed for the next strength
 * level, then rebuilds the attribute rows. The first row compares the strength level with the
 * player's level, and each other row shows one upgrade attribute now and after one more level. The
 * two buttons send a single or automatic strengthen request and grey their backgrounds. The
 * server's update callback plays the effect and sound, redraws, restores the buttons after half a
 * second and checks the fight-power window half a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIServantEquipStrengPanelComponent : MonoBehaviour
{
	private ReceiveDataServantInPlayerProperty playerProperty;
	private ReceiveDataEquipProperty receiveDataEquipProperty;
	
	private GameObject StrengBtn;
	private GameObject AutoStrengBtn;
	
	private UILabel JinBiCostLabel;

	private GameObject ItemHeadContainer;
	private UICommonItemHeadComponent itemHeadComponent;
	
	private GameObject AttItemPrefab;
    private UIGrid AttrItemGrid;
    private GameObject Effect_zhuangbeiqianghua;
    private uint oldFightPower;
    /// <summary>
    /// Set by initView and read by OnCoinUpdateCallBack.
    /// </summary>
    private int NeedGold;

	public void init()
	{
		StrengBtn = transform.Find("StrengBtn").gameObject;
		AutoStrengBtn = transform.Find("AutoStrengBtn").gameObject;
		ItemHeadContainer = transform.Find("ItemHeadContainer").gameObject;
		JinBiCostLabel = transform.Find("CostLabel").GetComponent<UILabel>();
		AttrItemGrid = transform.Find("AttrItemGrid").GetComponent<UIGrid>();
		AttItemPrefab = transform.Find("AttItemPrefab").gameObject;
        Effect_zhuangbeiqianghua = transform.Find("Effect_zhuangbeiqianghua").gameObject;
		AddEventListener();
	}
	
	public void AddEventListener()
	{
		UIEventListener.Get(StrengBtn).onClick = _StrengBtnOnClick;
		UIEventListener.Get(AutoStrengBtn).onClick = _AutoStrengBtnOnClick;
	}
	
	public void RemoveEventListener()
	{
		
	}
	
	public void SetData(ReceiveDataServantInPlayerProperty playerProperty, ReceiveDataEquipProperty property)
	{
		this.playerProperty = playerProperty;
		receiveDataEquipProperty = property;

		if (gameObject.activeSelf)
		{		
			initView();
		}
	}
	
	public void SetShow(bool bShow)
	{
		gameObject.SetActive(bShow);
        
		if (gameObject.activeSelf)
		{		
			initView();
		}
        else
        {
            // Hiding also turns the effect off, so it is not still visible when the panel is shown
            // again.
            Effect_zhuangbeiqianghua.SetActive(false);
        }
	}

    public void OnEquipStrengthUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // A hidden panel skips the effect and the redraw; OnDisable has already restored the
        // buttons.
        if (!gameObject.activeSelf) return;

        StartCoroutine(playStrengthAnimation());
    }

    IEnumerator playStrengthAnimation()
    {
        // Deactivating first restarts the effect even when it is still active from an earlier
        // update.
        Effect_zhuangbeiqianghua.SetActive(false);
        Effect_zhuangbeiqianghua.SetActive(true);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[4],150,1.0f);
        initView(true);
        yield return new WaitForSeconds(0.5f);

        enabledBtns(AutoStrengBtn,true);
        enabledBtns(StrengBtn, true);
		yield return new WaitForSeconds(0.5f);
		AllWndInstance.Instance.FightPowerUpWnd.CheckShowing();
    }


	void initView(bool isUpdate = false)
	{

		int strengthLevel = receiveDataEquipProperty.StrengthLevel.Value;
		int starLevel = receiveDataEquipProperty.StarLevel.Value;
		
		EquipLevelUpStruct equipLevelUpStruct = ViSealedDB<EquipLevelUpStruct>.Data(strengthLevel);
				
		EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
        // The level-up table is keyed by the current strength level, and its node list by equip
        // rank starting at 1; strength 5 with rank 3 reads Data(5).EquipRankNodeList[2].NeedGold.
        NeedGold = equipLevelUpStruct.EquipRankNodeList[equipStruct.EquipRankValue - 1].NeedGold;



		// Must follow the NeedGold assignment so the cost label shows the new amount.
		OnCoinUpdateCallBack();


		
		for (int i=AttrItemGrid.transform.childCount-1;i>-1;i--)
		{		
			GameObject childGo = AttrItemGrid.transform.GetChild(i).gameObject;
			NGUITools.Destroy(childGo);		
		}		

		GameObject BKattItemGo = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
		BKattItemGo.SetActive(true);
		
		UILabel BKCurrentAttrLabel = BKattItemGo.transform.Find("CurrentAttrLabel").GetComponent<UILabel>();
		BKCurrentAttrLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(1440).Name, ViSealedDB<UITextStruct>.Data(105470).Name, string.Format(ViSealedDB<UITextStruct>.Data(105471).Name,strengthLevel,Player.LocalPlayer.Property.Level.Value ));
		
		UILabel BKNextAttrLabel = BKattItemGo.transform.Find("NextAttrLabel").GetComponent<UILabel>();
		// The next level is flagged when it would pass the player's level: at strength 10 and
		// player level 10, 11 is greater than 10, so text 1447 is used instead of 1441.
		if (strengthLevel + 1 > Player.LocalPlayer.Property.Level.Value)
		{
			BKNextAttrLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(1447).Name, string.Format(ViSealedDB<UITextStruct>.Data(105471).Name, strengthLevel + 1, Player.LocalPlayer.Property.Level.Value));
		}
		else
		{
			BKNextAttrLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(1441).Name, string.Format(ViSealedDB<UITextStruct>.Data(105471).Name, strengthLevel + 1, Player.LocalPlayer.Property.Level.Value));
		}
		
		for (int index=0;index<equipStruct.UpgradeAttributeList.Length;index++)
		{
			EquipStruct.BasicAttribute upgradeAttribute = equipStruct.UpgradeAttributeList[index];
			
			if (upgradeAttribute.PropertyID > 0)
			{		
				GameObject attItemGo = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
				attItemGo.SetActive(true);
				
				UILabel CurrentAttrLabel = attItemGo.transform.Find("CurrentAttrLabel").GetComponent<UILabel>();
				CurrentAttrLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(1440).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(upgradeAttribute.PropertyID), AllWndInstance.Instance.UIServantWndInstance.GetEquipAttrValueString(upgradeAttribute, strengthLevel ));
				
				UILabel NextAttrLabel = attItemGo.transform.Find("NextAttrLabel").GetComponent<UILabel>();
				// The next value is the same attribute computed for strengthLevel plus 1.
				NextAttrLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(1441).Name, AllWndInstance.Instance.UIServantWndInstance.GetEquipAttrValueString(upgradeAttribute, strengthLevel + 1));
			}
		}

		AttrItemGrid.repositionNow = true;
        AttrItemGrid.Reposition();


		//头像
		
		if(itemHeadComponent == null)
		{
			GameObject headGo = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
			headGo.SetActive(true);
			headGo.transform.localScale = Vector3.one;
			headGo.transform.localPosition = Vector3.zero;
            itemHeadComponent = headGo.transform.GetComponent<UICommonItemHeadComponent>();
		}

        // After a server update only the head's strength level view changes; otherwise the full
        // head data is set.
        if (isUpdate)
        {
            itemHeadComponent.UpdateStrengthLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP, strengthLevel); 
        }
        else
        {
            itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, -1, 0, starLevel, strengthLevel, false, false, receiveDataEquipProperty.UpgradeLevel.Value);
        }
	}
    
	private void _StrengBtnOnClick(GameObject go)
	{
		int countTips = 0;
		// On success the buttons grey out and a single request goes with mode 0; when the check
		// fails and sets countTips to 3, the gold purchase window opens instead.
		if (AllWndInstance.Instance.UIServantWndInstance.CheckEquipStreng(receiveDataEquipProperty,ref countTips))
		{
            oldFightPower = this.receiveDataEquipProperty.FightPower.Value;

			UIWaitingResponseWnd.OpenResponseWnd(1.0f);

            enabledBtns(AutoStrengBtn, false);
            enabledBtns(StrengBtn, false);

			PlayerCellInvoker.PlayerRequestStrengthEquip(Player.LocalPlayer, 0, receiveDataEquipProperty.EquipID.Value);
			AllWndInstance.Instance.FightPowerUpWnd.WatchProperty ();
		}
		else if (countTips == 3)
		{
			LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_GOLD, AllWndInstance.Instance.UIServantEquipMainInstance);
		}
	}
	
	private void _AutoStrengBtnOnClick(GameObject go)
	{
		int countTips = 0;
		// Same check as the single button, but the request is sent with mode 1.
		if (AllWndInstance.Instance.UIServantWndInstance.CheckEquipStreng(receiveDataEquipProperty,ref countTips))
		{
            oldFightPower = this.receiveDataEquipProperty.FightPower.Value;

			PlayerCellInvoker.PlayerRequestStrengthEquip(Player.LocalPlayer, 1, receiveDataEquipProperty.EquipID.Value);

			UIWaitingResponseWnd.OpenResponseWnd(1.0f);

            enabledBtns(AutoStrengBtn, false);
            enabledBtns(StrengBtn, false);
			AllWndInstance.Instance.FightPowerUpWnd.WatchProperty ();


		}
		else if (countTips == 3)
		{
			LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_GOLD, AllWndInstance.Instance.UIServantEquipMainInstance);
		}
		
	}

    void enabledBtns(GameObject go, bool value)
    {
        // Only swaps the Background sprite: false selects the first name, true the second.
        UISprite bg = go.transform.Find("Background").GetComponent<UISprite>();

        if (!value)
        {
            bg.spriteName = "HuiSeAnNiu146";

        }
        else
        {
            bg.spriteName = "HuangSeAnNiu146";

        }
    }
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
        // Restores both buttons on hide, since a server update arriving while hidden never runs
        // the coroutine that would re-enable them.
        enabledBtns(AutoStrengBtn,true);
        enabledBtns(StrengBtn, true);
	}

	/// <summary>
	/// Public so it can also run when the gold amount changes; the cost is wrapped in one NGUI
	/// color tag when NeedGold exceeds the player's JinBi and in another when it does not.
	/// </summary>
	public void OnCoinUpdateCallBack()
	{
		if (NeedGold > Player.LocalPlayer.Property.JinBi.Value)
		{
			JinBiCostLabel.text = string.Format("[ff0000]{0}[-]",NeedGold);
		}
		else
		{
			JinBiCostLabel.text = string.Format("[eed237]{0}[-]",NeedGold);
		}
	}

	
}
