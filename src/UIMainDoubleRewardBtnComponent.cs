/*
 * Polls the double-reward activity state once a second while the button's object is active. It
 * keeps the main window's double-activity item and this button's tip in step with that state. Each
 * tick reads DoubleActivityManger's current and announced activity lists and shows or hides the
 * item through MainTopRightBtnComp. It asks the manager to re-request data when a current activity
 * has passed its end time or an announced one has passed its start time.
 */
using UnityEngine;
using System.Collections;

public class UIMainDoubleRewardBtnComponent : MonoBehaviour
{
    private GameObject _tipsObj;

    public GameObject TipsObj
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed object as null, so the "Tip"
            // child is looked up again in that case.
            if (_tipsObj == null)
            {
                _tipsObj = transform.Find("Tip").gameObject;
            }
            return _tipsObj;
        }
    }

    void Init()
    {
    }

    void OnEnable()
    {
        // Deactivating the object stops its coroutines, so each enable starts a new polling loop.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(CdCoroutine());
        }
    }

    IEnumerator CdCoroutine()
    {
        DoubleActivityManger DAMgr = DoubleActivityManger.Instance;
        while (true)
        {
            // Server time and activity times are all divided by 100 before they are compared, so
            // both sides share one scale.
            int severTime = (int)(ViTimerInstance.ServerTime / 100);
            //没有活动
            if (!DAMgr.hasDoubleRewardActivity() && !DAMgr.hasDoubleRewardAdvanceActivity())
            {
                //活動結束
                if (MyGameObj.activeInHierarchy)
                {
                    // With no current or announced activity, a button that is still active asks
                    // for a data re-request and hides the item.
                    DAMgr.RequestDoubleReward();
                    AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshDoubleActivityItem(false);
                }
            }
            else
            {
                //没有正在进行的活动
                if (!DAMgr.hasDoubleRewardActivity() && DAMgr.hasDoubleRewardAdvanceActivity())
                {
                    // An announced activity with none running clears the first-entry flag, which
                    // turns the tip off further down.
                    DAMgr.IsFristEnterGame = false;
                }
                //活动正在进行
                if (!MyGameObj.activeInHierarchy)
                {
                    AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshDoubleActivityItem(true);
                }
            }

            if (DAMgr.hasDoubleRewardActivity())
            {
                for (int i = 0; i < DAMgr.DoubleInfoList.Count; i ++)
                {
                    DoubleRewardProperty theItem = DAMgr.DoubleInfoList[i];
                    long theSecond = theItem.EndTime / 100;
                    // E.g. ServerTime 500100 gives 5001 and EndTime 500000 gives 5000, so a
                    // request goes out; the break keeps it to one request per tick.
                    if (severTime > theSecond)
                    {
                        DAMgr.RequestDoubleReward();
                        break;
                    }
                }
            }
            else
            {
                if (!DAMgr.hasDoubleRewardActivity() && DAMgr.hasDoubleRewardAdvanceActivity())
                {
                    for (int i = 0; i < DAMgr.AdvanceNoticeDoubleInfoList.Count; i++)
                    {
                        DoubleRewardProperty theItem = DAMgr.AdvanceNoticeDoubleInfoList[i];
                        long theSecond = theItem.StartTime / 100;
                        if (severTime > theSecond)
                        {
                            DAMgr.RequestDoubleReward();
                            break;
                        }
                    }
                }
            }

            if ( MyGameObj.activeInHierarchy )
            {
                GameObject tip = TipsObj;
                if (!DAMgr.IsFristEnterGame && !DAMgr.hasDoubleRewardActivity())
                {
                    tip.SetActive(false);
                }
                // The tip ends up following IsFristEnterGame, and SetActive is called only when
                // the tip's state differs from it.
                if (DAMgr.IsFristEnterGame && !tip.gameObject.activeInHierarchy)
                {
                    tip.SetActive(true);
                }
                else if (!DAMgr.IsFristEnterGame && tip.gameObject.activeInHierarchy)
                {
                    tip.SetActive(false);
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    private GameObject mGameObj;
    /// <summary>
    /// Lazily cached own GameObject, used for the visibility checks in the polling loop.
    /// </summary>
    public GameObject MyGameObj
    {
        get
        {
            if (mGameObj == null)
            {
                mGameObj = gameObject;
            }
            return mGameObj;
        }
    }
}
