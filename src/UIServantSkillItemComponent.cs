/*
 * Shows one servant skill row: skill icon, name, level, upgrade cost or the rank needed to unlock
 * it, and a level-up button. init caches child objects and must run before SetData. SetData stores
 * the servant property, the spell data and the slot, then reads the current level and cost.
 * initView rebuilds the row from that state. Level and star callbacks refresh it later. The button
 * checks currency and the level limit before sending the upgrade request.
 */
using System;
using UnityEngine;

public class UIServantSkillItemComponent : MonoBehaviour
{
    private ServantInPlayerProperty servantInPlayerProperty;
    private SpellStruct3 spellStruct3;

    /// <summary>
    /// Index used for SpellPropertyList, SkillCostNodeList, OpenSkillStarList and
    /// SpellLevelLimitList alike.
    /// </summary>
    public int slot;

    private GameObject LevelUpBtn;

    private GameObject _Effect_SkillUpgrade_New;
    private UILabel LevelLabel;
    private UILabel NameLabel;
    private UILabel TipLabel;
    private UILabel CoinLabel;
    private GameObject Coin;
    private GameObject TipContainer;
    private GameObject HeadContainer;
    private GameObject skillHead;
    public int skillLevel;
    /// <summary>
    /// NeedZhenqi from the LevelStruct row for the current skill level, at this slot's cost entry.
    /// </summary>
    private int levelUpCost;
    private GameObject Levelbg;

    public bool isOpen;

    public void init()
    {
        _Effect_SkillUpgrade_New = transform.Find("Effect_SkillUpgrade_New").gameObject;
        LevelLabel = transform.Find("Text/LevelLabel").GetComponent<UILabel>();
        NameLabel = transform.Find("Text/NameLabel").GetComponent<UILabel>();

        Coin = transform.Find("Coin").gameObject;
        CoinLabel = transform.Find("Coin/CoinLabel").GetComponent<UILabel>();

        TipContainer = transform.Find("TipContainer").gameObject;
        TipLabel = transform.Find("TipContainer/TipLabel").GetComponent<UILabel>();

        HeadContainer = transform.Find("HeadContainer").gameObject;
        Levelbg = transform.Find("Levelbg").gameObject;

        LevelUpBtn = transform.Find("LevelUpBtn").gameObject;
        UIEventListener.Get(LevelUpBtn).onClick = _LevelUpBtnOnClick;
    }

    public void OnSkillLevelUpdateCallBack(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
        // Only acts when the level differs from the stored one, so repeated callbacks at the same
        // level do nothing.
        if (skillLevel != servantInPlayerProperty.SpellPropertyList[slot])
        {
            skillLevel = servantInPlayerProperty.SpellPropertyList[slot];
            levelUpCost = ViSealedDB<LevelStruct>.Data(skillLevel).SkillCostNodeList[slot].NeedZhenqi;
            // The effect and sound play only for levels above 1. The effect restarts, by being
            // switched off and on, only when the row's world y lies strictly between -500.3848 and
            // -499.3385.
            if (skillLevel > 1)
            {
                if (transform.position.y > -500.3848f)
                {
                    if (transform.position.y < -499.3385)
                    {
                        _Effect_SkillUpgrade_New.SetActive(false);
                        _Effect_SkillUpgrade_New.SetActive(true);
                    }
                }
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[4], 150, 1);
            }
            initView();
        }
    }

    void OnDisable()
    {
        // Hides the upgrade effect so it isn't still showing when the row is enabled again.
        _Effect_SkillUpgrade_New.SetActive(false);
    }

    public void SetData(ServantInPlayerProperty property, SpellStruct3 kInfo, int slot)
    {
        servantInPlayerProperty = property;
        spellStruct3 = kInfo;
        this.slot = slot;
        skillLevel = servantInPlayerProperty.SpellPropertyList[this.slot];
        levelUpCost = ViSealedDB<LevelStruct>.Data(skillLevel).SkillCostNodeList[this.slot].NeedZhenqi;
        initView();
    }

    public void initView()
    {

        // The old head is destroyed before a new one is made, so each row keeps one head.
        if (skillHead != null)
        {
            NGUITools.Destroy(skillHead);
        }


        isOpen = false;
        // The slot opens once HeroRank reaches its threshold in OpenSkillStarList.
        if (servantInPlayerProperty.HeroRank >= ConstValue.OpenSkillStarList.Value[slot])
        {
            isOpen = true;
        }
        skillHead = UISkillHeadComponent.createHead(0, spellStruct3.IconName, 1, isOpen, true);

        skillHead.transform.parent = HeadContainer.transform;
        skillHead.transform.localScale = Vector3.one;
        skillHead.transform.localPosition = Vector3.zero;

        NameLabel.text = spellStruct3.Name.Trim();

        if (isOpen)
        {
            Coin.SetActive(true);
            LevelUpBtn.SetActive(true);
            TipContainer.SetActive(false);

            UpdateCoinLabel();
            LevelLabel.gameObject.SetActive(true);
            LevelLabel.text = "Lv." + skillLevel.ToString();
            Levelbg.SetActive(true);
        }
        else
        {
            LevelLabel.gameObject.SetActive(false);
            Levelbg.SetActive(false);
            Coin.SetActive(false);
            LevelUpBtn.SetActive(false);
            TipContainer.SetActive(true);
            // When locked, text 540 is formatted with the rank this slot needs.
            TipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(540).Name, ConstValue.OpenSkillStarList.Value[slot]);
        }
        // The tip panel is added and initialised only once, then receives fresh data on every
        // rebuild.
        UISkillTipPanelComponent comp = HeadContainer.GetComponent<UISkillTipPanelComponent>();
        if (comp == null)
        {
            comp = HeadContainer.AddComponent<UISkillTipPanelComponent>();
            comp.init();
        }
        comp.SetData(spellStruct3.ID, skillLevel, true, servantInPlayerProperty);
    }

    public void UpdateCoinLabel()
    {
        CoinLabel.text = levelUpCost.ToString();
        // Red when the cost exceeds the player's ZhenQi, e.g. a cost of 300 against 250.
        if (levelUpCost > Player.LocalPlayer.Property.ZhenQi.Value)
        {
            CoinLabel.color = Color.red;
        }
        else
        {
            CoinLabel.color = Color.white;
        }
    }

    /// <summary>
    /// A star change can change HeroRank and so whether the slot is open, hence the full rebuild.
    /// </summary>
    public void OnStarUpdateCallBack(ReceiveDataServantInPlayerProperty value)
    {
        initView();
    }

    private void _LevelUpBtnOnClick(GameObject go)
    {
        // Too little ZhenQi opens the purchase prompt instead of sending the request.
        if (levelUpCost > Player.LocalPlayer.Property.ZhenQi.Value)
        {
            LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_ZHENQI);
            return;
        }

        // Blocked when HeroLevel is at most skill level plus the slot limit: HeroLevel 20, skill
        // 15 and limit 5 give 20 ≤ 20, so blocked; HeroLevel 21 passes.
        if (servantInPlayerProperty.HeroLevel <= skillLevel + ConstValue.SpellLevelLimitList.Value[slot])
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(105630).Name);
            return;
        }

        AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty = servantInPlayerProperty;



        // The row itself isn't changed here; OnSkillLevelUpdateCallBack redraws it when it
        // receives the new property.
        PlayerCellInvoker.LevelUpServantSpell(Player.LocalPlayer, (ushort)slot, servantInPlayerProperty.TemplateID);
    }
}
