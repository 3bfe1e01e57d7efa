/*
 * Drives one UI window's lifecycle and its place in a chain of parent and child windows.
 * Window-manager callbacks load and parent the prefab root when it is missing, then call Open.
 * Open rebuilds the sub-panel list through the AddReference and AddEventListener hooks, shows the
 * sub-panel chosen by _currPanelIndex, and registers the window with BackgroundRenderDAL and
 * WinCloseDAL. Close reverses this, fading out first for windows registered for shading.
 * OpenChild, PopChild and SwitchToChild activate another resident window as this one's child, two
 * depth steps above it, and Back or CloseChild tear that chain down.
 */
using System.Collections.Generic;
using UnityEngine;


public partial class ViewController : iWndInterface
{
	public GameObject WndRootGameobject;			// 窗口的根节点
	private UIWndManageComp mWndManageComp;

	private string _wndName = string.Empty;			// 窗口名称
	private int _luaIndex = -1;						// 窗口对应的脚本文件index
	private string _prefabResName = string.Empty;	// 窗口对应的预制文件名称
	private List<BaseSubPanelComp> _subPanelCompList = new List<BaseSubPanelComp>();		// 窗口组件列表

	private ActiveTweens _activeTweens;
	private int _currPanelIndex = 0;			// 当前显示的面板的索引号
	private bool _isInit = false;				// 该窗口是否初始化，在聊天窗口中使用，判断是否初始化
	private ViewController _parentControl = null;		// 子窗口关闭时需要返回父窗口
	private WndModuleDefine.WNDMODULE _child;						// 子窗口类型，窗口互斥使用
	private int _openChildType = 0;				// 打开子窗口的类型，0表示没有打开子窗口，1表示打开子窗口并且隐藏了自己,用于关闭子窗口时控制父窗口是否显示自己
	/// <summary>
	/// Depth kept for when the root is not loaded; SetDepth writes it and _GetDepth falls back to
	/// it.
	/// </summary>
	private int _depth;

	/// <summary>
	/// When set, opening any window other than UIWaitingResponseWnd, or popping a child, stops the
	/// main player's movement, and Close calls BeginBlock(0.1f) on the lobby main window.
	/// </summary>
	public static bool StopMainPlayerOnWindowShow = false;



