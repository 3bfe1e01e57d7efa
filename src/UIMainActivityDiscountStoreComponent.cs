/*
 * Shows the time-limited discount store button while the first shop entry still has time left.
 * Enabling the object starts a coroutine that sets the icon and red dot. The coroutine then checks
 * once a second and deactivates the object when the end time has passed.
 */
using System;
using System.Collections;
using UnityEngine;
using UVector3 = UnityEngine.Vector3;
using UObject = UnityEngine.Object;

/************************************************************************/
/* 限时折扣入口                                                          */
/************************************************************************/
public class UIMainActivityDiscountStoreComponent : MonoBehaviour
{
    public UISprite IconSprite;                         //图片
    public GameObject RedDodTipObj;                     //头上红点
    void OnDisable()
    {
        StopCoroutine(CdCoroutine());
    }

    void OnEnable()
    {
        // Unity only starts coroutines on objects active in the hierarchy, hence the check.
        if (gameObject.activeInHierarchy)
            StartCoroutine(CdCoroutine());
    }

    IEnumerator CdCoroutine()
    {
        // The icon and dot fall back to the Texture and Tip children when they are not assigned in
        // the inspector.
        if (IconSprite == null)
        {
            IconSprite = transform.FindChild("Texture").GetComponent<UISprite>();
        }
        IconSprite.spriteName = "TimeLimitDiscountStore";

        if (RedDodTipObj == null)
        {
            RedDodTipObj = transform.FindChild("Tip").gameObject;
        }
        RedDodTipObj.SetActive(AllWndInstance.Instance.DiscountStoreWndInstance.AllRedDotShow());

        // With no shop entries the coroutine ends after setting the icon and dot, and the button
        // stays visible.
        if (AllWndInstance.Instance.DiscountStoreWndInstance.CurrRechargeShopPropertyList.Count > 0)
        {
            //活动结束时间
            long EndTime = AllWndInstance.Instance.DiscountStoreWndInstance.CurrRechargeShopPropertyList[0].EndTime / 100;
            while (true)
            {
                //当前秒数
                int currSceend = (int)(ViTimerInstance.ServerTime / 100);
                //倒计时剩余总秒数
                long aimCDTotalSceend = EndTime - currSceend;

                if (aimCDTotalSceend > 0)
                {
                    long aimDay = aimCDTotalSceend / 60 / 60 / 24;
                    if (aimDay > 0)
                    {
                    }
                }
                else
                {
                    // Deactivating the object also stops the coroutines running on it, which ends
                    // this loop.
                    gameObject.SetActive(false);
                }
                yield return new WaitForSeconds(1);
            }
        }
    }
}
