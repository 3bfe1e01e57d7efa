/*
 * A window panel that shows one talent and storage node of a friendship. AddReference caches
 * widgets and subscribes to changes in the local player's friendship properties. Each change
 * redraws through _SetData at the stored level. If the add button has recorded the talent level
 * and that level has since changed, the panel opens a talent notification with the new node and
 * destroys itself. RemoveEventListener ends the subscription.
 */
using UnityEngine;
public class UIRalationChalenge : BaseWinPanel
{	
	GameObject Icon;
	GameObject CloseBtn;
	UILabel talentName;
	UILabel talentDescribe;
	UISlider GouyuSlider;
	GameObject SliderObj;
	GameObject ActiveButton;
	GameObject BtnSure;
	UILabel GuardName;
	UILabel GuardDescribe1;
	UILabel GuardDescribe2;
    FriendshipStruct.FriendTalentSkillNode _CurrentTalentInfo;
    FriendshipStruct.StoreSpaceNode _CurrentSpaceNode;
    FriendshipStruct _CurrentRalation;

    ViAsynCallback<ViReceiveDataNode, object> _StoreStateChange = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// OldTelentLevel is the talent level captured on an AddBtn click. CurrentStoreLevel is the
    /// index last passed to _SetData.
    /// </summary>
    int OldStoreLevel,OldTelentLevel,CurrentStoreLevel;
    /// <summary>
    /// Stays false until AddBtn is clicked. Without it, any property update before a click could
    /// compare against the default 0 and trigger the notification.
    /// </summary>
    bool _TalentBaselineSet;
    /// <summary>
    /// Reads _CurrentRalation.ID, so _SetData must have run before any property change arrives.
    /// </summary>
    private void _OnStoreStateChange(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        HayDebug.Log("update");
       int Index=  LocalPlayerControler.Instance.GetFriendByid(_CurrentRalation.ID).TalentLevel;
      
        _SetData(_CurrentRalation, CurrentStoreLevel);

       
        if (_TalentBaselineSet && OldTelentLevel != Index)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_FUNCTION_NOTIFY);
            // The new talent level is used directly as an index into the talent node list.
            AllWndInstance.Instance.UIFuntionNotifyWndInstance.SetData(UIFuntionNotifyWnd.FunctionNotifyType.FUNCTION_TALENT, _CurrentRalation.FriendTalentSkillNodeList[Index]);
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONCHALENGE);
        }


    }

	public override void Show()
	{
		base.Show();
		// Moves the parent to z = -1000 each time the panel is shown.
		transform.parent.localPosition=	new Vector3 (0,0,-1000);
	}
	
	public override void Hide(){
		base.Hide ();
	}

	public override void AddReference(){
		base.AddReference ();
        CloseBtn = transform.Find("CloseBg").gameObject;
        talentName = transform.Find("NameLabel").GetComponent<UILabel>();

        talentDescribe = transform.Find("DesCribeLabel").GetComponent<UILabel>();
        Icon = transform.Find("TiamFuItem").gameObject;
        BtnSure = transform.Find("BtnSure").gameObject;
        
        GouyuSlider = transform.Find("LevelBar/Slider").GetComponent<UISlider>();
        SliderObj = transform.Find("LevelBar/Slider").gameObject;

        ActiveButton = transform.Find("LevelBar/AddBtn").gameObject;

        GuardName = transform.Find("center/Title").GetComponent<UILabel>();
        GuardDescribe1 = transform.Find("center/Des1").GetComponent<UILabel>();
        GuardDescribe2  = transform.Find("center/Des1").GetComponent<UILabel>();

        // The callback stays attached until RemoveEventListener calls End.
        Player.LocalPlayer.Property.FriendshipPropertyList.CallbackList.Attach(_StoreStateChange, _OnStoreStateChange);
	}

	public override void AddEventListener(){
		base.AddEventListener ();
        UIEventListener.Get(CloseBtn).onClick = HandWidgetClick;
        UIEventListener.Get(ActiveButton).onClick = HandWidgetClick;
        UIEventListener.Get(BtnSure).onClick = HandWidgetClick;
	}

	public override void RemoveEventListener(){
		base.RemoveEventListener ();
        _StoreStateChange.End();
	}
	

	private void HandWidgetClick(GameObject obj)
	{
        string name = obj.name;
		switch(name)
		{
            case "CloseBg":
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONCHALENGE);
                break;
            case "AddBtn":
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(1117));
                // Saves the talent level before the action, so the change callback can tell when
                // it rises.
                OldTelentLevel = LocalPlayerControler.Instance.GetFriendByid(_CurrentRalation.ID).TalentLevel;
                _TalentBaselineSet = true;
                break;
            case "BtnSure":
                break;
		}

		// Checked after the switch. A name like "Go3" takes the characters from position 2 onward,
		// giving 3.
		if(name.Contains ("Go")){
			int index =int.Parse (name.Substring(2));
			ClickGoBtn(index);
		}
	}

	private void ClickGoBtn(int index){
		
	}

	private bool CheckCanOpenSpace(){
        return true;
	}

	private bool CheckCanActiveTalent(){
        return false ;
	}

	/// <summary>
	/// Node lists are read at index + 1. For example, index 2 loads talent and space node 3 and
	/// stores 2 as CurrentStoreLevel, so each list needs at least index + 2 entries.
	/// </summary>
	public  void _SetData(FriendshipStruct  ralationCost,int index){
        _CurrentRalation = ralationCost;
        _CurrentTalentInfo=_CurrentRalation.FriendTalentSkillNodeList[index+1];
        _CurrentSpaceNode = _CurrentRalation.StoreSpaceNodeList[index + 1];
        CurrentStoreLevel = index ;
		initView ();
	}

	private void initView(){
	}
}
