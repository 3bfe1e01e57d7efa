/*
 * Polls RankActivityManger once a second while the button's object is active, showing or hiding
 * the main window's rank-activity item through MainTopRightBtnComp. The item stays visible while
 * any listed activity has not reached its end time, and the button's tip follows the manager's
 * IsFristEnterGame flag.
 */
using UnityEngine;
using System.Collections;

public class UIMainRankActivityBtnComponent : MonoBehaviour
{
    void Init()
    {
    }

    void OnEnable()
    {
        // Deactivating the object stops its coroutines, so each enable restarts the loop.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(CdCoroutine());
        }
    }

    IEnumerator CdCoroutine()
    {
        RankActivityManger RAMgr = RankActivityManger.Instance;
        while (true)
        {
            int severTime = (int)(ViTimerInstance.ServerTime / 100);
            //没有活动
            if (!RAMgr.HasRankActivity())
            {
                //活動結束
                if (gameObject.activeInHierarchy)
                {
                    AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshRankActivityItem(false);
                }
            }
            else
            {
                for (int i = 0; i < RAMgr.ActicityRankPropertyList.Count; i++)
                {
                    ActicityRankProperty theItem = RAMgr.ActicityRankPropertyList[i];
                    long theSecond = theItem.EndTime / 100;
                    // The first activity not yet ended keeps the item shown and stops the scan;
                    // e.g. scaled end times 400 and 900 with severTime 500 mean the second
                    // activity keeps it visible.
                    if (severTime < theSecond)
                    {
                        if (!gameObject.activeInHierarchy)
                        {
                            AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshRankActivityItem(true);
                        }
                        break;
                    }
                    // The button is hidden only once the scan reaches the last activity with every
                    // activity ended.
                    if (i == RAMgr.ActicityRankPropertyList.Count - 1 && gameObject.activeInHierarchy)
                    {
                        AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshRankActivityItem(false);
                    }
                }
            }

            if (gameObject.activeInHierarchy)
            {
                // The tip is found by name on every tick, and SetActive is called only when its
                // state differs from the flag.
                GameObject tip = transform.Find("Tip").gameObject;
                if (RankActivityManger.Instance.IsFristEnterGame && !tip.gameObject.activeInHierarchy)
                {
                    tip.SetActive(true);
                }
                else if (!RankActivityManger.Instance.IsFristEnterGame && tip.gameObject.activeInHierarchy)
                {
                    tip.SetActive(false);
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
