/*
 * Shows how a tower heal buff would affect the current formation. SetData stores a
 * CraftSpaceBuffer and rebuilds a grid with one row per formation servant that has a live battle
 * entity. Each row shows a hero head and an HP bar that animates from current HP to post-buff HP.
 * The close button hides the panel and calls Back on the parent controller.
 */
using UnityEngine;
using Assets.Script.Game;

public class UITowerBuffEffectWndComponent : BaseWinPanel
{
    // CloseBtn
    GameObject CloseBtn;

    UIGrid Grid;
    GameObject RolePrefab;
    UILabel BuffLabel;

    CraftSpaceBuffer buffer;


    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        CloseBtn = transform.Find("AnchorCenter/CloseBtn").gameObject;

        Grid = transform.Find("AnchorCenter/Grid").GetComponent<UIGrid>();
        RolePrefab = transform.Find("AnchorCenter/RolePrefab").gameObject;
        BuffLabel = transform.Find("AnchorCenter/BuffLabel").GetComponent<UILabel>();
        this.transform.localPosition = new Vector3(0, 0, -1000);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(CloseBtn).onClick = _BackBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(CraftSpaceBuffer buffer)
    {
        this.buffer = buffer;
        initView();
    }

    private void initView()
    {
        // BuffValue is in hundredths of a percent. For example, 2000 passes 20 to the note's {0}
        // and heals 20% of max HP.
        BuffLabel.text = string.Format(buffer.Note, buffer.BuffValue / 100);

        int childCount = Grid.transform.childCount;
        // Clears rows from an earlier SetData before rebuilding.
        for (int i = childCount - 1; i > -1; i--)
        {
            GameObject temp = Grid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(temp);
        }

        // Empty formation slots and servants without a live entity get no row.
        for (int i = 0; i < BattleFormationManager.Instance.currentBattleFormationServants.Count; i++)
        {
            if (BattleFormationManager.Instance.currentBattleFormationServants[i] == null)
                continue;

            ulong sEntityID = BattleFormationManager.Instance.currentBattleFormationServants[i].ID.Value;
            GameBattleEntity battleEntity = GameEntityManager.Get(sEntityID);
            if (battleEntity == null)
                continue;
            int maxHp = battleEntity.GetHPMax();
            int incHp = battleEntity.HP;
            // Traced with maxHp 1000, HP 600, BuffValue 2000: 600 + 200 = 800. With HP 900 it
            // would be 1100, which the clamp lowers to 1000.
            int newHP = (int)(incHp + maxHp * (buffer.BuffValue / 10000f));
            if (newHP > maxHp)
            {
                newHP = maxHp;
            }

            // Rank, star and level for the head icon come from the local player's servant record
            // matching the entity's template.
            ReceiveDataServantInPlayerProperty propertyValue = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)battleEntity.TemplateID);

            // 界面操作
            GameObject go = NGUITools.AddChild(Grid.gameObject, RolePrefab);

            go.SetActive(true);

            // 英雄头像
            GameObject HeadGameObject = UICommonItemHeadComponent.CreateItemGameObject(null);
            HeadGameObject.AddComponent<UISprite>();

            HeadGameObject.transform.parent = go.transform;
            HeadGameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            HeadGameObject.transform.localPosition = new Vector3(23.78f, -4f, 0f);

            int templateId = (int)propertyValue.TemplateID.Value;
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.GetData(templateId);
            UICommonItemHeadComponent icci = HeadGameObject.transform.GetComponent<UICommonItemHeadComponent>();
            icci.SetData(GameItemType.GAME_ITEM_TYPE_HERO, templateId, true, propertyValue.HeroRank.Value, 1, propertyValue.HeroStar.Value, propertyValue.HeroLevel.Value, false, false);

            // Both values are fractions of max HP, so 600 to 800 of 1000 animates 0.6 to 0.8.
            float HpProgress = incHp / (float)maxHp;
            float value = newHP / (float)maxHp;
            // Rows are fresh clones, so each gets its own HP component that is initialised here.
            UITowerBuffEffectHpComponent script = go.AddComponent<UITowerBuffEffectHpComponent>();
            script.init();
            script.SetData(HpProgress, value);
        }

        this.Grid.repositionNow = true;
        this.Grid.Reposition();
    }


    #region 响应事件
    /// <summary>
    /// Closes this panel, returns the parent controller, then plays a UI sound.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();

        // 加载物品音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1.0f);
    }
    #endregion
}
