/*
 * Switches a servant panel between an info container and a detail container, and shows the
 * servant's fight power in a label. SetData stores the property and, when its ID is 0, fills it
 * from the template as a level 1, rank 1 servant. The view is redrawn only by SetShow(true) or by
 * setting IsDetailView. The detail button toggles IsDetailView. Update callbacks store the new
 * property and pass it on to the info container, and the battle property callback also goes to the
 * detail container.
 */
using UnityEngine;

public class UIServantInfoPanelComponent : MonoBehaviour {
    ServantInPlayerProperty servantInPlayerProperty; //玩家武将信息
    GameObject DetailBtn; //详细按钮
    UILabel CombatLabel; //战斗力
    UIServantDetailContainerComponent detailContainerComponent; //具体模式容器类
    UIServantInfoContainerComponent infoContainerComponent; //具体信息容器
    bool isDetailView = false; //是否是具体模式
    bool isInit = false; //标示UI是否初始化	

    #region 属性
    /// <summary>
    /// Setting this redraws at once, so it needs init to have run and a property to be set.
    /// </summary>
    public bool IsDetailView {
        get {
            return isDetailView;
        }
        set {
            isDetailView = value;
            initView();
        }
    }
    #endregion
    #region 方法
    //初始化
    public void init() {
        // Child containers are reused when they are present and are only initialized when they are
        // added here.
        isInit = true;
        GameObject detialContainer = transform.Find("DetailContainer").gameObject;
        detailContainerComponent = detialContainer.GetComponent<UIServantDetailContainerComponent>();
        if (detailContainerComponent == null) {
            detailContainerComponent = detialContainer.AddComponent<UIServantDetailContainerComponent>();
            detailContainerComponent.init();
        }

        GameObject infoContainer = transform.Find("InfoContainer").gameObject;
        infoContainerComponent = infoContainer.GetComponent<UIServantInfoContainerComponent>();
        if (infoContainerComponent == null) {
            infoContainerComponent = infoContainer.AddComponent<UIServantInfoContainerComponent>();
            infoContainerComponent.init();
        }

        DetailBtn = transform.Find("CombatContainer/DetailBtn").gameObject;
        CombatLabel = transform.Find("CombatContainer/CombatLabel").GetComponent<UILabel>();
        AddEventListener();
    }

    public void AddEventListener() {
        UIEventListener.Get(DetailBtn).onClick = _DetailBtnOnClick;
    }

    public void RemoveEventListener() {
    }

    public void SetData(ServantInPlayerProperty property, int TemplateID) {
        servantInPlayerProperty = property;
        // An ID of 0 marks a servant the player lacks. Its level, rank, battle properties and star
        // count are filled from the template so that it can still be shown.
        if(servantInPlayerProperty.ID == 0){
            servantInPlayerProperty.TemplateID = (uint)TemplateID;
            servantInPlayerProperty.HeroLevel = 1;
            servantInPlayerProperty.HeroRank = 1;
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(TemplateID);
            servantInPlayerProperty.BattleProperty.HPMax = heroStruct.Battle.HPMax;
            servantInPlayerProperty.BattleProperty.PhyAttack = heroStruct.Battle.PhyAttack;
            servantInPlayerProperty.BattleProperty.PhyDefence = heroStruct.Battle.PhyDefense;
            servantInPlayerProperty.BattleProperty.MagicAttack = heroStruct.Battle.MagicAttcak;
            servantInPlayerProperty.BattleProperty.MagicDefence = heroStruct.Battle.MagicDefense;
            servantInPlayerProperty.BattleProperty.MoveSpeed = heroStruct.Battle.MoveSpeed;
            servantInPlayerProperty.BattleProperty.AttackSpeed = heroStruct.Battle.ATKSpeed;
            servantInPlayerProperty.BattleProperty.HitRate = heroStruct.Battle.HitRate;
            servantInPlayerProperty.BattleProperty.HitDefenseRate = heroStruct.Battle.HitDefenseRate;
            servantInPlayerProperty.BattleProperty.CriticalRate = heroStruct.Battle.CriticalRate;
            servantInPlayerProperty.BattleProperty.CriticalDefenseRate = heroStruct.Battle.CriticalDefenseRate;
            servantInPlayerProperty.BattleProperty.PhyDefenseBroken = heroStruct.Battle.PhyDefenseBroken;
            servantInPlayerProperty.BattleProperty.MagicDefenseBroken = heroStruct.Battle.MagicDefenseBroken;
            servantInPlayerProperty.BattleProperty.Resistance = heroStruct.Battle.Resistance;
            servantInPlayerProperty.BattleProperty.Break = heroStruct.Battle.Break;
            servantInPlayerProperty.BattleProperty.BreakDefense = heroStruct.Battle.BreakDefense;
            servantInPlayerProperty.BattleProperty.CoolingReduceScale = heroStruct.Battle.CoolingReduceScale;
            servantInPlayerProperty.BattleProperty.CritalReduceScale = heroStruct.Battle.CritalReduceScale;
            servantInPlayerProperty.BattleProperty.PhysicAntiHitScale = heroStruct.Battle.PhysicAntiHitScale;
            servantInPlayerProperty.BattleProperty.MagicAntiHitScale = heroStruct.Battle.MagicAntiHitScale;
            servantInPlayerProperty.BattleProperty.AttackAddValue = heroStruct.Battle.AttackAddValue;
            servantInPlayerProperty.BattleProperty.DefsenseAddValue = heroStruct.Battle.DefsenseAddValue;
            servantInPlayerProperty.HeroStar = (ushort)heroStruct.StarValue;
        }
    }

