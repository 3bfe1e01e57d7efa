/*
 * Shows one servant's head icon under the child named HeadContainer, and opens the item-tracking
 * window for that servant's chip when the icon is clicked. init must run before SetData, because
 * init looks up HeadContainer and SetData builds the icon under it. The icon depends on whether
 * the local player owns the servant: an owned servant shows the player's star count and the
 * template's icon name, and an unowned one shows the template star value.
 */
using UnityEngine;

public class UIServantHeadContainerComponent : MonoBehaviour {
    HeroStruct heroStruct; //英雄结构体
    GameObject HeadContainer; //图标容器

    #region 属性
    #endregion    
		
    #region 方法
    public void init() {     
        HeadContainer = transform.Find("HeadContainer").gameObject;
        AddEventListener();
    }

    public void AddEventListener() {
        UIEventListener.Get(HeadContainer).onClick = OnItemClick;
    }

    void OnItemClick(GameObject go){
		// heroStruct is only set by SetData, so a click before SetData has no chip to read.
		AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);

		RewardItems item = new RewardItems();
		item.ItemID = (uint)heroStruct.ChipID.Value;
		item.ItemType = 1;
        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(item);
    }

    //设置数据
    public void SetData(int servantTemplateId) {
        heroStruct = ViSealedDB<HeroStruct>.Data(servantTemplateId);
        initView();
    }

    //初始化界面
    void initView() {
        // Each SetData call creates another head object under HeadContainer and does not remove
        // earlier ones.
        GameObject go = UICommonItemHeadComponent.CreateItemGameObject();
        go.transform.parent = HeadContainer.transform;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localPosition = new Vector3(0, 0, 0);   

        UICommonItemHeadComponent commonItemHeadComponent = go.transform.GetComponent<UICommonItemHeadComponent>();
        ReceiveDataServantInPlayerProperty servantInPlayerProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
        // A null result means the player does not own this servant. This host object is named "1"
        // in that case and "0" when the servant is owned.
        if(servantInPlayerProperty == null){
            commonItemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, heroStruct.ID, false, -1, 1, heroStruct.StarValue, 0, false, false, 0);
            gameObject.name = "1";
        }
        else{
			commonItemHeadComponent.SetHeadIcon(heroStruct.IconName);
            commonItemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, heroStruct.ID, true, -1, 1, (int)servantInPlayerProperty.HeroStar, 0, false, false, 0);
            gameObject.name = "0";
        }
    }
    #endregion
}
