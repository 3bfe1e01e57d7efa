/*
 * Fills the tower battle start banner with the current task description and a progress line. The
 * progress line is text 652 formatted with the last enemy index. init must run before SetData,
 * because initView uses the labels that init finds.
 */
using UnityEngine;
using Assets.Script.Game;

public class UITowerBattleStartComponent : MonoBehaviour
{
    private UILabel NameLabel;
    private GameObject Stars;
    private UILabel ProgressLabel;

    public virtual void init()
    {
        NameLabel               = transform.Find("BattleTask/NameLabel").GetComponent<UILabel>();
        ProgressLabel           = transform.Find("BattleTask/ProgressLabel").GetComponent<UILabel>();

        AddEventListener();
    }

    public virtual void SetData()
    {
        initView();
    }

    public void AddEventListener()
    {
    }

    public void RemoveEventListener()
    {
    }

    private void initView()
    {
        NameLabel.text      = TowerBattleTaskManager.Instance.TaskDesc();
        // The progress text is built from BattleFormationManager's LastEnemyIndex at the moment
        // SetData is called.
        ProgressLabel.text  = string.Format(ViSealedDB<UITextStruct>.Data(652).Name, BattleFormationManager.Instance.LastEnemyIndex());
    }
}
