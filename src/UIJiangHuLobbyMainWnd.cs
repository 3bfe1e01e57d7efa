/*
 * Drives the JiangHu lobby window: its open, show, hide and close overrides toggle the bottom
 * currency bar, the role head window, the main-player stop flag, the follow camera and skinning
 * quality. Open captures the scene ambient light, and Show saves the current blend weights before
 * forcing one-bone skinning. Hide and Close write the blend weights back. Switching to a child
 * window moves ambient light to the main window's color, and Back restores this window's color
 * when OpenChildType was 1. The public helpers forward to the component only while the window is
 * open.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIJiangHuLobbyMainWnd : ViewController
{
    public UIJiangHuLobbyMainWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
    {
    }

    private UIJiangHuLobbyMainComp comp;
    public UIJiangHuLobbyMainComp Comp { get { return comp; } }

    //大厅里支持的挑战侠客id
    public uint ChallengeXiaKeId;

    //江湖大厅里支持挑战的玩家
    public long ChanllengeHeroId;

    //与江湖相关的引导相关的
    public TaskDirectType JiangHuDirect = TaskDirectType.TDT_NULL;

    public override void AddReference()
    {
        base.AddReference();
        // The component must be fetched here before Open runs, because Open, Back, Close and the
        // helper methods all call into comp.
        comp = WndRootGameobject.GetComponent<UIJiangHuLobbyMainComp>();
        AddSubPanel(comp);
    }

    public Color ambientColor;
    public override void Open()
    {
        base.Open();
        OpenBottomWnd();

        // Back later reads this value through the shared lobby instance to restore the light after
        // a child window replaced it.
        ambientColor = RenderSettings.ambientLight;
        //跟随相机用当前的场景相机。
        cMainCameraManager.EnableFollowCamera(true);
        //場景停止主角
        ViewController.StopMainPlayerOnWindowShow = true;
        AllWndInstance.Instance.RoleHeadWndInstance.Show();

        comp.updateTipView();
    }

    /// <summary>
    /// Holds the blend weights that were in force before Show set one-bone skinning, so Hide and
    /// Close can put them back.
    /// </summary>
    private BlendWeights origionalBlendWeight = QualitySettings.blendWeights;
    public override void Show()
    {
        base.Show();
        OpenBottomWnd();
        AllWndInstance.Instance.RoleHeadWndInstance.Show();
        ViewController.StopMainPlayerOnWindowShow = true;

        origionalBlendWeight = QualitySettings.blendWeights;
        QualitySettings.blendWeights = BlendWeights.OneBone;
    }


    public override void Hide()
    {
        base.Hide();
        ViewController.StopMainPlayerOnWindowShow = false;
        AllWndInstance.Instance.RoleHeadWndInstance.Hide();

        QualitySettings.blendWeights = origionalBlendWeight;
    }

    public void OpenBottomWnd()
    {
        // Leaves the bar alone outside the JiangHu space, and does not reopen it when it is
        // already open, so repeated Open and Show calls are harmless.
        if (!GameWorld.Instance.IsJiangHuSpace())
        {
            return;
        }
        if (AllWndInstance.Instance.MainBottomWndInstance.IsOpen())
        {
            return;
        }
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, null, 0, GetJiangHuBottomIDList());
    }

    public List<VirtualItemID> GetJiangHuBottomIDList()
    {
        // A new list is built on every call, in the order money, reputation, jinli.
        List<VirtualItemID> mVirtualItemIDList = new List<VirtualItemID>()
        {
            VirtualItemID.GAME_ITEM_ID_MONEY,
            VirtualItemID.GAME_ITEM_ID_REPUTATION,
            VirtualItemID.GAME_ITEM_ID_JINLI,
        };
        return mVirtualItemIDList;
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // Sets the bottom bar one depth above this window's UIPanel so that it still draws on top
        // after a child is popped.
        AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        base.SwitchToChild(type);
        // The world boss child keeps the follow camera on; every other child turns it off.
        if (type != WndModuleDefine.WNDMODULE.WND_WORLDBOSS)
        {
            cMainCameraManager.EnableFollowCamera(false);
        }

        RenderSettings.ambientLight = AllWndInstance.Instance.MainWndInstance.ambientColor;
    }

    public override void Back()
    {
        // Read before base.Back runs, so the check uses the child type that was current when going
        // back began.
        int openType = OpenChildType;
        base.Back();

        // 启用跟随摄像机
        if (openType == 1)
        {
            cMainCameraManager.EnableFollowCamera(true);
            RenderSettings.ambientLight = AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ambientColor;
            comp.updateTipView();
        }
    }

    public override void Close()
    {
        base.Close();
        comp.Close();

        // Passes this window so that the bottom bar it opened is the one that closes.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);

        QualitySettings.blendWeights = origionalBlendWeight;
    }

    //=======================================================相关接口=======================================================
    public void BeginBlock(float time = 0.1f)
    {
        // Opens the waiting-response window for the given time (0.1 by default) with an empty
        // message.
        UIWaitingResponseWnd.OpenResponseWnd(time, false, string.Empty);
    }

    public void SetOtherTeamHead(List<ServantInPlayerProperty> WatchFriendHeroList)
    {
        // Returns silently while the window is closed, so callers need no check of their own.
        if (!IsOpen())
        {
            return;
        }
        comp.friendDetailComp.SetTeamHead(WatchFriendHeroList);
    }

    public void PlayQiYuFinishCharacterEffect()
    {
        if (!IsOpen())
        {
            return;
        }
        comp.PlayQiYuFinishCharacterEffect();
    }

    public void ShowZiDongXunLuEffect(bool isShow)
    {
        if (!IsOpen())
        {
            return;
        }

        comp.ShowZiDongXunLuEffect(isShow);
    }
}
