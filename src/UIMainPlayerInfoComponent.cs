/*
 * Fills the main window's player panel with name, level, VIP level, combat power and the followed
 * hero's portrait, and opens the account or VIP window on click. init finds the child widgets by
 * path and wires the clicks. It then calls each update handler once with eventID 0 so the panel
 * shows current values before any change event. The handlers share the (eventID, node, oldValue)
 * signature of the property callback in UIMainOnLineRewardBtnComponent. Combat power and the VIP
 * and title tips refresh only when their Update methods are called.
 */
using System;

using UnityEngine;


public class UIMainPlayerInfoComponent : MonoBehaviour
{
    private UILabel _NameLabel;

    private UILabel _LevelLabel;

    private UILabel _VipLabel;

    private GameObject RoleInfoContainer;

    private UILabel CombatLabel;

    private UITexture RoleIconSprite;
    
    private GameObject VIPBtn;

    private GameObject VIPTip;

    private GameObject TitleTip;

    /// <summary>
    /// 主窗口角色信息以及VIP信息初始化
    /// </summary>
    public void init()
    {
        // The name, level, icon and title-tip lookups below go through RoleInfoContainer, so it is
        // found first.
        RoleInfoContainer = transform.Find("RoleInfoContainer").gameObject;

        _NameLabel = RoleInfoContainer.transform.Find("RoleNameLabel").GetComponent<UILabel>();
        _LevelLabel = RoleInfoContainer.transform.Find("RoleLevelLabel").GetComponent<UILabel>();
        RoleIconSprite = RoleInfoContainer.transform.Find("Icon").GetComponent<UITexture>();
        TitleTip = RoleInfoContainer.transform.Find("Tip").gameObject;
        VIPBtn = transform.Find("VipContainer").gameObject;
        VIPTip = transform.Find("VipContainer/Tip").gameObject;
        _VipLabel = transform.Find("VipContainer/RoleVipLabel").GetComponent<UILabel>();
        CombatLabel = transform.Find("CombatContainer/CombatLabel").GetComponent<UILabel>();
        // onClick is assigned, not added to, so calling init again replaces the handlers instead
        // of stacking them.
        AddEventListener();

        
        // An eventID of 0 with null node and old value marks the initial fill;
        // OnFollowServantIdCallBack uses the zero ID to skip the JiangHu refresh.
        OnVIPLevelUpdateCallBack(0, null, null);
        OnRoleNameUpdateCallBack(0, null, null);
        OnTeamLevelUpdateCallBack(0, null, null);
        OnFollowServantIdCallBack(0, null, null);
        UpdateVIPTip();
    }
    /// <summary>
    /// 主窗VIP战斗力信息添加点击属性的事件的监听
    /// </summary>
    public void AddEventListener()
    {
        UIEventListener.Get(RoleInfoContainer).onClick = _PlayerInfoBtnOnClick;
        UIEventListener.Get(VIPBtn).onClick = _VIPBtnOnClick;
    }
    /// <summary>
    /// 主窗口战斗力更新
    /// </summary>
    public void UpdateCombatView()
    {
        CombatLabel.text = CalculateCombat().ToString();
    }
    private int CalculateCombat()
    {
        // Sums FightPower over the servant entries and skips entries with a null property; e.g.
        // 1200 and 800 give 2000.
        int total = 0;
        for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; i++)
        {
            var itemNode = Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array[i];

            ReceiveDataServantInPlayerProperty inPlayerProperty = itemNode.Property;
            if (inPlayerProperty != null)
            {
                total += inPlayerProperty.FightPower.Value;
            }
        }
        return total;
    }


    /// <summary>
    /// VIP按钮点击事件
    /// </summary>
    private void _VIPBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_VIP_WND, 1);
    }

    /// <summary>
    /// 玩家属性按钮（点击屏幕左上角头像）
    /// </summary>
    private void _PlayerInfoBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ACCOUNT_INFO, 0);
    }

    /// <summary>
    /// 玩家更换英雄信息更新
    /// </summary>
    public void OnFollowServantIdCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Falls back to hero ID 1001 when FollowServantId is 0.
        int followServantId = 1001;
        if (Player.LocalPlayer.Property.FollowServantId.Value > 0)
        {
            followServantId = (int)Player.LocalPlayer.Property.FollowServantId.Value;
        }

        HeroStruct HeroInfo = ViSealedDB<HeroStruct>.Data (followServantId);
        // The portrait texture name is the prefix UINPCBIG_ followed by the hero's IconName.
        RoleIconSprite.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture("UINPCBIG_" + HeroInfo.IconName);
        // Only a real change event (nonzero ID) inside the JiangHu space also refreshes the avatar
        // there.
        if (eventID>0&&GameWorld.Instance.IsJiangHuSpace())
        {
            UIJiangHuLobbyMainComp.RefreshSelfAvatarInJiangHu();
        }
    }

    /// <summary>
    /// 玩家名字信息更新
    /// </summary>
    public void OnRoleNameUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _NameLabel.text = Player.LocalPlayer.Property.RoleName.Value;
    }

    /// <summary>
    /// VIP信息更新
    /// </summary>
    public void OnVIPLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _VipLabel.text = Player.LocalPlayer.Property.VIPLevel.Value.ToString();
    }
        
    public void OnTeamLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Displays, for example, Lv.35.
        _LevelLabel.text = string.Format("Lv.{0}", Player.LocalPlayer.Property.Level.Value);
    }

    public void UpdateVIPTip()
    {
        // The VIP tip is lit when the VIP window reports a reward that can still be bought.
        NGUITools.SetActive(VIPTip, AllWndInstance.Instance.VIPWndInstance.HasAnyValidVIPRewardCanBuy());
    }

    public void UpdateTitleTip()
    {
        // Uses the same test as UIMainTitleBtnComponent.Show, so both title tips agree when both
        // are refreshed.
        TitleTip.SetActive(AllWndInstance.Instance.UITitleWndInstance.LastRewardTitleId != 0);
    }
}
