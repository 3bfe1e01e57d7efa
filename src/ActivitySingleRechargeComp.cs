/*
 * Shows a single-recharge activity tab. Init sets the note and reset-time labels, and updateView
 * fills the drag panel from the tab's item list and scrolls to the first row that can be
 * collected. The view is rebuilt on Show, on onDataUpdate (which also rechecks the tab's tip), and
 * whenever the player's TotalChargeRewardList changes, through the callback attached in
 * AddEventListener and ended in DeleteEventListener.
 */
using UnityEngine;

public class ActivitySingleRechargeComp : ActivityScriptManager
{
	public UIDragPanelOptimise i_dragPanel;
    public UILabel labelNote;
    public UILabel labelResetTime;
	protected int c_maxShowCount = 2;

	private ViAsynCallback<ViReceiveDataNode, object> _listTotalChargeUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	#region Public

	public override void Show()
	{
		base.Show();

		updateView();
	}

	#endregion

	public override void AddReference() {
		base.AddReference();
	}

    public override void onDataUpdate()
    {
        updateView();

        _tabData.CheckTip();
    }

    public override void Init(ActivityTabData d) {
        base.Init(d);

        // Note sections separated by '#' are shown as separate lines.
        labelNote.text = getTitle(d.note);
		labelResetTime.text = ViSealedDB<UITextStruct>.Data(1651).Name;
		// The reset-time label is visible only for daily-reset activities.
		NGUITools.SetActive(labelResetTime.gameObject, d.isDailyReset);
    }


    /// <summary>
    /// Joins the '#'-separated parts with newlines. Example: "a#b#c" becomes "a\nb\nc"; a note with
    /// no '#' comes back unchanged.
    /// </summary>
    private string getTitle(string source) {
        string[] arrx = source.Split(new char[] { '#' });
        string ret = arrx[0];
        for (int i = 1; i < arrx.Length; i++) {
            ret = string.Format("{0}\n{1}", ret, arrx[i]);
        }
        return ret;
    }

	private void updateView() {
		// With no tab data, or an empty list, the panel is left as it was.
		if (null == _tabData) { return; }
		if (null == _tabData.listData) { return; }
		if (_tabData.listData.Count > 0) {
			i_dragPanel.Begin(_tabData.listData, OnRefreshCallBack, c_maxShowCount);
			i_dragPanel.ForceScroll(getFirstUncollectRewardIdx());
		}
	}

	/// <summary>
	/// Returns the index of the first qualified row, or 0 when none is qualified. Every entry must
	/// be a SingleChargeActivityItemData, or the cast throws.
	/// </summary>
	private int getFirstUncollectRewardIdx() {
		if (_tabData.listData.Count <= 0) { return 0; }
		for (int i = 0; i < _tabData.listData.Count; i++) {
			if (((SingleChargeActivityItemData)_tabData.listData[i]).isQulified()) {
				return i;
			}
		}
		return 0;
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		Player.LocalPlayer.Property.TotalChargeRewardList.CallbackList.Attach(_listTotalChargeUpdateCallBack, OnTotalChargeUpdate);
	}
	
	public override void DeleteEventListener()
	{
		base.DeleteEventListener();

		_listTotalChargeUpdateCallBack.End();
	}
    public override void Release()
    {
        base.Release();
        ActivitySingleRechargeItem[] items = i_dragPanel.transform.GetComponentsInChildren<ActivitySingleRechargeItem>();
        foreach (var item in items)
        {
            item.RemoveEventListener();
        }
    }

	public override void Hide()
	{
		base.Hide();
	}

	#region Private

	// 列表数据更新
	private void OnTotalChargeUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		updateView();
	}

	private void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		SingleChargeActivityItemData data = (SingleChargeActivityItemData)dataElement;
		ActivitySingleRechargeItem t_Comp = go.GetComponent<ActivitySingleRechargeItem>();
		// Init rebinds the row's button handlers by assignment, and setting data hooks the new
		// entry and redraws the row.
		t_Comp.Init();
		t_Comp.data = data;
	}

	#endregion
}
