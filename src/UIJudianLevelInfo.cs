/*
 * Shows one stronghold level as a card with icon, hourly output, occupied flag, level lock and
 * welfare protection notice. SetData fills the card from a StrongholdStruct, and Update keeps the
 * protection notice current. The enter button then checks the same conditions before asking the
 * detail window to open that stronghold.
 */
using UnityEngine;


public class UIJudianLevelInfo : MonoBehaviour {

	[Header("据点图标")]
	public UISprite JudianIcon;
	[Header("资源图标")]
	public UISprite AssetIcon;
	[Header("据点名")]
	public UILabel JudianName;
	[Header("产出/小时")]
	public UILabel OutputLabel;
	[Header("占领中的标志图标")]
	public GameObject OccupiedFlag;
	[Header("高级据点免战提示")]
	public UILabel WelfareProtectTime;
	[Header("开放等级提示")]
	public UILabel LevelLimit;
	[Header("进入按钮")]
	public UIButton EnterButton;

    [Header("进入按钮文字")]
    public UILabel enterBtnLb;
    [Header("进入按钮文字变灰")]
    public UILabel enterBtnLbForGray;

	private StrongholdStruct info;

	private UIJudianMainWnd judianMainWnd{ get { return AllWndInstance.Instance.JudianMainWnd;} }

	public void SetData(StrongholdStruct _info){
		info = _info;
		Vector3 localScale = JudianIcon.transform.localScale;		// PixelPerfect之后会改变自身的大小
		JudianIcon.spriteName = info.JuDianIcon;
		JudianIcon.MakePixelPerfect();
		// Restoring the saved scale keeps the card's layout fixed whatever the sprite's native
		// size is.
		JudianIcon.transform.localScale = localScale;

		AssetIcon.spriteName = info.AssestsIcon;
		EJudianLevel level = info.GetJudianLevel();
		JudianName.text = info.GetTotalName();
		StrongholdGerneralProperty gerneralInfo;
		judianMainWnd.dictGeneral.TryGetValue(level,out gerneralInfo);
		OutputLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1372).Name,gerneralInfo.GetOutputPerHour());
		// The occupied flag marks the card whose level matches the stronghold the player currently
		// holds.
		if(judianMainWnd.MyJudianProperty.HasValue)
		{
			StrongholdProperty currentProperty = judianMainWnd.MyJudianProperty.Value;
			OccupiedFlag.SetActive(currentProperty.GetJudianLevel() == level);
		}
		else{
			OccupiedFlag.SetActive(false);
		}
		LevelLimit.text = string.Format(ViSealedDB<UITextStruct>.Data(858).Name,info.LevelLimit);
		// A player below LevelLimit sees the limit text, a disabled button and the grey label in
		// place of the normal one.
		bool isLocked = (int)Player.LocalPlayer.Property.Level < info.LevelLimit;
		LevelLimit.gameObject.SetActive(isLocked);
		EnterButton.isEnabled = !isLocked;
        //据点文本
        enterBtnLb.gameObject.SetActive(!isLocked);
        enterBtnLbForGray.gameObject.SetActive(isLocked);

		UpdateWelfareProtectTime();
    }

    /// <summary>
    /// The notice appears only when the player does not already hold a High stronghold, this card
    /// is High and protection time is positive.
    /// </summary>
    private void UpdateWelfareProtectTime()
	{
		int leftTime = judianMainWnd.GetWelfareProtectTime();
		WelfareProtectTime.gameObject.SetActive((judianMainWnd.MyJudianLevel != EJudianLevel.High) && info.GetJudianLevel() == EJudianLevel.High && leftTime > 0);
		if(WelfareProtectTime.gameObject.activeSelf)
		{
			WelfareProtectTime.text = string.Format(ViSealedDB<UITextStruct>.Data(1379).Name,CommonTimerText.GetText(leftTime));
		}
	}

	void Update ()
	{
		UpdateWelfareProtectTime();
	}

	/// <summary>
	/// Checks run in order: player level, then welfare protection (read from whether the notice is
	/// currently shown), then the stronghold's protect time. Only when all pass does it request
	/// opening the stronghold.
	/// </summary>
	public void OnClickEnterButton()
	{
		if((int)(Player.LocalPlayer.Property.Level) < info.LevelLimit)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,string.Format(ViSealedDB<UITextStruct>.GetData(20023).Name,info.LevelLimit));
		}
		else if(WelfareProtectTime.gameObject.activeSelf)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.GetData(1549).Name);
		}
		else if(UIJudianInfo.CheckJudianProtected(info)) return;
		else AllWndInstance.Instance.JudianDetailWnd.RequestOpenJudian(info.ID,true);
	}
}
