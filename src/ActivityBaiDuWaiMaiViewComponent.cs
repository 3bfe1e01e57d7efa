/*
 * Activity tab page whose only action, its reward button, opens the URL held in
 * ConstValue.BaiDuiWaiMaiUrl in the system browser.
 */
using UnityEngine;

public class ActivityBaiDuWaiMaiViewComponent : ActivityScriptManager {
    [SerializeField]
    GameObject rewardBtn;

    public override void Show() {
        NGUITools.SetActive(this.gameObject, true);
        Init();
        // The handler is reassigned on every Show, replacing the previous one.
        UIEventListener.Get(rewardBtn).onClick = OnRewardBtnClick;
    }

    public override void Hide() {
        NGUITools.SetActive(this.gameObject, false);
    }

    public override void Init(ActivityTabData d) {
        _tabData = d;
        initView();
    }

    void initView() {

    }

    void OnRewardBtnClick(GameObject go) {
        Application.OpenURL(ConstValue.BaiDuiWaiMaiUrl.Value);
    }
}
