/*
 * Drives the letter-style guide popup. It fills the body, signature and button text from the
 * LetterStruct linked to a guide page, animates the NPC image and the letter panel in when shown,
 * and hands control back to the owning GuideGroup when dismissed. AddReference must run before
 * AddEventListener and Show, since both use the children and tweens it caches.
 */
using UnityEngine;

public class UIGuideLetterComponent : BaseSubPanelComp {
	
	private UITexture textureNpcIcon;
    private UITexture textureTitleIcon;
    private UILabel labelBody;
    private UILabel labelSign;
    private UILabel labelButtonAction;
    private UIButton btnAction;
	private UIButton btnClose;
	
	private Transform transLetter;
	
	private TweenScale ts;
	private TweenAlpha ta;
	private TweenPosition tp;
		
	//需要点击两个按钮
	private GameObject _bottomBGObj;
	
	private GuideGroup _parent;
	
	private int currentindex;
	
	public override void AddReference()
    {
        base.AddReference();
        var container = base.transform.Find("AnchorCenter");
		
		textureNpcIcon = container.Find("BG_NPC").GetComponent<UITexture>();
		
		transLetter = container.Find("Container");
		labelBody = transLetter.Find("Label_Text").GetComponent<UILabel>();
		labelSign = transLetter.Find("Label_Sign").GetComponent<UILabel>();

        btnAction = transLetter.Find("Btn_Action").GetComponent<UIButton>();

        labelButtonAction = btnAction.transform.Find("Label").GetComponent<UILabel>();
			
		btnClose = transLetter.Find("Btn_Close").GetComponent<UIButton>();
		
		tp = textureNpcIcon.GetComponent<TweenPosition>();
        ta = textureNpcIcon.GetComponent<TweenAlpha>();
		
		ts = transLetter.GetComponent<TweenScale>();


		_bottomBGObj = container.Find("BG_Black").gameObject;
		this.transform.localPosition = new Vector3(0, 0, -1000);

    }
	private void playFadeIn()
    {
       
        // The tweens are reset before playing forward, so every Show starts the animation from its
        // beginning rather than from where the last play ended.
        this.resetPlayEffect();
        this.ta.PlayForward();
        this.ts.PlayForward();
        this.tp.PlayForward();
		
    }
	
	private void playFadeOut()
    {
        this.tp.PlayReverse();
        this.ta.PlayReverse();
        this.ts.PlayReverse();
    }

    private void resetPlayEffect()
    {
        this.tp.ResetToBeginning();
        this.ts.ResetToBeginning();
        this.ta.ResetToBeginning();
    }
	
	public override void AddEventListener()
    {
        base.AddEventListener();
       
        // The close button, the action button and the black background all use one handler, so any
        // of them dismisses the letter and advances the group.
        UIEventListener.Get(this.btnClose.gameObject).onClick = _NextStepBtnOnClick;
        UIEventListener.Get(this.btnAction.gameObject).onClick = _NextStepBtnOnClick;
		UIEventListener.Get(this._bottomBGObj).onClick = _NextStepBtnOnClick;

            
    }
	
	
	public void handleDataByID(GuideGroup parent, int pageindex){
		
		
		_parent = parent;
		
		currentindex = pageindex;
		
		// pageindex is used as a GuidePageStruct ID, and that page's PageID selects the letter.
		GuidePageStruct tmpGPData = ViSealedDB<GuidePageStruct>.GetData(pageindex);
		
		LetterStruct letterData = ViSealedDB<LetterStruct>.GetData(tmpGPData.PageID);
		
		// With no letter found, the labels keep their previous text. The parent and index are
		// already stored, so a click still advances the group.
		if(letterData == null) {
			return;
		}
		
		labelBody.text = letterData.LetterBody;
		
		labelSign.text = letterData.LetterSign;
		
		labelButtonAction.text = letterData.ButtonName;
			
		
	}
    public override void Show()
    {
        base.Show();
        this.playFadeIn();
    }
	
	private void _SkipBtnOnClick(GameObject go) {
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageLetter);
		_parent.SkipGroup();
		
	}
	
	private void _NextStepBtnOnClick(GameObject go) {
		// The resident window is destroyed before the group is notified. The pre and post steps
		// then run in that order with the same page ID.
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_GuidePageLetter);
		
		_parent.HandleNextPreProcess(currentindex);
		_parent.HandleNextPostProcess(currentindex);
		
	}
	
	
	
}