    //显示列表
    void initView() {
        // Only one container is visible at a time. The container being shown gets its data before
        // its SetShow call.
        if (isDetailView) {
            infoContainerComponent.SetShow(false);
            detailContainerComponent.SetData(servantInPlayerProperty);
            detailContainerComponent.SetShow(true);
        }
        else {
            infoContainerComponent.SetData(servantInPlayerProperty);
            infoContainerComponent.SetShow(true);
            detailContainerComponent.SetShow(false);
        }
        // Fight power is refreshed on every redraw. For a template-filled property it keeps
        // whatever value the property already held, since SetData does not set it.
        OnFightPowerUpdateCallBack(servantInPlayerProperty.FightPower);
    }

    //设置显示状态
    public void SetShow(bool bShow) {
        gameObject.SetActive(bShow);
        if (bShow) {
            if (!isInit) {
                init();
            }
            initView();
        }
    }

    //等级经验回调
    public void OnServantExpCallback(ServantInPlayerProperty value){
        servantInPlayerProperty = value;
        infoContainerComponent.OnServantExpCallback(value);        
    }

    //星级升级回调
    public void OnStarUpdateCallBack(ServantInPlayerProperty value){
        servantInPlayerProperty = value;
        infoContainerComponent.OnStarUpdateCallBack(value);
    }

    //武将进阶回调
    public void OnServantRankUpCallback(ServantInPlayerProperty value) {
        servantInPlayerProperty = value;
        infoContainerComponent.OnServantRankUpCallback(value);
    }

    //武将升级回调
    public void OnServantLevelUpCallback(ServantInPlayerProperty value) {
        servantInPlayerProperty = value;
        infoContainerComponent.OnServantLevelUpCallback(value);
    }

    //详细按钮单击
    void _DetailBtnOnClick(GameObject go = null) {
        // Goes through the property setter, so each click also redraws the panel.
        IsDetailView = !isDetailView;
    }

    public void OnBattlePropertyUpdateCallBack(ReceiveDataServantInPlayerProperty value) {
        // The received data is cast to ServantInPlayerProperty before it is stored and forwarded.
        servantInPlayerProperty = (ServantInPlayerProperty)value;
        detailContainerComponent.OnBattlePropertyUpdateCallBack((ServantInPlayerProperty)value);
        infoContainerComponent.OnBattlePropertyUpdateCallBack((ServantInPlayerProperty)value);
    }

    //战斗力回调
    public void OnFightPowerUpdateCallBack(int FightPower) {
        CombatLabel.text = FightPower.ToString();
    }
    #endregion
}
