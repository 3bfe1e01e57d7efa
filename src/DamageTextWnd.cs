/*
 * Shows floating combat numbers and status words over the scene. DamageTextWnd picks a pooled
 * label controller by style, points it at a world position or at an object to follow, styles it
 * and activates it. Each label type has its own UIDamageTextItem pool, filled in batches when the
 * window is activated, with smaller batches on low-memory devices. Activating a label starts its
 * OnEnable coroutine, which after three seconds calls Discard; that goes back through
 * DamageTextWnd to the matching pool, where the label is reset, hidden and pushed for reuse.
 * Deactivation or destruction hands all created labels back to GameObjectPoolManager and clears
 * the pools, and play calls do nothing until the window is activated again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 伤害提示窗口
/// </summary>
public class DamageTextWnd : iWndInterface
{
    //文字特效样式
    /// <summary>
    /// 定义 暴击 0、 miss 1、 lost 2、 免疫 3 、 免疫破甲 4、 免疫吸收 5 这些数字 和  UITextStruct 里面的 100080 - 100085 的顺序一致
    /// 最后修改 一个都不要少
    /// </summary>
	public enum EffectStyle
	{
		/// <summary>
		/// Inf is index 0. _GetEffectText uses each value's integer as an index into six text
		/// entries, so the declared order must match that array, and a new value needs a matching
		/// entry.
		/// </summary>
		Inf,	
		MISS,	 
		LOST,	
		IMMUNITY,  
		Break,
		absorb
	}
    /// <summary>
    /// 文字普通样式
    /// </summary>
    public enum FontStyle
    {
        /// <summary>
        /// PlayTextEffect sends BuffText and WarningText to the buff pool and every other value to
        /// the white pool. Each controller's SetFontStyle then chooses size, gradient and scale
        /// animation for the value.
        /// </summary>
        NORMAL, WHITE,YELLOW, NormalRed, CriticalRed, NormalGreen,CriticalGreen,BuffText,WarningText
    }

    /// <summary>
    /// Static, so GetWnd, MainWnd and every play call see the same root. It stays null until
    /// CallbackActiveWnd loads it and is reset to null on deactivate or destroy; while it is null,
    /// play calls log an error and return.
    /// </summary>
    private static GameObject mWndRoot;
    /// <summary>
    /// Cached from the root on activation and cleared together with it.
    /// </summary>
    private static UIPanel mWndRootPanel;
    /// <summary>
    /// Created lazily by Instance; the constructor is private, so only that property makes one.
    /// </summary>
    private static DamageTextWnd _mInstance;
	/// <summary>
	/// Set only after all three pools have their first batch. Play calls return silently while it
	/// is false.
	/// </summary>
	private bool _isWinResourceInited;
    //飘字预设名称
    private static readonly string mDamageTextWndPrefabName = "P_DamageDigiWnd";
    /// <summary>
    /// Prefab for the white-label pool, which serves every style except BuffText and WarningText.
    /// </summary>
    private static readonly string mNormalLabelPrefabName = "CriticalGreenDamage";
    private static readonly string mEffectLabelPrefabName = "EffectDamage";
    private static readonly string mBuffTextProfab = "BuffTextProfab";

    /// <summary>
    /// One pool per controller type. UIDamageTextItem keeps its stacks static per type argument, so
    /// each of these shares storage with any other pool of the same type.
    /// </summary>
    private UIDamageTextItem<EffectDamageTextController> _effectControl = new UIDamageTextItem<EffectDamageTextController>();
    private UIDamageTextItem<WhiteDamageTextController> _whiteControl = new UIDamageTextItem<WhiteDamageTextController>();
    private UIDamageTextItem<BuffTextController> _buffTextControl = new UIDamageTextItem<BuffTextController>();

    /// <summary>
    /// Registers with the window module id. Callers reach the single instance through Instance.
    /// </summary>
    private DamageTextWnd()
        : base(WndModuleDefine.WNDMODULE.WND_DAMAGETEXT)
    {
    }

    public static GameObject GetWnd()
    {
        return mWndRoot;
    }

    /// <summary>
    /// 播放冒泡动画
    /// </summary>
    public void PlayImageEffect(Vector3 wordPos, EffectStyle style)
    {
        // This gate opens all three play methods. While GameSkillSelect.m_s_bIsExceShipSkill is
        // true, nothing is shown unless cInputCommandDist.Instance.InRalationSkill is also true.
        if (GameSkillSelect.m_s_bIsExceShipSkill && !cInputCommandDist.Instance.InRalationSkill)
            return;

		if(!_isWinResourceInited)
		{
			return;
		}

        // Effects appear only while the chief dispatcher is in CHALLENGEMODESTATE; in any other
        // state the call does nothing.
        if (cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }
		
		if(mWndRoot == null)
		{
			HayDebug.LogError("PlayTextEffect");
			return;
		}


        DamageBaseController label = null;


        // Pops a pooled effect label and refills the pool by one batch if it is empty. GetLable
        // has already activated the label, which started its auto-discard timer.
        label = _effectControl.GetLable();

        // Camera and position go to the label's TweenPositionBaseWorldPosition, which Init found
        // on the label itself or on its TextProfab child.
        label.WorldCamera = cMainCameraManager.MainCamera;

        label.WorldPosition = wordPos;

        string strText = _GetEffectText(style);

        // On EffectDamageTextController, InitStyle restarts the tweeners before the text is set.
        label.InitStyle();

        label.SetText(strText);
        // GetLable has already activated the label, so this does not fire OnEnable a second time
        // or start a second timer.
        label.gameObject.SetActive(true);
    }

   

    /// <summary>
    /// Numeric overload. _GetDamageText drops the sign, so -250 and 250 both show "250". The string
    /// overload repeats this gate.
    /// </summary>
    public void PlayTextEffect(FontStyle fontStyle, Vector3 wordPos, int damage)
    {
        if (GameSkillSelect.m_s_bIsExceShipSkill && !cInputCommandDist.Instance.InRalationSkill)
            return;

        string strText = string.Empty;
        strText = _GetDamageText(damage);

        PlayTextEffect(fontStyle, wordPos, strText);
    }

    /// <summary>
    /// 播放字体动画
    /// </summary>
    /// <param name="fontStyle"></param>
    /// <param name="wordPos"></param>
    /// <param name="text"></param>
    /// <param name="objPos"></param>
    public void PlayTextEffect(FontStyle fontStyle, Vector3 wordPos, string text, GameObject objPos = null)
    {
        if (GameSkillSelect.m_s_bIsExceShipSkill && !cInputCommandDist.Instance.InRalationSkill)
            return;

		if(!_isWinResourceInited)
		{
			return;
		}

        if (cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }
		
		if(mWndRoot == null)
		{
			HayDebug.LogError("PlayTextEffect");
			return;
		}

        DamageTextBaseController label = null;

        // Chooses the pool by style. WHITE and YELLOW share the white pool and differ only in that
        // the Font child is shown for YELLOW. The red and green styles, and any unlisted value,
        // hide that child. BuffText and WarningText come from the buff pool, and their labels are
        // not changed here.
        switch (fontStyle)
        {
            case FontStyle.WHITE:
            case FontStyle.YELLOW:
                label = _whiteControl.GetLable();

                if (fontStyle == FontStyle.YELLOW)
                {
                    // The white prefab needs a direct child named Font. The toggle is set on every
                    // use because a pooled label keeps whatever state its last use left.
                    label.transform.Find("Font").gameObject.SetActive(true);
                }
                else
                {
                    label.transform.Find("Font").gameObject.SetActive(false);
                }

                SerialDamageDAL.Instance.Exec();
                break;

            case FontStyle.NormalRed:
            case FontStyle.CriticalRed:
            case FontStyle.NormalGreen:
            case FontStyle.CriticalGreen:
                label = _whiteControl.GetLable();

                label.transform.Find("Font").gameObject.SetActive(false);
                break;

            case FontStyle.BuffText:
            case FontStyle.WarningText:
                label = _buffTextControl.GetLable();

                break;

            default:
                label = _whiteControl.GetLable();

                label.transform.Find("Font").gameObject.SetActive(false);
                break;
        }

        if (null == label)
            return;
        label.WorldCamera = cMainCameraManager.MainCamera;

        // With no object, the label tweens at the fixed world position. With an object, m_objSelf
        // makes Update move the label every frame to that object's projected position, and the
        // tween parent offset is set to zero. The first branch clears m_objSelf because the label
        // may be reused from an earlier use that followed an object.
        if (null == objPos)
        {
            label.m_objSelf = null;
            label.WorldPosition = wordPos;
        }
        else
        {
            label.m_objSelf = objPos;
            label.WorldPositionParent = Vector3.zero;
        }

        // Styling comes before SetText because SetText applies mDefaultTintColor, which
        // SetFontStyle sets through SetColor.
        label.SetFontStyle(fontStyle);

        label.SetText(text);

        label.gameObject.SetActive(true);
    }

    private string _GetEffectText(EffectStyle style)
    {
        // The array is rebuilt on every call from text entries 100080 to 100085, indexed by the
        // enum value. For example, Inf (0) reads 100080 and absorb (5) reads 100085.
        string[] arrayEffect = { ViSealedDB<UITextStruct>.Data(100080).Name, ViSealedDB<UITextStruct>.Data(100081).Name,
        ViSealedDB<UITextStruct>.Data(100082).Name, ViSealedDB<UITextStruct>.Data(100083).Name,
        ViSealedDB<UITextStruct>.Data(100084).Name, ViSealedDB<UITextStruct>.Data(100085).Name
        };

        int nEnumIndex = (int)style;
        return arrayEffect[nEnumIndex];
    }

    private string _GetText(int textID)
    {
        return ViSealedDB<UIDamageTextStruct>.Data(textID).Name;
    }

    private string _GetDamageText(int damage)
    {
        // Shows only the size of the number; for example, -1200 gives "1200".
        return Math.Abs(damage).ToString();
    }

    /// <summary>
    /// Called from each label's Discard, including the three-second auto-discard. The label's
    /// runtime type picks the pool, and a type that matches none of the three is ignored.
    /// </summary>
    public void Discard(DamageBaseController _label)
    {
        if (_label is EffectDamageTextController)
        {
            _effectControl.Discard((EffectDamageTextController)_label);
        }
        else if (_label is WhiteDamageTextController)
        {
            _whiteControl.Discard((WhiteDamageTextController)_label);
        }
        else if (_label is BuffTextController)
        {
            _buffTextControl.Discard((BuffTextController)_label);
        }
    }

    private void CreateNewLabel<T>(UIDamageTextItem<T> t) where T : DamageBaseController
    {
        t.CreateNewLabel();
    }


    public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
        // Batch sizes per pool type are 4/2/2 on low memory and 16/6/6 otherwise. They apply to
        // the first fill below and to every later refill in GetLable. Because they are static,
        // they also apply to any other pool of the same type.
        if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
        {
            UIDamageTextItem<WhiteDamageTextController>.mAutoCreateStepCount = 4;
            UIDamageTextItem<EffectDamageTextController>.mAutoCreateStepCount = 2;
            UIDamageTextItem<BuffTextController>.mAutoCreateStepCount = 2;
        }
        else
        {
            UIDamageTextItem<WhiteDamageTextController>.mAutoCreateStepCount = 16;
            UIDamageTextItem<EffectDamageTextController>.mAutoCreateStepCount = 6;
            UIDamageTextItem<BuffTextController>.mAutoCreateStepCount = 6;
        }

        // Loads or reuses the window root. The pools get their prefab name and parent before the
        // null check, and only a non-null root is attached, activated and filled.
        mWndRoot = cWndManager.Instance.GetWndGameObject(mDamageTextWndPrefabName, true);
        _effectControl.Init(mEffectLabelPrefabName, mWndRoot);
        _whiteControl.Init(mNormalLabelPrefabName, mWndRoot);
        _buffTextControl.Init(mBuffTextProfab, mWndRoot);
        if (mWndRoot == null)
            return;

        mWndRootPanel = mWndRoot.GetComponent<UIPanel>();
        cWndManager.Instance.AttachWndRoot(mWndRoot);
        if (!mWndRoot.activeSelf)
        {
            mWndRoot.SetActive(true);
        }

        // Each pool gets one batch up front, so the first play calls do not have to create labels.
        // The ready flag is set last.
        CreateNewLabel(_effectControl);
        CreateNewLabel(_whiteControl);
        CreateNewLabel(_buffTextControl);
        _isWinResourceInited = true;
    }

    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
    {
		// Cleared first so that play calls stop before the root and pools are taken down.
		_isWinResourceInited = false;
        if (null != mWndRoot)
        {
            if (mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }

            // Must run before mWndRoot is set to null, because RealeaseLabel returns early when
            // the root is null.
            RealeaseLabel();
            cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);
            mWndRoot = null;
            mWndRootPanel = null;
        }
    }

    public override void CallbackDestoryWnd()
    {
		_isWinResourceInited = false;
        if (null != mWndRoot)
        {
            if (mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }

            // Unlike deactivation, destruction also detaches the root from its parent before
            // handing it back to the window manager.
            mWndRoot.transform.parent = null;
            RealeaseLabel();
            cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);
            mWndRoot = null;
            mWndRootPanel = null;
        }
    }


    /// <summary>
    /// Hides the root and then empties all three pools. Labels go back to GameObjectPoolManager and
    /// the static stacks are cleared, so the next activation must refill them.
    /// </summary>
    private void RealeaseLabel()
    {
        if (mWndRoot == null)
        {
            return;
        }

        if (mWndRoot.activeSelf)
        {
            mWndRoot.SetActive(false);
        }
        _whiteControl.RealeaseLabel();
        _effectControl.RealeaseLabel();
        _buffTextControl.RealeaseLabel();
    }


    /// <summary>
    /// Lazy singleton, created the first time it is read.
    /// </summary>
    public static DamageTextWnd Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DamageTextWnd();
            }

            return _mInstance;
        }
    }

    public GameObject MainWnd
    {
        get
        {
            return mWndRoot;
        }
    }

    /// <summary>
    /// Empties the pools but leaves the root and the ready flag alone, so the next GetLable refills
    /// a batch when needed.
    /// </summary>
    public void ReleaseAllText()
    {
        _whiteControl.RealeaseLabel();
        _effectControl.RealeaseLabel();
        _buffTextControl.RealeaseLabel();
    }
}
/// <summary>
/// 文本控制器，一个文本和一个脚本控制器
/// </summary>
public class DamageBaseController : MonoBehaviour
{
    /// <summary>
    /// Set once the pool has copied the tween's from and to into this controller. CreateNewLabel
    /// checks it so the first saved endpoints are kept when the same component is handed out again.
    /// </summary>
    public bool IsInit=false;
    /// <summary>
    /// When false, InitAnimation disables TweenScale tweeners instead of playing them. SetFontStyle
    /// sets it for each style.
    /// </summary>
    public bool showScale = false;
    private bool _mIsInitialized = false;
    protected TweenPositionBaseWorldPosition mTweenPositionAgent;
    /// <summary>
    /// Object to follow. When set, Update overwrites the label's local position every frame.
    /// </summary>
    public GameObject m_objSelf;
    /// <summary>
    /// Tween endpoints saved when the label was first pooled. DamageTextBaseController.Reset writes
    /// them back into the tween after each use.
    /// </summary>
    public Vector3 from;
    public Vector3 to;
    /// <summary>
    /// Tweeners found on this object, or on its TextProfab child if the object has none. Filled by
    /// Init.
    /// </summary>
    private List<UITweener> mUITweenerList = new List<UITweener>();
    /// <summary>
    /// Seconds a label stays visible after being enabled, before it returns to its pool.
    /// </summary>
    private static readonly float mAutoDiscardTime = 3f;

    /// <summary>
    /// Tint applied by SetText and Reset. It starts as the label's own colour and SetFontStyle
    /// changes it.
    /// </summary>
    public Color mDefaultTintColor;

    public virtual void SetFrom(Vector3 vFrom)
    {
        from = new Vector3(vFrom.x, vFrom.y, vFrom.z);
    }

    public virtual void SetTo(Vector3 vTo)
    {
        to = new Vector3(vTo.x, vTo.y, vTo.z);
    }

    public virtual void SetColor(Color vColor)
    {
        mDefaultTintColor = vColor;
    }

    public virtual bool IsInited()
    {
        return IsInit;
    }

    public virtual void SetInited(bool bActive)
    {
        IsInit = bActive;
    }

    void Update()
    {
        if (null != m_objSelf)
        {
            // Converts the followed object's world position to NGUI space each frame and writes it
            // as the label's local position.
            Vector3 vPosition = cWndManager.CalcWorldPositionToNGUI(m_objSelf.transform.position);

            gameObject.transform.localPosition = vPosition;
        }
    }

    public Vector3 WorldPositionParent
    {
        set { mTweenPositionAgent.ParentPos = value; }
    }

    public Camera WorldCamera
    {
        set { mTweenPositionAgent.camera = value; }
    }

    public Vector3 WorldPosition
    {
        set { mTweenPositionAgent.World = value; }
    }

    void Awake()
    {
        if (_mIsInitialized)
            return;
    }

    /// <summary>
    /// Looks first on this object and then on its TextProfab child, both for tweeners and for the
    /// world-position tween. _InitTempleteObj runs in between so subclasses can find their label
    /// the same way.
    /// </summary>
    public virtual void Init()
    {
        UITweener[] arrayTweener = this.gameObject.GetComponents<UITweener>();
        if (arrayTweener==null||arrayTweener.Length == 0)
        {
            arrayTweener = gameObject.transform.Find("TextProfab").GetComponents<UITweener>();
        }
        if (arrayTweener != null && arrayTweener.Length > 0)
        {
            for (int i = 0; i < arrayTweener.Length; i++)
            {
                mUITweenerList.Add(arrayTweener[i]);
            }
        }

        _InitTempleteObj();

        mTweenPositionAgent = this.gameObject.GetComponent<TweenPositionBaseWorldPosition>();
        if (null == mTweenPositionAgent)
        {
            mTweenPositionAgent = this.gameObject.transform.Find("TextProfab").GetComponent<TweenPositionBaseWorldPosition>();
        }

        _mIsInitialized = true;
    }

    protected virtual void _InitTempleteObj()
    {
        
    }

    /// <summary>
    /// Restarts every tweener from the beginning. When showScale is false, TweenScale tweeners are
    /// disabled instead, so only the other tweens play.
    /// </summary>
    public void InitAnimation()
    {
        for (int i = 0; i < mUITweenerList.Count; i++)
        {
            if (!showScale)
            {
                TweenScale ts = mUITweenerList[i] as TweenScale;
                if (ts == null)
                {
                    mUITweenerList[i].ResetToBeginning();
                    mUITweenerList[i].PlayForward();
                }
                else
                {
                    mUITweenerList[i].enabled = false;
                }
            }
            else
            {
                mUITweenerList[i].ResetToBeginning();
                mUITweenerList[i].PlayForward();
            }
        }
    }

    void OnEnable()
    {
        // Each activation starts a timer that discards the label after mAutoDiscardTime.
        // Deactivating the object stops its coroutines, as Unity does.
        StartCoroutine(AutoDiscard());
    }

    /// <summary>
    /// Stops all tweeners and restores unit scale, which a scale tween may have changed.
    /// </summary>
    public virtual void Reset()
    {
		if(mUITweenerList.Count > 0)
		{
	        for (int i = mUITweenerList.Count - 1; i >= 0; i--)
	        {
	            mUITweenerList[i].enabled = false;
	        }
		}
		
        transform.localScale = Vector3.one;
    }

    public virtual void SetText(string text)
    {
    }

    public virtual void InitStyle()
    {
    }

    /// <summary>
    /// Returns this label to its pool through the window singleton.
    /// </summary>
    public virtual void Discard()
    {
        DamageTextWnd.Instance.Discard(this);
    }

    private System.Collections.IEnumerator AutoDiscard()
    {
        yield return new WaitForSeconds(mAutoDiscardTime);

        Discard();
    }
}
/// <summary>
/// 图片数字基类
/// </summary>
public class DamageImageController : DamageBaseController
{
    protected UILabel mUILabelAgent;

    protected override void _InitTempleteObj()
    {
        base._InitTempleteObj();

        // The UILabel must be on this object itself. Its starting colour becomes the default tint.
        mUILabelAgent = gameObject.transform.GetComponent<UILabel>();
        base.SetColor(mUILabelAgent.color);
    }

    public override void SetText(string text)
    {
        base.SetText(text);

        mUILabelAgent.text = text;
        mUILabelAgent.color = mDefaultTintColor;
        // Resizes the label to fit its content after the text changes.
        mUILabelAgent.MakePixelPerfect();
    }
}

public class WhiteDamageTextController : DamageTextBaseController
{
    /// <summary>
    /// Critical styles and YELLOW use size 40 with the scale tween; the normal styles use size 30
    /// without it. Each style sets its own gradient and outline colour, the tint stays white, and
    /// any other value falls back to the WHITE look. InitAnimation runs at the end so the chosen
    /// showScale takes effect.
    /// </summary>
    public override void SetFontStyle(DamageTextWnd.FontStyle fontStyle)
    {
        switch (fontStyle)
        {
            case DamageTextWnd.FontStyle.CriticalGreen:
                mUILabelAgent.fontSize = 40;
                mUILabelAgent.applyGradient = true;
                showScale = true;
                mUILabelAgent.gradientTop = new Color(0.6f, 1, 0.5f);
                mUILabelAgent.gradientBottom = new Color(0.2f, 0.9f, 0.4f);
                mUILabelAgent.effectColor = new Color(0.1f, 0.4f, 0.23f);
                SetColor(new Color(1, 1, 1));
                break;

            case DamageTextWnd.FontStyle.NormalGreen:
                mUILabelAgent.fontSize = 30;
                mUILabelAgent.applyGradient = true;
                showScale = false;
                mUILabelAgent.gradientTop = new Color(0.6f, 1, 0.5f);
                mUILabelAgent.gradientBottom = new Color(0.2f, 0.9f, 0.4f);
                mUILabelAgent.effectColor = new Color(0.1f, 0.4f, 0.23f);
                SetColor(new Color(1, 1, 1));
                break;

            case DamageTextWnd.FontStyle.WHITE:
                mUILabelAgent.fontSize = 30;
                mUILabelAgent.applyGradient = true;
                showScale = false;

                InitAnimation();
                mUILabelAgent.gradientTop = new Color(1f, 1f, 1f);
                mUILabelAgent.gradientBottom = new Color(0.8f, 0.9f, 1f);
                mUILabelAgent.effectColor = new Color(0.2f, 0.23f, 0.45f);
                SetColor(new Color(1, 1, 1));
                break;

            case DamageTextWnd.FontStyle.YELLOW:
                mUILabelAgent.fontSize = 40;
                mUILabelAgent.applyGradient = true;
                showScale = true;
                mUILabelAgent.gradientTop = new Color(1f, 0.85f, 0.47f);
                mUILabelAgent.gradientBottom = new Color(1f, 0.7f, 0.3f);
                mUILabelAgent.effectColor = new Color(0.34f, 0.1f, 0f);
                SetColor(new Color(1, 1, 1));
                break;

            case DamageTextWnd.FontStyle.NormalRed:
                showScale = false;
                mUILabelAgent.fontSize = 30;
                mUILabelAgent.applyGradient = true;
                mUILabelAgent.gradientTop = new Color(1f, 0.4f, 0.3f);
                mUILabelAgent.gradientBottom = new Color(0.9f, 0.1f, 0.1f);
                mUILabelAgent.effectColor = new Color(0.3f, 0, 0);
                SetColor(new Color(1, 1, 1));
                break;

            case DamageTextWnd.FontStyle.CriticalRed:
                showScale = true;
                mUILabelAgent.fontSize = 40;
                mUILabelAgent.applyGradient = true;
                mUILabelAgent.gradientTop = new Color(1f, 0.4f, 0.3f);
                mUILabelAgent.gradientBottom = new Color(0.9f, 0.1f, 0.1f);
                mUILabelAgent.effectColor = new Color(0.3f, 0, 0);
                SetColor(new Color(1, 1, 1));
                break;

            default:
                showScale = false;
                mUILabelAgent.fontSize = 30;
                mUILabelAgent.applyGradient = true;
                mUILabelAgent.gradientTop = new Color(1, 1, 1);
                mUILabelAgent.gradientBottom = new Color(0.8f, 0.9f, 1f);
                mUILabelAgent.effectColor = new Color(0.2f, 0.23f, 0.45f);
                SetColor(new Color(1, 1, 1));

                break;
        }
        InitAnimation();
    }
}
/// <summary>
/// 文本数字基类
/// </summary>
public class DamageTextBaseController : DamageBaseController
{
    protected UILabel mUILabelAgent;

    protected override void _InitTempleteObj()
    {
        base._InitTempleteObj();

        // Looks for the label on this object first, then on the TextProfab child.
        mUILabelAgent = base.gameObject.GetComponent<UILabel>();
        if (null == mUILabelAgent)
        {
            mUILabelAgent = base.gameObject.transform.Find("TextProfab").GetComponent<UILabel>();
        }

        base.SetColor(mUILabelAgent.color);
    }

    public virtual void Discard()
    {
        DamageTextWnd.Instance.Discard(this);
    }

    public override void SetText(string text)
    {
        base.SetText(text);

        mUILabelAgent.color = mDefaultTintColor;
        mUILabelAgent.text = text;
    }

    /// <summary>
    /// After the base stops the tweeners, this restores the tint and copies back the saved tween
    /// endpoints, so the next use follows the same path.
    /// </summary>
    public override void Reset()
    {
        base.Reset();

        mUILabelAgent.color = mDefaultTintColor;

        mTweenPositionAgent.from = new Vector3(from.x, from.y, from.z);
        mTweenPositionAgent.to = new Vector3(to.x, to.y, to.z);
    }

    public virtual void SetFontStyle(DamageTextWnd.FontStyle fontStyle)
    {
    }
}

public class BuffTextController : DamageTextBaseController
{
    /// <summary>
    /// Only BuffText and WarningText change the tint; any other value keeps the previous tint. Buff
    /// text always plays its scale tween.
    /// </summary>
    public override void SetFontStyle(DamageTextWnd.FontStyle fontStyle)
    {
        switch (fontStyle)
        {
            case DamageTextWnd.FontStyle.BuffText:
                SetColor(new Color(0.486f, 1, 0.9686f));
                break;

            case DamageTextWnd.FontStyle.WarningText:
                SetColor(new Color(1, 0, 0));
                break;
        }
        showScale = true;
        InitAnimation();
    }
}

public class NormalDamageTextController : DamageTextBaseController
{
}

public class SpecialDamageTextController : DamageTextBaseController
{
}

public class GreenDamageTextController : DamageTextBaseController
{
}

public class RedDamageTextController : DamageTextBaseController
{
}

public class EffectDamageTextController : DamageImageController
{
    /// <summary>
    /// Effect labels have no font style, so restarting the tweens is their whole setup. With
    /// showScale left false, any TweenScale is disabled.
    /// </summary>
    public override void InitStyle()
    {
        InitAnimation();
    }
}

public class CriticalGreenDamageTextController : DamageTextBaseController
{

}

public class CriticalRedDamageTextController : DamageTextBaseController
{

}

public class WarningTextController : DamageTextBaseController
{

}
/// <summary>
/// 飘文字容器
/// </summary>
public class UIDamageTextItem<T> where T : DamageBaseController
{
    /// <summary>
    /// Number of labels created per refill. Static per type argument and set by CallbackActiveWnd.
    /// </summary>
    public static uint mAutoCreateStepCount = 12;

    /// <summary>
    /// Prefab name requested from GameObjectPoolManager; Init replaces it.
    /// </summary>
    private string mSpecialLabelPrefabName = "SpecialDamage";
    private GameObject _parentRoot;
    /// <summary>
    /// Static per type T, so all pools of the same controller type share this free stack and the
    /// list of created labels.
    /// </summary>
    private static Stack<T> mAvailableSpecialLabelStack = new Stack<T>();
    /// <summary>
    /// Every label created, whether free or in use. RealeaseLabel hands all of them back.
    /// </summary>
    private static List<T> mAllSpecialLabel = new List<T>();

    /// <summary>
    /// 销毁所有飘字
    /// </summary>
    public void RealeaseLabel()
    {
        if (mAllSpecialLabel.Count > 0)
        {
            for (int i = mAllSpecialLabel.Count - 1; i >= 0; i--)
            {
                GameObjectPoolManager.Instance.Discard(mAllSpecialLabel[i].gameObject);
            }

            mAllSpecialLabel.Clear();
            mAvailableSpecialLabelStack.Clear();
        }
    }

    public void Init(string fileName, GameObject parent)
    {
        mSpecialLabelPrefabName = fileName;
        _parentRoot = parent;
    }
    /// <summary>
    /// 创建新的Label
    /// </summary>
    public void CreateNewLabel()
    {
        // Creates up to mAutoCreateStepCount labels and stops early if the pool returns null. Each
        // label gets the controller added if missing, has its tween endpoints saved once, runs
        // Init, is placed under the window root and is deactivated before it is pushed as free.
        for (int i = 0; i < mAutoCreateStepCount; i++)
        {
            GameObject newLabel = GameObjectPoolManager.Instance.GetObject(mSpecialLabelPrefabName, ResType.T_DynamicUIPrefab);
            if (newLabel == null)
            {
                return;
            }

            T task = newLabel.GetComponent<T>();
            if (null == task)
            {
                task = newLabel.AddComponent<T>();
            }

            if (!task.IsInited())
            {
                TweenPositionBaseWorldPosition mTweenPositionAgent = newLabel.GetComponent<TweenPositionBaseWorldPosition>();
                if (null == mTweenPositionAgent)
                {
                    mTweenPositionAgent = newLabel.transform.Find("TextProfab").GetComponent<TweenPositionBaseWorldPosition>();
                }
                task.SetFrom(mTweenPositionAgent.from);
                task.SetTo(mTweenPositionAgent.to);
                task.SetInited(true);
            }

            task.Init();

            AddLabelToPanel(newLabel);

            //初始化状态应该是非激活的
            if (newLabel.activeSelf)
            {
                newLabel.SetActive(false);
            }

            mAvailableSpecialLabelStack.Push(task);
            mAllSpecialLabel.Add(task);
        }
    }

    private void AddLabelToPanel(GameObject _label)
    {
        if (_label == null)
        {
            return;
        }

        UILabel newUILabel = _label.GetComponent<UILabel>();

        // Placed under the window root at unit scale and zero local position; the tween or Update
        // moves it later.
        _label.transform.parent = _parentRoot.transform;

        _label.transform.localScale = Vector3.one;

        _label.transform.localPosition = Vector3.zero;
    }

    public T GetLable()
    {
        // An empty stack triggers a refill of mAutoCreateStepCount labels. The popped label is
        // then activated, which starts its auto-discard timer.
        if (mAvailableSpecialLabelStack.Count == 0)
        {
            CreateNewLabel();
        }

        T result = mAvailableSpecialLabelStack.Pop();
        
        if (!result.gameObject.activeSelf)
        {
            result.gameObject.SetActive(true);
        }
        return result;
    }

    public void Discard(T _label)
    {
        // Reset runs before hiding, so tweens stop and the saved endpoints are restored before the
        // label is pushed as free.
        _label.Reset();

        if (_label.gameObject.activeSelf)
        {
            _label.gameObject.SetActive(false);
        }
        mAvailableSpecialLabelStack.Push(_label);
    }
}
