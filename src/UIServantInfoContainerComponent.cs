/*
 * Drives the servant info view: a level bar, a star bar, a type icon and label, a rank panel, and
 * an upgrade marker effect. SetShow(true) runs init once, then redraws the type display and rank
 * panel and schedules the marker refresh. SetData must follow init, because it hands the property
 * to the bar and rank components that init finds or adds. The update callbacks store the new
 * property and pass it to the matching child component.
 */
using UnityEngine;

public class UIServantInfoContainerComponent : MonoBehaviour {
    ServantInPlayerProperty servantInPlayerProperty; //玩家武将信息
    UIServantLevelUpComponent ServantLevelUpComponent; //等级进度条
    UIServantStarUpComponent ServantStarUpComponent; //星级进度条
    GameObject Effect_shengji_jiahao;
    UISprite ServantTypeIcon;
    UILabel ServantTypeLabel;
    UIServantRankPanelComponent rankPanelComponent; //武将进阶信息界面
    bool isInit = false; //标示UI是否初始化

    #region 方法
    //初始化
    public void init() {
        // Each child component is taken from its object if present. If it is missing, it is added
        // and its init is called; an existing component is used without calling init.
        isInit = true;
        GameObject levelBar = transform.Find("LevelBar").gameObject;
        ServantLevelUpComponent = levelBar.GetComponent<UIServantLevelUpComponent>();
        if (ServantLevelUpComponent == null) {
            ServantLevelUpComponent = levelBar.AddComponent<UIServantLevelUpComponent>();
            ServantLevelUpComponent.init();
        }

        GameObject starBar = transform.Find("StarBar").gameObject;
        ServantStarUpComponent = starBar.GetComponent<UIServantStarUpComponent>();
        if (ServantStarUpComponent == null) {
            ServantStarUpComponent = starBar.AddComponent<UIServantStarUpComponent>();
            ServantStarUpComponent.init();
        }

        Effect_shengji_jiahao = transform.Find("Effect_shengji_jiahao").gameObject;
        ServantTypeIcon = transform.Find("ServantTypeContainer/ServantTypeIcon").GetComponent<UISprite>();
        ServantTypeLabel = transform.Find("ServantTypeContainer/ServantTypeLabel").GetComponent<UILabel>();

        GameObject rankContainer = transform.Find("RankContainer").gameObject;
        rankPanelComponent = rankContainer.GetComponent<UIServantRankPanelComponent>();
        if (rankPanelComponent == null) {
            rankPanelComponent = rankContainer.AddComponent<UIServantRankPanelComponent>();
            rankPanelComponent.init();
        }
        AddEventListener();
    }

    public void AddEventListener() {
    }

    /// <summary>
    /// Calling this before init fails, because the child components are not yet assigned.
    /// </summary>
    public void SetData(ServantInPlayerProperty property) {
        servantInPlayerProperty = property;
        ServantLevelUpComponent.SetData(servantInPlayerProperty);
        ServantStarUpComponent.SetData(servantInPlayerProperty, AllWndInstance.Instance.UIServantWndInstance);
        rankPanelComponent.SetData(servantInPlayerProperty);
    }

    void initView() {
        // Needs servantInPlayerProperty to be set already by SetData or a callback, since the
        // template is looked up from its TemplateID.
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        // The sprite name is built from two template fields. For example, DefinitionType 2 and
        // ATKType 1 give "DefinitionType_2_1".
        ServantTypeIcon.spriteName = string.Format("DefinitionType_{0}_{1}", heroStruct.DefinitionType, heroStruct.ATKType);
        ServantTypeLabel.text = AllWndInstance.Instance.UIServantWndInstance.TypeDesc(heroStruct);
        rankPanelComponent.SetShow(true);
    }

    //设置显示状态
    public void SetShow(bool bShow) {
        gameObject.SetActive(bShow);
        if (bShow) {
            if (!isInit) {
                init();
            }
            initView();
            // Calls SetPointState by name about 0.1 seconds later. Renaming that method breaks
            // this call without a compile error.
            Invoke("SetPointState", 0.1f);
        }
    }

    //等级经验回调
    public void OnServantExpCallback(ServantInPlayerProperty value){
        servantInPlayerProperty = value;
        ServantLevelUpComponent.OnExpUpdateCallBack(servantInPlayerProperty);
    }

    //星级升级回调
    public void OnStarUpdateCallBack(ServantInPlayerProperty value){
        servantInPlayerProperty = value;
        ServantStarUpComponent.OnStarUpdateCallBack(value);
        SetPointState();
    }

    //武将进阶回调
    public void OnServantRankUpCallback(ServantInPlayerProperty value) {
        // Unlike the other callbacks, this one does not update the stored property.
        rankPanelComponent.OnServantRankUpCallback(value);
    }

    //武将升级回调
    public void OnServantLevelUpCallback(ServantInPlayerProperty value) {
        servantInPlayerProperty = value;
        ServantLevelUpComponent.OnServantLevelUpCallback(servantInPlayerProperty);
        rankPanelComponent.UpdateView(servantInPlayerProperty);
    }

    public void OnBattlePropertyUpdateCallBack(ServantInPlayerProperty property){
        servantInPlayerProperty = property;
        // When the object is hidden, only the property is stored, and the view is redrawn the next
        // time SetShow(true) runs.
        if (gameObject.activeInHierarchy) {
            initView();
            SetPointState();
        }
    }

	void SetPointState(){
		// The marker is shown only when the window reports a value above zero for this property.
		Effect_shengji_jiahao.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantStarUpEnable(servantInPlayerProperty) > 0);
	}
    #endregion
}
