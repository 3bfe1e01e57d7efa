/*
 * Plays the tower battle start sequence in a coroutine. It clears LevelConditionManager.IsSettle
 * and picks the floor from the craft battle property. It plays a boss or normal start effect,
 * shows and fills the banner after 0.5 s, and after another 0.5 s slides it off over 0.5 s. It
 * then destroys this resident window and refreshes the battle HUD's progress label and task view.
 */
using UnityEngine;
using System.Collections;

public class UITowerBattleStartTipWndComponent : BaseWinPanel
{
    private GameObject BattleStartContainer;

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
        // The container is looked up before base.AddReference runs.
        BattleStartContainer = transform.Find("AnchorCenter/BattleStartContainer").gameObject;

        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void initView()
    {
        StartCoroutine( TowerBattleStartEnumerator() );
    }

    public void playTowerBattleStart()
    {
        initView();
    }

    System.Collections.IEnumerator TowerBattleStartEnumerator()
    {
        BattleStartContainer.SetActive(false);

        LevelConditionManager.IsSettle = false;
        ReceiveDataCraftBattleProperty property = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();
        int currentFloor = 1;
        // With no property or an EnemyIndex of 0, the floor falls back to 1.
        if (property != null && property.EnemyIndex.Value > 0)
        {
            currentFloor = property.EnemyIndex.Value;
        }
        CraftSpace space = ViSealedDB<CraftSpace>.Data(currentFloor);
        // A floor with a BossIcon set selects the boss effect; any other floor gets the normal
        // start effect.
        if (space.BossIcon != string.Empty)
        {
            AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleTowerBoss", 0.2f, 2f);
        }
        else
        {
            AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleStart", 0.2f, 2f);
        }
        yield return new WaitForSeconds(0.5f);

        BattleStartContainer.SetActive(true);
        UITowerBattleStartComponent comp = BattleStartContainer.transform.GetComponent<UITowerBattleStartComponent>();
        if (comp == null)
        {
            // The banner component is added and init only on the first play; later plays reuse it
            // and only call SetData.
            comp = BattleStartContainer.AddComponent<UITowerBattleStartComponent>();
            comp.init();
        }

        comp.SetData();

        yield return new WaitForSeconds(0.5f);

        // The banner slides to local (-1200, -107) over 0.5 s, matching the wait that follows.
        iTween.MoveTo(BattleStartContainer, iTween.Hash("position", new Vector3(-1200f, -107f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        yield return new WaitForSeconds(0.5f);

        iTween.Stop(gameObject);

        // The HUD is updated only after the tip window is destroyed, so its progress and task view
        // are refreshed at the end of the sequence.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BATTLE_START_TIP);
        AllWndInstance.Instance.BattleWndInstance.HudComp.UpdateProgressLabel();
        AllWndInstance.Instance.BattleWndInstance.HudComp.towerBattleContainerComponent.initTaskView();
        yield return null;
    }
}
