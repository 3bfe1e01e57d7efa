/*
 * Shows the current tower task's name, progress and three stars, and plays the completion
 * animation. CmpTaskAnimator lights the first rewardStarCount stars and flashes an effect on the
 * newest star when one is earned. After a pause it swaps in the next task's description.
 * isAnimationCmp blocks progress text while the animation runs.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITowerBattleTaskItemComponent : MonoBehaviour
{

    public UILabel NameLabel;
    private bool isAnimationCmp;
    private GameObject Stars;
    private GameObject shilian_star;

    public virtual void init()
    {
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        Stars = transform.Find("Stars").gameObject;
        shilian_star = transform.Find("shilian_star").gameObject;
    }

    IEnumerator CmpTaskAnimator(bool rewardStar)
    {
        // Progress updates that arrive during the roughly three seconds of animation are dropped,
        // not queued.
        isAnimationCmp = false;
        string taskDesc = NameLabel.text;
        if (rewardStar)
        {
            // The [00ff00]...[-] tags are NGUI colour markup that turn the enclosed text green.
            NameLabel.text = "[00ff00]" + taskDesc + "[-]";
        }
        int idx = 0;
        while (idx < 3) {
            UISprite star = Stars.transform.Find("Star" + idx).GetComponent<UISprite>();
            if (idx < TowerBattleTaskManager.Instance.rewardStarCount) {
                star.spriteName = "Xing";
                // The highest lit star is the one just gained. Switching the effect off and on
                // restarts it at that star. A rewardStarCount above 3 lights all stars without the
                // effect, and 0 or less lights none.
                if (rewardStar && idx == TowerBattleTaskManager.Instance.rewardStarCount - 1) {
                    shilian_star.transform.localPosition = star.transform.localPosition + Stars.transform.localPosition;
                    shilian_star.SetActive(false);
                    shilian_star.SetActive(true);
                }
            }
            else
            {
                star.spriteName = "XingQuSe";
            }
            ++idx;
        }
        // By this point TowerBattleTaskManager has already moved on, so TaskDesc gives the next
        // node's text, or the final node's text shown in green.
        yield return new WaitForSeconds(2);
        if (TowerBattleTaskManager.Instance.taskCmp)
        {
            NameLabel.text = "[00ff00]" + TowerBattleTaskManager.Instance.TaskDesc() + "[-]";
        }
        else {
            NameLabel.text = TowerBattleTaskManager.Instance.TaskDesc();
        }
        yield return new WaitForSeconds(1);
        isAnimationCmp = true;
        shilian_star.SetActive(false);
        yield return null;
    }
    public void CmpTask(bool rewardStar)
    {
        if (gameObject.activeSelf) {
            // Only starts when the row itself is active. Otherwise the star change is not shown
            // until initTaskView redraws.
            StartCoroutine(CmpTaskAnimator(rewardStar));
        }
    }

    public void updateTaskView(ConditionStruct conditionStruct, int count)
    {
        if (!isAnimationCmp)
            return;
        string desc = conditionStruct.Name;
        if (conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Passive_Combo_Count || conditionStruct.ConditionType.Value == (int)ReceiveCondition.ConditionTypeEnum.Battle_Time)
        {
            int maxCount = Convert.ToInt32(conditionStruct.Paramter1 == string.Empty ? "0" : conditionStruct.Paramter1);
            // Progress is capped at the target. With Paramter1 "10", a count of 12 shows as
            // "10/10".
            if (count > maxCount) count = maxCount;
            desc = string.Format(conditionStruct.Name, count + "/" + maxCount);
        }
        NameLabel.text = desc;
    }

    public void initTaskView()
    {
        isAnimationCmp = true;
        NameLabel.text = TowerBattleTaskManager.Instance.TaskDesc();
        for (int idx = 0; idx < 3; ++idx) {
            UISprite star = Stars.transform.Find("Star" + idx).GetComponent<UISprite>();
            if (idx < TowerBattleTaskManager.Instance.rewardStarCount) {
                star.spriteName = "Xing";
            }
            else
            {
                star.spriteName = "XingQuSe";
            }
        }
    }
}
