/*
 * Holds the inspector references of the online reward window and, from Update, calls once per
 * frame the callback passed to StartCd.
 */
using UnityEngine;


public class OnlineRewardWndView : MonoBehaviour
{
    /// <summary>
    /// WND关闭按钮
    /// </summary>
    public GameObject BtnClose;
    public UILabel LblTitle;
    public UIButton BtnGet;
    public UILabel LblBtnGet;
    public UIDragPanelOptimise PanelOptimise;
    public UIGrid RewardGrid;
    public UIScrollView ScrollView;
    OnlineRewardWnd.ExecUpdate mUpdate;
    public void StartCd(OnlineRewardWnd.ExecUpdate func)
    {
        mUpdate = func;
    }

    void Update()
    {
        if (mUpdate != null)
            mUpdate();
    }
}