	public ViewController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName, int luaIndex = -1)
		: base(model)
	{
		this._wndName = wndName;
		this._prefabResName = prefabName;
		this._luaIndex = luaIndex;
	}

	#region property
	public string WndName
	{
		get { return _wndName; }
	}

	public string PrefabResName
	{
		get { return _prefabResName; }
	}

	public int CurrPanelIndex
	{
		get { return _currPanelIndex; }
		set { _currPanelIndex = value; }
	}

	public List<BaseSubPanelComp> SubPanelCompList
	{
		get { return this._subPanelCompList; }
	}

	public bool IsInit
	{
		get { return _isInit; }
		set { _isInit = value; }
	}

	#endregion

	#region 打开或关闭窗口时执行的程序
	public virtual void Open()
	{
		if (!WndRootGameobject.activeInHierarchy)
		{
			WndRootGameobject.SetActive(true);
		}
		// Because the list is cleared first, any sub-panels added through AddSubPanel during
		// AddReference are numbered from 0 again on every Open.
		this._subPanelCompList.Clear();
		this.AddReference();
		this.AddEventListener();
		this.SwitchSubPanel();
		BackgroundRenderDAL.Instance.OpenWin((int)this.mWndModule);
		WinCloseDAL.Instance.OpenWin((int)this.mWndModule);

		UIGuideDataManager.Instance.HandleUIEvent(this._prefabResName);

		if (WndRootGameobject != null)
		{
			// Cached so that Destroy can still release marked atlases after the root reference has
			// been cleared.
			mWndManageComp = WndRootGameobject.GetComponent<UIWndManageComp>();
			// The Anchors child is optional; when it has ActiveTweens, they are played on every
			// open.
			if (WndRootGameobject.transform.Find("Anchors") != null)
			{
				_activeTweens = WndRootGameobject.transform.Find("Anchors").GetComponent<ActiveTweens>();
				if (_activeTweens != null)
				{
					_activeTweens.PlayTween(true);
				}
			}
		}

		if (StopMainPlayerOnWindowShow && !(this is UIWaitingResponseWnd))
		{
			cCharacterManager.Instance.StopMainPlayerMove();
		}

		this._isInit = true;

		StatManager.RecordWndOpenOrClose("OpenWnd", this.WndName, this.mWndModule);

	}

    /// <summary>
    /// Both scales are Vector3.one, so nothing resizes; the scale item acts as a 0.5 second timer
    /// whose per-step value goes to _SetWinShader as the panel alpha.
    /// </summary>
    protected virtual void _StartWinShadeIn()
    {
        //使用缩放Item实现Shade
        UIScaleItem item = UIScaleItem.Get(WndRootGameobject);
        item.OnScaleIng = _SetWinShader;
        item.OnScaleEnd = _EndWinShadeIn;
        item.StartScale( Vector3.one,Vector3.one, 0.5f );
    }

    protected virtual void _EndWinShadeIn()
    { 
        //最终状态
        _SetWinShader(1f);
    }

    private void _SetWinShader(float value)
    {
        if (WndRootGameobject != null)
        {
            UIPanel panel = WndRootGameobject.transform.GetComponent<UIPanel>();            
            panel.alpha = value;
        }
    }

    private void _StartWinShadOut()
    {
        HayDebug.LogWarning("_StartWinShadOut");
        UIScaleItem item = UIScaleItem.Get(WndRootGameobject);
        item.OnScaleIng = _SetWinShader;
        item.OnScaleEnd = _EndWinShadOut;
        item.StartScale(Vector3.one, Vector3.one, 0.5f);
    }

    private void _EndWinShadOut()
    {
        if (WinShadeDLL.Instance.IsRegWin((int)this.mWndModule))
        {
            _SetWinShader(0.1f);
        }
        else
        {
            _SetWinShader(1f);
        }
    }

    private void _StartWinShadOutForClose()
    {
        //使用缩放Item实现Shade
        UIScaleItem item = UIScaleItem.Get(WndRootGameobject);
        item.OnScaleIng = _SetWinShader;
        item.OnScaleEnd = _EndWinShadOutForClose;
        item.StartScale(Vector3.one, Vector3.one, 0.5f);
    }

    /// <summary>
    /// Final step of closing, run at the end of the fade or directly from Close. Registered windows
    /// end at alpha 0.1 and others at 1; then every sub-panel is hidden, the list is emptied, the
    /// root is deactivated and the window is unregistered.
    /// </summary>
    private void _EndWinShadOutForClose()
    {
        if (WinShadeDLL.Instance.IsRegWin((int)this.mWndModule))
        {
            _SetWinShader(0.1f);
        }
        else
        {
            _SetWinShader(1f);
        }

		for (int i = 0; i < this._subPanelCompList.Count; i++)
		{
			this._subPanelCompList[i].Hide();
		}
		this._subPanelCompList.Clear();
		if (this.WndRootGameobject != null && this.WndRootGameobject.activeInHierarchy)
		{
			this.WndRootGameobject.SetActive(false);
		}
		BackgroundRenderDAL.Instance.CloseWin((int)this.mWndModule);
		WinCloseDAL.Instance.CloseWin((int)this.mWndModule);
    }


	/// <summary>
	/// Listeners and references are removed before Hide. For shaded windows the teardown waits for
	/// the 0.5 second fade, but _isInit and the close statistic are updated at once, so IsInit can
	/// be false while the root is still active.
	/// </summary>
	public virtual void Close()
	{
		if (StopMainPlayerOnWindowShow)
		{
			AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(0.1f);
		}

		this.DeleteEventListener();
		this.DeleteReference();
		this.Hide();
        if (WinShadeDLL.Instance.IsRegWin((int)this.mWndModule))
        {
            _StartWinShadOutForClose();
        }
        else
        {
            _EndWinShadOutForClose();
        }
		this._isInit = false;

		StatManager.RecordWndOpenOrClose("CloseWnd", this.WndName, this.mWndModule);
	}

	public void Update()
	{

	}

	/// <summary>
	/// Once the root is released, IsOpen returns false, and the next activation callback loads a
	/// fresh prefab instance.
	/// </summary>
	public virtual void Destroy()
	{
		this.SetParentWin(null);	// 释放内存之前需要改变子窗口的父窗口对象，防止destroy之后应用缺失
		NGUITools.Destroy(this.WndRootGameobject);
		this.WndRootGameobject = null;
		cWndManager.Instance.ReleaseMemoryImmediately();
        if (this.mWndManageComp != null)
        {
            mWndManageComp.ReleaseMarkedAtlas();
        }
    }

	public virtual void AddReference()
	{

	}


    /// <summary>
    /// Reuses a T already on the Anchors child and otherwise adds one, so repeated Opens don't
    /// stack copies.
    /// </summary>
    protected virtual T AddComp<T>() where T : BaseSubPanelComp
	{
		T scp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<T>();
		if (scp == null)
		{
			scp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<T>();
		}

		return scp;
	}

	public virtual void AddEventListener()
	{

	}

	public virtual void DeleteReference()
	{

	}

	public virtual void DeleteEventListener()
	{

	}

	protected virtual void _ClientClose()
	{
		UIFrameCheck.UIProcessFlag = true;
	}
	#endregion

	#region 面板操作

	/// <summary>
	/// PanelIndex is the list position at insertion (first 0, then 1, and so on), and
	/// SwitchSubPanel compares it against _currPanelIndex.
	/// </summary>
	public void AddSubPanel(BaseSubPanelComp comp)
	{
		comp.PanelIndex = this._subPanelCompList.Count;
		comp.SetController(this);
		this._subPanelCompList.Add(comp);
	}

	/// <summary>
	/// 隐藏窗口主体
	/// </summary>
	public virtual void Hide()
	{
		_ClientClose();

		if (this._subPanelCompList.Count == 0)
		{
			return;
		}

		// An out-of-range index falls back to 0: index 3 with two sub-panels hides panel 0 and
		// leaves the index at 0.
		if( _currPanelIndex >= _subPanelCompList.Count )
		{
			_currPanelIndex = 0;
		}

		this._subPanelCompList[_currPanelIndex].Hide();

		BackgroundRenderDAL.Instance.CloseWin((int)this.mWndModule);
		WinCloseDAL.Instance.CloseWin((int)this.mWndModule);
		// 此时不释放内存，打开时再初始化内容
	}

	/// <summary>
	/// 显示窗口内容
	/// </summary>
	public virtual void Show()
	{
		if (this._subPanelCompList.Count == 0)
		{
			return;
		}

		if( _currPanelIndex >= _subPanelCompList.Count )
		{
			_currPanelIndex = 0;
		}

		this._subPanelCompList[_currPanelIndex].Show();

        // Shaded windows fade in; others get alpha 1 at once, which undoes the 0.1 left by a
        // shaded close.
        if (WinShadeDLL.Instance.IsRegWin((int)this.mWndModule))
        {
            _StartWinShadeIn();
        }
        else
        {
            _EndWinShadeIn();
        }

        // 该窗口注册之后才能被遮罩掉，并且使用同一个被遮罩的类型，例如一个窗口打开之后，其后的A-B-C-D的层级都小于该窗口的层级，会全部被遮罩
		BackgroundRenderDAL.Instance.OpenWin((int)this.mWndModule);
		WinCloseDAL.Instance.OpenWin((int)this.mWndModule);
        UIGuideDataManager.Instance.HandleUIEvent(this._prefabResName);
	}



	/// <summary>
	/// 切换子面板
	/// </summary>
	public virtual void SwitchSubPanel()
	{
		if( _currPanelIndex >= _subPanelCompList.Count )
		{
			_currPanelIndex = 0;
		}

		for (int i = 0; i < this._subPanelCompList.Count; i++)
		{
			if (this._subPanelCompList[i].PanelIndex == this._currPanelIndex)
			{
				this._subPanelCompList[i].Show();
			}
			else
			{
				this._subPanelCompList[i].Hide();
			}
		}
	}

	/// <summary>
	/// 打开子面板
	/// </summary>
	public void OpenSubPanel(int index)
	{
		// The index is stored first so that Open's own SwitchSubPanel shows it; a window that is
		// already open just switches.
		this._currPanelIndex = index;
		if (!this.IsOpen())
		{
			this.Open();
		}
		else
		{
			this.SwitchSubPanel();
		}
	}
	#endregion

	public override bool IsOpen()
	{
		return this.WndRootGameobject != null && this.WndRootGameobject.activeInHierarchy;
	}

    /// <summary>
    /// Stricter than IsOpen, because the Anchors child must also exist and be active in the
    /// hierarchy.
    /// </summary>
    public bool IsActive()
    {
        if (this.WndRootGameobject != null && this.WndRootGameobject.activeInHierarchy)
        {
            Transform anchor = this.WndRootGameobject.transform.Find("Anchors");
            if (anchor != null && anchor.gameObject != null)
            {
                return anchor.gameObject.activeInHierarchy;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

	public override void OnReconnectHandle()
	{

	}

	public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode)
	{
		// The prefab instance is fetched lazily and placed under the UI anchor with zero local
		// position, unit scale and the anchor's layer.
		if (WndRootGameobject == null)
		{
			this.WndRootGameobject = cWndManager.Instance.GetWndGameObject(_prefabResName, false);
			this.WndRootGameobject.transform.parent = cWndManager.Instance.UIAnchorObject.transform;
			this.WndRootGameobject.transform.localPosition = Vector3.zero;
			this.WndRootGameobject.transform.localScale = Vector3.one;
			this.WndRootGameobject.layer = cWndManager.Instance.UIAnchorObject.layer;
		}

		this.Open();
	}

	public override void CallbackWndGroupActived(cWndManager.WNDACTIONMESSAGE _OpenMode, int _groupID)
	{
		if (WndRootGameobject == null)
		{
			this.WndRootGameobject = cWndManager.Instance.GetWndGameObject(_prefabResName, false);
			this.WndRootGameobject.transform.parent = cWndManager.Instance.UIAnchorObject.transform;
			this.WndRootGameobject.transform.localPosition = Vector3.zero;
			this.WndRootGameobject.transform.localScale = Vector3.one;
			this.WndRootGameobject.layer = cWndManager.Instance.UIAnchorObject.layer;
		}

		this.Open();
	}

	public override void CallbackUpdate()
	{
		this.Update();
	}

	public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode)
	{
		this.Close();
	}

	public override void CallbackDestoryWnd()
	{
		this.Destroy();
	}

	#region 父子窗口 关系处理

	/// <summary>
	/// 关闭子窗口，窗口关系打开和关闭时java判断子窗口，此时关闭父窗口不会自动关闭子窗口，关系会出错
	/// </summary>
	public virtual void CloseChild()
	{
		if (this._child != WndModuleDefine.WNDMODULE.WND_None)
		{
			AllWndInstance.Instance.GetWinController(this._child).CloseChild();
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);

			cWndManager.Instance.OutCallDestoryResidentWnd(this._child);
		}

		this._child = WndModuleDefine.WNDMODULE.WND_None;
	}

	public virtual void OpenChild(WndModuleDefine.WNDMODULE type)
	{
		this.CloseChild();
		cWndManager.Instance.OutCallActiveResidentWnd(type);

		AllWndInstance.Instance.GetWinController(type).SetParentWin(this);
		this._child = type;
		// If the child is registered with BackgroundRenderDAL, this window hides itself and sets
		// _openChildType to 1 so that Back shows it again.
		if (BackgroundRenderDAL.Instance.IsRegWin((int)type))
		{
			this._openChildType = 1;
			this.Hide();
		}

		// The child goes two steps above the parent: a parent at depth 10 puts the child at 12,
		// and a grandchild opened the same way lands at 14.
		int depth = this._GetDepth() + 2;
		AllWndInstance.Instance.GetWinController(type).SetDepth(depth);
	}

	/// <summary>
	/// Unlike OpenChild, this does not close an existing child, never hides this window and leaves
	/// _openChildType unchanged.
	/// </summary>
	public virtual void PopChild(WndModuleDefine.WNDMODULE type)
	{
		cWndManager.Instance.OutCallActiveResidentWnd(type);

		AllWndInstance.Instance.GetWinController(type).SetParentWin(this);
		this._child = type;
		int depth = this._GetDepth() + 2;
		AllWndInstance.Instance.GetWinController(type).SetDepth(depth);

		if (StopMainPlayerOnWindowShow)
		{
			cCharacterManager.Instance.StopMainPlayerMove();
		}
	}

	public virtual void SwitchToChild(WndModuleDefine.WNDMODULE type)
	{
		ViewController win = AllWndInstance.Instance.GetWinController(type);
		// A target that is already open is handed to JumpToChild with openType 1 and closeSelf
		// true.
		if (win.IsOpen())
		{
			this.JumpToChild(type, 1);
			return;
		}

		this.CloseChild();
		AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);

		cWndManager.Instance.OutCallActiveResidentWnd(type);

		AllWndInstance.Instance.GetWinController(type).SetParentWin(this);
		int depth = this._GetDepth() + 2;
		AllWndInstance.Instance.GetWinController(type).SetDepth(depth);

		this._child = type;
		this._openChildType = 1;
		this.Hide();
	}

	/// <summary>
	/// Closes the child chain, and shows this window again only if opening the child had hidden it.
	/// </summary>
	public virtual void Back()
	{
		this.CloseChild();
		if (this._openChildType == 1)
		{
			this.Show();
		}
		this._openChildType = 0;
	}

	public virtual void SetParentWin(ViewController control)
	{
		this._parentControl = control;
	}

	public virtual ViewController GetParent()
	{
		return this._parentControl;
	}

	public WndModuleDefine.WNDMODULE Child
	{
		get { return this._child; }
		set { _child = value; }
	}

	public int OpenChildType
	{
		get { return this._openChildType; }
		set { this._openChildType = value; }
	}

	public virtual void JumpToChild(WndModuleDefine.WNDMODULE type, int openType, bool closeSelf = true)
	{
		//关系树修改
		if (type == WndModuleDefine.WNDMODULE.WND_MAIN)
		{
			// Targeting WND_MAIN only runs the main window's Back, which closes its child chain
			// and re-shows it if it had hidden itself.
			AllWndInstance.Instance.MainWndInstance.Back();
		}
		else
		{
			// selfWin is the window the target opens from. It is this window when closeSelf is
			// false. Otherwise it is this window's parent, which first closes its child. With no
			// parent it is the main window, or the lobby main window when GameWorld reports
			// IsJiangHuSpace, and this window is destroyed unless it is that same window.
			ViewController selfWin = null;
			if (!closeSelf)
			{
				selfWin = this;
			}
			else
			{
				selfWin = this.GetParent();
				if (selfWin == null)
				{
					selfWin = AllWndInstance.Instance.MainWndInstance;

					if (GameWorld.Instance.IsJiangHuSpace())
					{
						selfWin = AllWndInstance.Instance.JiangHuLobbyMainWndInstance;
					}


					if (selfWin == this)
					{
						selfWin.CloseChild();
					}
					else
					{
						cWndManager.Instance.OutCallDestoryResidentWnd(this.mWndModule);
					}
				}
				else
				{
					selfWin.CloseChild();
				}
			}

			ViewController win = AllWndInstance.Instance.GetWinController(type);
			// A target that is already open is first detached from its own parent in the same way,
			// then reopened from that parent; openType 1 switches and hides the parent, while any
			// other value pops it without hiding.
			if (win.IsOpen())
			{
				ViewController parent = win.GetParent();
				if (parent == null)
				{
					parent = AllWndInstance.Instance.MainWndInstance;

					if (GameWorld.Instance.IsJiangHuSpace())
					{
						parent = AllWndInstance.Instance.JiangHuLobbyMainWndInstance;
					}


					if (parent == win)
					{
						parent.CloseChild();
					}
					else
					{
						cWndManager.Instance.OutCallDestoryResidentWnd(win.mWndModule);
					}
				}
				else
				{
					parent.CloseChild();
				}

				if (openType == 1)
				{
					parent.SwitchToChild(type);
				}
				else
				{
					parent.PopChild(type);
				}
			}
			else if (openType == 1)
			{
				selfWin.SwitchToChild(type);
			}
			else
			{
				selfWin.PopChild(type);
				selfWin.Show();
			}
		}
	}

	/// <summary>
	/// Keeps the depth, and sets it on the root's panel when the window is loaded.
	/// </summary>
	public virtual void SetDepth(int depth)
	{
		this._depth = depth;
		if (this.WndRootGameobject != null)
		{
			this.WndRootGameobject.GetComponent<UIPanel>().depth = depth;
		}
	}

	private int _GetDepth()
	{
		if (this.WndRootGameobject != null)
		{
			UIPanel panel = this.WndRootGameobject.GetComponent<UIPanel>();
			return panel.depth;
		}

		return this._depth;
	}
	#endregion


}
