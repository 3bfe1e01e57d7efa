/*
 * Shows the world boss result values. These are the damage dealt, read from the world boss window,
 * and the exploit and battle value, read from the result window's bossRewardStruct.
 */
using UnityEngine;

public class UIBattleResultBossComponent:MonoBehaviour
{
    UILabel HurtNumLabel;
    UILabel ExploitNumLabel;
    UILabel BattleValueLabel;
    public virtual void init()
    {

    }

    public virtual void SetData()
    {
        initView();
    }

    void initView()
    {
        // References are looked up on each SetData rather than in init.
        HurtNumLabel = transform.Find("HurtNumLabel").GetComponent<UILabel>();
        ExploitNumLabel = transform.Find("ExploitNumLabel").GetComponent<UILabel>();
        BattleValueLabel = transform.Find("BattleValueLabel").GetComponent<UILabel>();
        // DamageHp is cast to float and then to int, so any fraction is dropped, e.g. 1234.9 shows
        // as 1234.
        HurtNumLabel.text = ((int)(float)AllWndInstance.Instance.WorldBossWnd.DamageHp).ToString();
        ExploitNumLabel.text = AllWndInstance.Instance.BattleResultWndWndInstance.bossRewardStruct.Exploit.ToString();
        // The battle value is shown as a multiplier, e.g. 5 becomes "x5".
        BattleValueLabel.text = "x" + AllWndInstance.Instance.BattleResultWndWndInstance.bossRewardStruct.BattleValue.ToString();

    }

}
