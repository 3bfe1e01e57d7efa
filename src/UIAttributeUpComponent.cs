/*
 * Shows a before-and-after comparison for a hero whose rank went up: two hero heads, the old and
 * new fight power, rank-coloured names and four attribute rows. AddReference caches the child
 * objects and sets them hidden or fully transparent. SetData stores the three property snapshots,
 * builds the view through initView and starts ShowContinue. ShowContinue reveals the "click to
 * continue" prompt only after a delay. _BackBtnOnClick ignores taps until that prompt is active,
 * then closes the window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UIAttributeUpComponent:BaseWinPanel
{
    UnityEngine.GameObject Background;
    UILabel ClickLabel;
    UISprite ClickIcon;
    UnityEngine.GameObject LeftHeadContainer;
    UnityEngine.GameObject RightHeadContainer;
    UnityEngine.GameObject ZhanliContainer;
    UILabel LeftCombatLabel;
    UILabel RightCombatLabel;
    UILabel LeftNameLabel;
    UILabel RightNameLabel;
    UnityEngine.GameObject AttributePanel;
    UnityEngine.GameObject ItemPrefab;

    /// <summary>
    /// Only stored; none of the code here reads the player snapshot back.
    /// </summary>
    ServantInPlayerProperty playerProperty;
    /// <summary>
    /// Pre-upgrade snapshot; it feeds the left fight power and the "current" column of each
    /// attribute row.
    /// </summary>
    ServantInPlayerProperty oldServantProperty;
    /// <summary>
    /// Post-upgrade snapshot; it supplies the template, star, level, rank, right fight power and
    /// the new attribute values.
    /// </summary>
    ServantInPlayerProperty servantInPlayerProperty;

    /// <summary>
    /// Four slot objects under AttributePanel that each attribute row is re-parented into.
    /// </summary>
    UnityEngine.GameObject HpMaxServant;
    UnityEngine.GameObject PhyMagicAttackServant;
    UnityEngine.GameObject MagicAttackServant;
    UnityEngine.GameObject PhyDefenceServant;

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Clicks anywhere on the cover background close the window, subject to the gate in
        // _BackBtnOnClick.
        UIEventListener.Get(Background).onClick = _BackBtnOnClick;
    }

    #region 回调处理函数
    void _BackBtnOnClick(UnityEngine.GameObject go)
    {
        // The label only becomes active at the end of ShowContinue, so taps during the opening
        // delay are ignored.
        if (ClickLabel.gameObject.activeSelf == false)
            return;
        AllWndInstance.Instance.FightPowerUpWnd.CheckShowing();
        // When the window has a parent controller it goes back to it; otherwise the window module
        // is destroyed through the window manager.
        if (_GetController().GetParent() != null)
        {
            _GetController().GetParent().Back();
        }
        else
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ATTRIBUTEUP);
        }
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }
    #endregion

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }


    public override void AddReference()
    {
        base.AddReference();
        // The Cover prompt starts inactive and is only enabled by ShowContinue.
        this.Background = this.transform.Find("Cover/Background").gameObject;
        this.ClickLabel = this.transform.Find("Cover/Label").GetComponent<UILabel>();
        this.ClickIcon = this.transform.Find("Cover/Icon").GetComponent<UISprite>();
        ClickLabel.gameObject.SetActive(false);
        ClickIcon.gameObject.SetActive(false);

        this.LeftHeadContainer = this.transform.Find("AnchorCenter/LeftIcon/HeadContainer").gameObject;
        this.RightHeadContainer = this.transform.Find("AnchorCenter/RightIcon/HeadContainer").gameObject;
        // Both heads, the fight power block and the four attribute slots start with alpha 0.
        LeftHeadContainer.GetComponent<UIWidget>().alpha = 0;
        RightHeadContainer.GetComponent<UIWidget>().alpha = 0;

        this.ZhanliContainer = this.transform.Find("AnchorCenter/ZhanliContainer").gameObject;
        ZhanliContainer.SetActive(false);
        ZhanliContainer.GetComponent<UIWidget>().alpha = 0;
        this.LeftCombatLabel = this.transform.Find("AnchorCenter/ZhanliContainer/LeftCombatLabel").GetComponent<UILabel>();
        this.RightCombatLabel = this.transform.Find("AnchorCenter/ZhanliContainer/RightCombatLabel").GetComponent<UILabel>();
        this.LeftNameLabel = this.transform.Find("AnchorCenter/LeftIcon/HeadContainer/NameLabel").GetComponent<UILabel>();
        this.RightNameLabel = this.transform.Find("AnchorCenter/RightIcon/HeadContainer/NameLabel").GetComponent<UILabel>();

        this.AttributePanel = this.transform.Find("AnchorCenter/AttributePanel").gameObject;
        this.ItemPrefab = this.transform.Find("AnchorCenter/ItemPrefab").gameObject;

        this.HpMaxServant = this.transform.Find("AnchorCenter/AttributePanel/HpMaxServantMove").gameObject;
        this.PhyMagicAttackServant = this.transform.Find("AnchorCenter/AttributePanel/PhyMagicAttackServantMove").gameObject;
        this.MagicAttackServant = this.transform.Find("AnchorCenter/AttributePanel/MagicAttackServantMove").gameObject;
        this.PhyDefenceServant = this.transform.Find("AnchorCenter/AttributePanel/PhyDefenceServantMove").gameObject;
        this.HpMaxServant.GetComponent<UIWidget>().alpha = 0;
        this.PhyMagicAttackServant.GetComponent<UIWidget>().alpha = 0;
        this.MagicAttackServant.GetComponent<UIWidget>().alpha = 0;
        this.PhyDefenceServant.GetComponent<UIWidget>().alpha = 0;

        // Pushes the panel to z = -1000 in its parent's local space.
        transform.localPosition = new Vector3(0, 0, -1000);
    }

    public void SetData(ServantInPlayerProperty playerProperty, ServantInPlayerProperty servantInPlayerProperty, ServantInPlayerProperty oldServantProperty)
    {
        this.playerProperty = playerProperty;
        this.oldServantProperty = oldServantProperty;
        this.servantInPlayerProperty = servantInPlayerProperty;
        initView();
        // 2.5 seconds is both the waiting-window time and the delay before the continue prompt
        // appears.
        this.StartCoroutine(ShowContinue(2.5f));
    }

    void initView()
    {
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        string heroFullName = heroStruct.IconName;
        //美术图存在，先不用设置
        int star = servantInPlayerProperty.HeroStar;
        int lv = servantInPlayerProperty.HeroLevel;

        this.ZhanliContainer.SetActive(true);
        int rank = servantInPlayerProperty.HeroRank;
        // Rank rows are keyed as TemplateID * 1000 + rank. For template 12 at rank 3, the left key
        // is 12002 (the previous rank) and the right key is 12003.
        GameUnitRankStruct LeftgameUnitRankStruct = ViSealedDB<GameUnitRankStruct>.Data((int)(servantInPlayerProperty.TemplateID * 1000 + rank - 1));
        GameUnitRankStruct RightgameUnitRankStruct = ViSealedDB<GameUnitRankStruct>.Data((int)(servantInPlayerProperty.TemplateID * 1000 + rank));
        #region 头像
        //Left
        ClearHeadItems(LeftHeadContainer);
        UnityEngine.GameObject leftHead = UICommonItemHeadComponent.CreateItemGameObject(null);
        leftHead.transform.parent = LeftHeadContainer.transform;
        leftHead.transform.localScale = new Vector3(1, 1, 1);
        leftHead.transform.localPosition = new Vector3(-5, 0, 0);
        UICommonItemHeadComponent leftHeadComponent = leftHead.transform.GetComponent<UICommonItemHeadComponent>();
        // Both heads are built from the post-upgrade snapshot with the same star and level; the
        // sides differ only in the name label text.
        leftHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)servantInPlayerProperty.TemplateID, true, -1, 1, star, lv, false, false);

        //Right
        ClearHeadItems(RightHeadContainer);
        UnityEngine.GameObject rightHead = UICommonItemHeadComponent.CreateItemGameObject(null);
        rightHead.transform.parent = RightHeadContainer.transform;
        rightHead.transform.localScale = new Vector3(1, 1, 1);
        rightHead.transform.localPosition = new Vector3(-5, 0, 0);
        UICommonItemHeadComponent rightHeadComponent = rightHead.transform.GetComponent<UICommonItemHeadComponent>();
        rightHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)servantInPlayerProperty.TemplateID, true, -1, 1, star, lv, false, false);
        #endregion


        LeftCombatLabel.text = oldServantProperty.FightPower.ToString();
        RightCombatLabel.text = servantInPlayerProperty.FightPower.ToString();

        // The name colour comes from the star through ServantShowRank and ConvertRankToColorRank.
        // The rank colour comes from each side's rank row.
        ColorStruct tempRarityColor = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(star)));
        ColorStruct tempLeftgameUnitRarityColor = ViSealedDB<ColorStruct>.Data(LeftgameUnitRankStruct.RankColor.Value);
        // Text 101300 is formatted with the name colour, hero name, rank colour and rank - 1. The
        // right side uses text 101310 and the current rank.
        LeftNameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(101300).Name, tempRarityColor.ColorFormatStr, heroStruct.Name, tempLeftgameUnitRarityColor.ColorFormatStr, (rank - 1));
        ColorStruct tempRightgameUnitRarityColor = ViSealedDB<ColorStruct>.Data(RightgameUnitRankStruct.RankColor.Value);
        RightNameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(101310).Name, tempRarityColor.ColorFormatStr, heroStruct.Name, tempRightgameUnitRarityColor.ColorFormatStr, (rank));

        int len = AttributePanel.transform.childCount; ;
        // Destroys the grandchildren of each AttributePanel child, which clears rows left in the
        // slot objects by an earlier call. It iterates backwards so destruction does not shift the
        // indices still to visit.
        for (int i = AttributePanel.transform.childCount - 1; i > -1; --i)
        {
            UnityEngine.GameObject childTransform = AttributePanel.transform.GetChild(i).gameObject;
            for (int j = childTransform.transform.childCount - 1; j > -1; --j)
            {
                UnityEngine.GameObject grandChild = childTransform.transform.GetChild(j).gameObject;
                NGUITools.Destroy(grandChild);
            }
        }
        initItemView(PropertyIndex.HPMax, 1);
        // ATKType 0 shows physical attack in row 2; any other value shows magic attack.
        if (heroStruct.ATKType == 0)
        {
            initItemView(PropertyIndex.PhyAttack, 2);
        }
        else
        {
            initItemView(PropertyIndex.MagicAttack, 2);
        }

        initItemView(PropertyIndex.PhyDefence, 3);
        initItemView(PropertyIndex.MagicDefence, 4);
    }

    /// <summary>
    /// Clones ItemPrefab into one row. The label shows the attribute name, and the two value labels
    /// show the old and new values truncated to int. The row is then moved under the slot chosen by
    /// propertyIndex.
    /// </summary>
    void initItemView(PropertyIndex propertyIndex, int sortIndex)
    {
        UnityEngine.GameObject attributeRow = NGUITools.AddChild(AttributePanel, ItemPrefab);
        attributeRow.name = sortIndex.ToString();
        attributeRow.SetActive(true);
        attributeRow.transform.Find("Label").GetComponent<UILabel>().text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)propertyIndex) + ":";
        attributeRow.transform.Find("CurrentLabel").GetComponent<UILabel>().text = ((int)(BattlePropertyHelper.GetValue(propertyIndex, oldServantProperty.BattleProperty, oldServantProperty.BaseBattleProperty))).ToString();
        attributeRow.transform.Find("LevelUpLabel").GetComponent<UILabel>().text = ((int)(BattlePropertyHelper.GetValue(propertyIndex, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty))).ToString();
        // Odd sort indices (rows 1 and 3) hide their bg, so the backgrounds alternate between
        // rows.
        if (sortIndex % 2 == 1)
            attributeRow.transform.Find("bg").gameObject.SetActive(false);
        // Indices not listed in the switch leave the row directly under AttributePanel.
        switch (propertyIndex)
        {
            case PropertyIndex.HPMax:
                attributeRow.transform.parent = HpMaxServant.transform;
                break;
            case PropertyIndex.PhyAttack:
                attributeRow.transform.parent = PhyMagicAttackServant.transform;
                break;
            case PropertyIndex.MagicAttack:
                attributeRow.transform.parent = PhyMagicAttackServant.transform;
                break;
            case PropertyIndex.PhyDefence:
                attributeRow.transform.parent = MagicAttackServant.transform;
                break;
            case PropertyIndex.MagicDefence:
                attributeRow.transform.parent = PhyDefenceServant.transform;
                break;
            default:
                break;

        }
    }


    /// <summary>
    /// Only children carrying UICommonItemHeadComponent are destroyed, so the container's other
    /// children, such as NameLabel, survive.
    /// </summary>
    void ClearHeadItems(UnityEngine.GameObject container)
    {
        for (int i = container.transform.childCount - 1; i > -1; --i)
        {
            UnityEngine.GameObject child = container.transform.GetChild(i).gameObject;
            if (child.GetComponent<UICommonItemHeadComponent>() != null)
                NGUITools.Destroy(child);
        }
    }

    IEnumerator ShowContinue(float time)
    {
        // Opens the waiting-response window for the same duration as the wait below.
        UIWaitingResponseWnd.OpenResponseWnd(time);
        yield return new WaitForSeconds(time);
        // Enabling the label is what lets _BackBtnOnClick proceed.
        ClickLabel.gameObject.SetActive(true);
        ClickIcon.gameObject.SetActive(true);
        yield return null;

    }
}
