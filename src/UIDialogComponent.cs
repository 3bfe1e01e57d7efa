/*
 * Drives a two-sided story dialog. Talk records are shown one at a time, and each record's
 * ShowLeft flag picks the left or right name label, typewriter text box and character model slot.
 * SetDataList resets the index and shows the first record. Once the active typewriter reports that
 * its text is complete, Update counts down WaitTime and moves to the next record. Clicking the
 * next-step button or the bottom background either completes the text at once or advances. A
 * pooled model is placed for each record and returned to the pool before the next one, and passing
 * the last record notifies the level logic that the dialogs finished.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UI对话组件
/// </summary>

public class UIDialogComponent : BaseSubPanelComp {
    /// <summary>
    /// Tween components on the left and right model slots; the matching one is played forward
    /// whenever a model is placed in that slot.
    /// </summary>
    TweenPosition tpServantL;
    TweenPosition tpServantR;
    UILabel _nameLabel;
    UILabel _nameLabelLeft;
    UILabel _nameLabelRight;

    GameObject _skipBtn;
    GameObject _bottomBGObj;
    GameObject _topBGObj;
    GameObject _nextStepBtn;
    GameObject _topObj;
    GameObject _bottomObj;

    /// <summary>
    /// Seconds left before auto-advancing once the current text is fully shown; reset to 3 for each
    /// record and counted down in Update.
    /// </summary>
    float WaitTime = 3.0f;

    /// <summary>
    /// Pooled character model currently shown, or null when there is none; _ReleasePlayer runs
    /// before any replacement so the old model goes back to the pool.
    /// </summary>
    GameObject avatarObj;
    Animator animator;
    //动作名
    string idleAnimation = "Show";

    Transform servantRoot;
    Transform servantRootR;

    //左右和上下遮挡板
    protected GameObject _AnchorTopRightObj;
    protected GameObject _AnchorBottomRightObj;
    protected GameObject _AnchorBottomLeftObj;
    protected GameObject _AnchorTopLeftObj;
    protected GameObject _AnchorBottomObj;

    UITypeWritingCompoent _typeWritintComp;
    UITypeWritingCompoent _typeWritintCompLeft;
    UITypeWritingCompoent _typeWritintCompRight;

    UILabel _contentLeft;
    UILabel _contentRight;

    List<TalkBasicStruct> _dataList = new List<TalkBasicStruct>();

    /// <summary>
    /// Index of the record being shown; starts at -1 so the first _ProcessNextRecord moves it to 0.
    /// </summary>
    int _current = -1;
    /// <summary>
    /// 显示左边
    /// </summary>
    bool ShowLeft;

    /// <summary>
    /// When true, the skip button is hidden and clicks on it or on the top background are ignored.
    /// </summary>
    bool HideSkip = false;
    public override void AddReference() {
        base.AddReference();

        // Anchors are looked up first because the labels, buttons and model slots below are found
        // by paths relative to them.
        _AnchorTopRightObj = this.transform.Find("AnchorTopRight").gameObject;
        _AnchorBottomRightObj = this.transform.Find("AnchorBottomRight").gameObject;
        _AnchorBottomLeftObj = this.transform.Find("AnchorBottomLeft").gameObject;
        _AnchorTopLeftObj = this.transform.Find("AnchorTopLeft").gameObject;
        _AnchorBottomObj = this.transform.Find("AnchorBottom").gameObject;

        _nameLabelLeft = _AnchorBottomLeftObj.transform.Find("Text/NameLabel").GetComponent<UILabel>();
        _nameLabelRight = _AnchorBottomRightObj.transform.Find("Text/NameLabel").GetComponent<UILabel>();
        _nameLabelLeft.text = string.Empty;
        _nameLabelRight.text = string.Empty;

        _skipBtn = _AnchorTopRightObj.transform.Find("SkipBtn").gameObject;
        _nextStepBtn = _AnchorBottomRightObj.transform.Find("NextStepBtn/NextStepBtn").gameObject;

        _contentLeft = _AnchorBottomLeftObj.transform.Find("Text/Root/TextLabel").GetComponent<UILabel>();
        _contentLeft.text = string.Empty;
        _typeWritintCompLeft = _AnchorBottomLeftObj.transform.Find("Text/Root").GetComponent<UITypeWritingCompoent>();
        _typeWritintCompLeft.AddReference();

        _contentRight = _AnchorBottomRightObj.transform.Find("Text/Root/TextLabel").GetComponent<UILabel>();
        _contentRight.text = string.Empty;
        _typeWritintCompRight = _AnchorBottomRightObj.transform.Find("Text/Root").GetComponent<UITypeWritingCompoent>();
        _typeWritintCompRight.AddReference();

        _bottomObj = this.transform.Find("AnchorBottom").gameObject;
        _topObj = this.transform.Find("AnchorTop").gameObject;
        _bottomBGObj = this.transform.Find("AnchorBottom/Root/Background").gameObject;
        _topBGObj = this.transform.Find("AnchorTop/Root/Background").gameObject;

        servantRoot = this.transform.Find("AnchorBottomLeft/PlayerPrefab");
        tpServantL = servantRoot.GetComponent<TweenPosition>();
        servantRootR = this.transform.Find("AnchorBottomRight/PlayerPrefabR");
        tpServantR = servantRootR.GetComponent<TweenPosition>();
        _SetAnchorBase(_bottomObj, UIAnchor.Side.Bottom);
        _SetAnchorBase(_topObj, UIAnchor.Side.Top);
        _SetAnchorBase(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _SetAnchorBase(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
        // Corner anchors stay hidden until the banner scale finishes; _OnAnchorScaleEnd turns them
        // back on together with their text roots.
        _HideAnchor();

        _StartScaleBanner();
    }
    /// <summary>
    /// Only sets the flag. The button's visibility is applied by the next SetDataList, which also
    /// overwrites the flag with its own argument.
    /// </summary>
    public void HideSkipsBtn(){
        HideSkip = true;
    }

    /// <summary>
    /// The base class scales the top and bottom banners in over 0.2 seconds, delivering each step
    /// to _OnScaleBaseIng.
    /// </summary>
    void _StartScaleBanner() {
        _scaleTime = 0.2f;
        _StartScaleBase(_bottomObj, UIAnchor.Side.Bottom);
        _StartScaleBase(_topObj, UIAnchor.Side.Top);
        _SetAnchorBase(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _SetAnchorBase(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
    }

    /// <summary>
    /// The animated value goes to the Y scale only; X and Z stay at 1.
    /// </summary>
    protected override void _OnScaleBaseIng(GameObject obj, float value) {
        obj.transform.localScale = new Vector3(1, value, 1);
    }

    /// <summary>
    /// Called by the base class when the anchor scale ends. It re-enables the text roots that
    /// SetDataList hid and shows all corner anchors.
    /// </summary>
    protected override void _OnAnchorScaleEnd() {
        _AnchorBottomLeftObj.transform.Find("Text").gameObject.SetActive(true);
        _AnchorBottomRightObj.transform.Find("Text").gameObject.SetActive(true);
        _ShowAnchor();
    }

    private void _SetAnchors() {
        _SetAnchorBase(_AnchorTopRightObj, UIAnchor.Side.TopRight);
        _SetAnchorBase(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
        _SetAnchorBase(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _SetAnchorBase(_AnchorTopLeftObj, UIAnchor.Side.TopLeft);
    }

    private void _HideAnchor() {
        _AnchorTopRightObj.SetActive(false);
        _AnchorBottomRightObj.SetActive(false);
        _AnchorBottomLeftObj.SetActive(false);
        _AnchorTopLeftObj.SetActive(false);
    }

    private void _ShowAnchor() {
        _AnchorTopRightObj.SetActive(true);
        _AnchorBottomRightObj.SetActive(true);
        _AnchorBottomLeftObj.SetActive(true);
        _AnchorTopLeftObj.SetActive(true);
    }

    /// <summary>
    /// Top background clicks count as skip and bottom background clicks count as next step,
    /// mirroring the two buttons.
    /// </summary>
    public override void AddEventListener() {
        base.AddEventListener();
        UIEventListener.Get(_skipBtn).onClick = _SkipBtnOnClick;
        UIEventListener.Get(_nextStepBtn).onClick = _NextStepBtnOnClick;
        UIEventListener.Get(_topBGObj).onClick = _SkipBtnOnClick;
        UIEventListener.Get(_bottomBGObj).onClick = _NextStepBtnOnClick;
        _typeWritintCompLeft.AddEventListener();
        _typeWritintCompRight.AddEventListener();
    }

    public virtual void RemoveEventListener() {
        base.RemoveEventListener();
        _typeWritintCompLeft.RemoveEventListener();
        _typeWritintCompRight.RemoveEventListener();
    }

    /// <summary>
    /// Passes the same object to both typewriters, which cast it to TalkBasicStruct when they read
    /// its text.
    /// </summary>
    public void SetData(object data) {
        _typeWritintCompLeft.SetData(data);
        _typeWritintCompRight.SetData(data);
    }

    public void SetDataList(List<TalkBasicStruct> dataList, bool HideSkips = false,bool OnlySkip = false) {
        // OnlySkip switches to the skip-only layout and leaves the current list, index and model
        // untouched.
        if(OnlySkip){
            ShowOnlySkip();
            return;
        }
        // Text roots stay hidden until _OnAnchorScaleEnd, although the first record is loaded into
        // them right away.
        _AnchorBottomRightObj.transform.Find("Text").gameObject.SetActive(false);
        _AnchorBottomLeftObj.transform.Find("Text").gameObject.SetActive(false);

        this._dataList = dataList;
        _current = -1;
        _ReleasePlayer();
        _ProcessNextRecord();
        // An empty list shows nothing, so the bottom background collider is disabled and that
        // background no longer reacts to clicks.
        bool enable = _dataList.Count > 0;
        _bottomBGObj.GetComponent<BoxCollider>().enabled = enable;
        HideSkip = HideSkips;
        if(HideSkip){
            _skipBtn.SetActive(false);
        } else {
            _skipBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Ignored while HideSkip is set. Otherwise the model returns to the pool before the level
    /// logic is told to skip and the dialog window is destroyed.
    /// </summary>
    void _SkipBtnOnClick(GameObject go) {
        if(HideSkip)
            return;
        _ReleasePlayer();
        //停止剧情
        LevelMainLogicModule.MovieSkipEvent();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG);
    }

    void _ProcessNextRecord() {
        //等待时间3秒
        WaitTime = 3.0f;
        _ReleasePlayer();
        // An empty list leaves _current unchanged and raises no finished event.
        if (_dataList.Count == 0)
            return;
        _current ++;
        // Once the index passes the last record, nothing is shown and the level logic is told the
        // dialogs finished.
        if (_current < _dataList.Count) {
            TalkBasicStruct RecordData = _dataList[_current];
            // ShowLeft is true only when the talk data's ShowLeft equals 1; any other value uses
            // the right side.
            ShowLeft = RecordData.TalkID.Data.ShowLeft == 1 ? true : false;
            _nameLabel = ShowLeft == true ? _nameLabelLeft : _nameLabelRight;
            _nameLabelLeft.gameObject.SetActive(ShowLeft);
            _nameLabelRight.gameObject.SetActive(!ShowLeft);

            _nameLabel.text = RecordData.NameID.Data.Name;
            // Both labels are cleared so that text from a record on the other side does not
            // linger.
            _contentLeft.text = string.Empty;
            _contentRight.text = string.Empty;
            // Only the chosen side's typewriter receives the record. Update and the next-step
            // click read this one to decide whether the text is done.
            _typeWritintComp = ShowLeft == true ? _typeWritintCompLeft : _typeWritintCompRight;
            _typeWritintComp.SetData(RecordData);

            _typeWritintCompLeft.gameObject.SetActive(ShowLeft);
            _typeWritintCompRight.gameObject.SetActive(!ShowLeft);

            _InitPlayer(RecordData.NameID.Data);
        } else {
            //进行剧情
            LevelMainLogicModule.MovieDialogsFinishedEvent();
        }
    }
    /// <summary>
    /// Places the record's hero prefab, taken from the pool, in the left or right slot; an empty
    /// prefab name means no model for this record.
    /// </summary>
    void _InitPlayer(TalkLocalStruct data){
        string prefabName = data.HeroPrefab;
        _ReleasePlayer();
        if (prefabName == string.Empty)
            return;

        GameObject servantObj = null;
        servantObj = GameObjectPoolManager.Instance.GetObject(prefabName, ResType.T_NPC);

        if (servantObj != null) {
            HayDebug.Log("窗口人物名字等于 == " + servantObj.name);
            avatarObj = servantObj;
            if (ShowLeft) {
                avatarObj.transform.parent = servantRoot.transform;
                tpServantL.PlayForward();
            } else {
                avatarObj.transform.parent = servantRootR.transform;
                tpServantR.PlayForward();
            }
            avatarObj.SetActive(true);
            // Configured position values are divided by 1000 before being used as the local
            // position.
            avatarObj.transform.localPosition = new Vector3(data.Pos.X / 1000, data.Pos.Y / 1000, data.Pos.Z / 1000);
            avatarObj.transform.localEulerAngles = new Vector3(0, 0, 0);
            // Base scale comes from the first HeroStruct with the same prefab name, or 100 if none
            // matches. A positive record Scale acts as a percentage: hero scale 100 with Scale 50
            // gives 3*100*50/100 = 150, while Scale 0 gives 3*100 = 300.
            int scale = 100;
            for(int i =0,max = ViSealedDB<HeroStruct>.Datas.Count;i<max;i++){
                HeroStruct hs = ViSealedDB<HeroStruct>.Datas[i];
                if(hs.PrefabName == prefabName){
                    scale = hs.Scale;
                    break;
                }
            }
            if(data.Scale > 0){
                avatarObj.transform.localScale = Vector3.one * 3 * scale * data.Scale / 100;
            } else {
                avatarObj.transform.localScale = Vector3.one * 3 * scale;
            }
            // The root and every skinned mesh child move to the NGUI layer; _ReleasePlayer moves
            // them back.
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            SkinnedMeshRenderer[] skin_mesh = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer mesh in skin_mesh) {
                mesh.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            }
        }
    }

    /// <summary>
    /// While a model is shown, its Animator is enabled with AlwaysAnimate culling and crossfaded to
    /// the Show state every frame with zero transition time.
    /// </summary>
    void Update() {
        if (avatarObj != null) {
            animator = avatarObj.GetComponent<Animator>();
            if (!animator.enabled) {
                animator.enabled = true;
                animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            }
            animator.CrossFade(idleAnimation, 0);
        }

        // Auto-advance starts only after the active typewriter has shown the whole text; the
        // countdown then consumes WaitTime seconds of frame time.
        if (_typeWritintComp != null && _typeWritintComp.IsEnd()) {
            //剧情计时3秒，3秒后自动进行下个剧情
            if (WaitTime > 0) {
                WaitTime -= Time.deltaTime;
            } else {
                _ProcessNextRecord();
            }
        }
    }
    /// <summary>
    /// 当全屏剧情时隐藏对话框内除了跳过按钮之外的所有物体
    /// </summary>
    public void HideOtherExceptSkip() {
        // AnchorTopRight, which holds the skip button, is the only anchor left untouched.
        transform.Find("AnchorTopLeft").gameObject.SetActive(false);
        transform.Find("AnchorBottomRight").gameObject.SetActive(false);
        transform.Find("AnchorBottomLeft").gameObject.SetActive(false);
        transform.Find("AnchorBottom").gameObject.SetActive(false);
        transform.Find("AnchorTop").gameObject.SetActive(false);
        transform.Find("AnchorCenter").gameObject.SetActive(false);
    }
    /// <summary>
    /// 显示剧情窗口中其他元素
    /// </summary>
    public void ShowOtherExceptSkip() {
        transform.Find("AnchorTopLeft").gameObject.SetActive(true);
        transform.Find("AnchorBottomRight").gameObject.SetActive(true);
        transform.Find("AnchorBottomLeft").gameObject.SetActive(true);
        transform.Find("AnchorBottom").gameObject.SetActive(true);
        transform.Find("AnchorTop").gameObject.SetActive(true);
        transform.Find("AnchorCenter").gameObject.SetActive(true);
    }

    /// <summary>
    /// Matches ShowOtherExceptSkip except that AnchorBottom, with the bottom banner and its
    /// clickable background, stays hidden.
    /// </summary>
    public void ShowOnlySkip(){
        transform.Find("AnchorTopLeft").gameObject.SetActive(true);
        transform.Find("AnchorBottomRight").gameObject.SetActive(true);
        transform.Find("AnchorBottomLeft").gameObject.SetActive(true);
        transform.Find("AnchorBottom").gameObject.SetActive(false);
        transform.Find("AnchorTop").gameObject.SetActive(true);
        transform.Find("AnchorCenter").gameObject.SetActive(true);
    }

    /// <summary>
    /// Undoes _InitPlayer before returning the model to the pool. Layers go back to the dynamic
    /// light layer, skinned mesh children are reactivated at local position zero, and animator
    /// culling returns to CullUpdateTransforms. avatarObj ends up null either way.
    /// </summary>
    void _ReleasePlayer() {
        if (avatarObj != null) {
            //灯光专用层
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_DynamicLight_LayerIndex;

            SkinnedMeshRenderer[] skin_mesh = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer mesh in skin_mesh) {
                mesh.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_DynamicLight_LayerIndex;
                mesh.transform.gameObject.SetActive(true);
                mesh.transform.localPosition = Vector3.zero;
            }

            animator = avatarObj.GetComponent<Animator>();
            animator.cullingMode = AnimatorCullingMode.CullUpdateTransforms;

            GameObjectPoolManager.Instance.Discard(avatarObj);
        } 
        avatarObj = null;
    }

    /// <summary>
    /// 启动自动走流程，暂时先访谈静态处理
    /// </summary>
    void _StartFlow() {
        UIScaleItem scaleItem = UIScaleItem.Get(_topBGObj);

    }

    void _EndFlow() {


    }
    /// <summary>
    /// A click while text is still typing completes it. A click after the text is complete advances
    /// at once, without waiting for the countdown.
    /// </summary>
    void _NextStepBtnOnClick(GameObject go) {
        if (_typeWritintComp != null && !_typeWritintComp.IsEnd()) {
            _typeWritintComp.SkipCurrentStep();
        } else {
            //点击空白进行下个剧情
            _ProcessNextRecord();
        }
    }

}
