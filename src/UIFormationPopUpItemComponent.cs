/*
 * Shows one hero row in the formation pop-up, with level, name, type, combat power and a head
 * icon. The row offers an enter or a leave button depending on whether the hero is already placed.
 * init must run first, because it looks up every child widget by path and then binds the buttons.
 * setData stores the hero data and the space's level limit and builds the view; UpdateView can
 * then be called again to refresh only the in-formation state. The buttons forward to the pop-up
 * window's component, which owns the formation dictionary.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIFormationPopUpItemComponent : MonoBehaviour
{
    public ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty;

    //按钮
    GameObject EnterBtn;
    GameObject LevaveBtn;
    //基本信息
    UILabel LevelLabel;
    UILabel NameLabel;
    UILabel TypeLabel;
    //头像
    GameObject HeadContainer;
    //上场标志
    GameObject InFormationSprite;
    UILabel InFormationLabel;

    UILabel CombatLabel;
    UILabel TipLevelLabel;//到达等级显示
    /// <summary>
    /// Holds the space's LimitLevel, which UpdateView uses to decide whether the enter button is
    /// offered.
    /// </summary>
    SpaceServantStruct spaceServantStruct;

    public void AddEventListener()
    {
        UIEventListener.Get(EnterBtn).onClick = OnEnterBtnClick;
        UIEventListener.Get(LevaveBtn).onClick = OnLevaveBtnClick;
    }

    public void RemoveEventListener()
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        // Each Find path must exist under this row's transform; a missing child fails here, before
        // any data is set.
        EnterBtn = transform.Find("EnterBtn").gameObject;
        LevaveBtn = transform.Find("LevaveBtn").gameObject;

        LevelLabel = transform.Find("LevelLabel").GetComponent<UILabel>();
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        TypeLabel = transform.Find("TypeLabel").GetComponent<UILabel>();


        HeadContainer = transform.Find("HeadContainer").gameObject;
        InFormationSprite = HeadContainer.transform.Find("InFormationSprite").gameObject;
        InFormationLabel = InFormationSprite.transform.Find("Label").GetComponent<UILabel>();

        CombatLabel = transform.Find("CombatContainer/CombatLabel").GetComponent<UILabel>();
        TipLevelLabel = transform.Find("TipLevelLabel").GetComponent<UILabel>();
        AddEventListener();

    }



    public void setData(ReceiveDataServantInPlayerProperty value, int pos, SpaceServantStruct spaceServantStruct)
    {
        this.spaceServantStruct = spaceServantStruct;
        receiveDataServantInPlayerProperty = value;
        initView();

    }
    private void initView()
    {
        // Reads the hero's static data from its template ID; the labels below mix this table row
        // with the player's own level, star and fight power.
        HeroStruct curServantData = ViSealedDB<HeroStruct>.Data(receiveDataServantInPlayerProperty.TemplateID.Value);

        LevelLabel.text = String.Format("Lv.{0}", receiveDataServantInPlayerProperty.HeroLevel.Value);
        NameLabel.text = curServantData.Name;
        // Type text is shown as distance type and attack type separated by a slash, both taken
        // from the servant window.
        TypeLabel.text = String.Format("{0}/{1}", AllWndInstance.Instance.UIServantWndInstance.ServantDistanceType(curServantData), AllWndInstance.Instance.UIServantWndInstance.ServantATKType(curServantData));
        CombatLabel.text = receiveDataServantInPlayerProperty.FightPower.Value.ToString();

        // Creates a new head object under HeadContainer on each call, positioned at its local
        // origin at full scale.
        GameObject headComponentObj = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
        headComponentObj.transform.localScale = new Vector3(1, 1, 1);
        headComponentObj.transform.localPosition = new Vector3(0, 0, 0);
        UICommonItemHeadComponent commonHead = headComponentObj.transform.GetComponent<UICommonItemHeadComponent>();
        commonHead.SetData(GameItemType.GAME_ITEM_TYPE_HERO, curServantData.ID, true, -1, 1, receiveDataServantInPlayerProperty.HeroStar.Value, receiveDataServantInPlayerProperty.HeroLevel.Value, false, false);
        UpdateView();
    }
    public void UpdateView()
    {
        // Hidden first so that the level tip appears only on the under-limit path below.
        TipLevelLabel.gameObject.SetActive(false);
        // A hero counts as placed when its template ID is one of the dictionary's values, whatever
        // position key holds it.
        if (AllWndInstance.Instance.FormationPopUpWndInstance.Comp.formationDic.ContainsValue((int)receiveDataServantInPlayerProperty.TemplateID.Value))
        {
            InFormationSprite.SetActive(true);
            InFormationLabel.text = ViSealedDB<UITextStruct>.Data(1450).Name;
            EnterBtn.SetActive(false);
            LevaveBtn.SetActive(true);
        }
        else
        {
            // A LimitLevel of 0 or below means no limit. Heroes under the limit get the tip and no
            // enter button. EnterBtn is hidden on this path.
            if (spaceServantStruct.LimitLevel>0 && receiveDataServantInPlayerProperty.HeroLevel.Value < spaceServantStruct.LimitLevel)
            {
                EnterBtn.SetActive(false);
                TipLevelLabel.gameObject.SetActive(true);
                // The tip text is a format string from the UI text table, filled with the limit.
                // For example, with a limit of 30 and hero level 25 the tip shows and entering is
                // blocked; at level 30 the enter button shows.
                TipLevelLabel.text = String.Format(ViSealedDB<UITextStruct>.Data(1452).Name, spaceServantStruct.LimitLevel);
            }
            else
            {
                EnterBtn.SetActive(true);
            }

            LevaveBtn.SetActive(false);
            InFormationSprite.SetActive(false);
        }
    }

    private void OnEnterBtnClick(GameObject go)
    {
        AllWndInstance.Instance.FormationPopUpWndInstance.Comp.EnterFormation(receiveDataServantInPlayerProperty);
    }
    private void OnLevaveBtnClick(GameObject go)
    {
        // Leaves by template ID, the same integer value that UpdateView looks for in formationDic.
        AllWndInstance.Instance.FormationPopUpWndInstance.Comp.LeaveFormation((int)receiveDataServantInPlayerProperty.TemplateID.Value);
    }
}
