/*
 * Fills one battle-log row from a StrongholdLogProperty. It shows the portrait, name, level, the
 * time since the fight and the win or loss icons. Whether the local player attacked and whether
 * the fight was won decide which is visible: a one-line description or the asset panel with an
 * item icon and count. The property is kept so the revenge button can request the other player's
 * stronghold.
 */
using UnityEngine;

public class UIJudianLogEntry : MonoBehaviour
{
    [Header("角色图标")]
    public UITexture RoleIcon;
    [Header("胜")]
    public UISprite WinIcon;
    [Header("败")]
    public UISprite FailIcon;
    [Header("玩家等级")]
    public UILabel LevelLabel;
    [Header("玩家名字")]
    public UILabel NameLabel;
    [Header("时间")]
    public UILabel TimeLabel;
    [Header("复仇按钮")]
    public GameObject RevengeButton;
    [Header("损失资源详情")]
    public GameObject AssetPanel;
    [Header("资源图标")]
    public UISprite AssetIcon;
    [Header("资源数量")]
    public UILabel AssetCount;
    [Header("失败描述")]
    public UILabel RobAttackDesc;
    [Header("胜利描述")]
    public UILabel VictoryDesc;
    [Header("资源获得/损失")]
    public UILabel DescHeader;

    private StrongholdLogProperty logProperty;


    public void SetData(StrongholdLogProperty _logProperty)
    {
        logProperty = _logProperty;

        #region 角色头像
        // The portrait is set only when the hero config exists; otherwise the texture left from a
        // previous use of this row stays.
        var heroStruct = ViSealedDB<HeroStruct>.Data(logProperty.ShowHeroID);
        if (heroStruct != null)
        {
            RoleIcon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("UINPCBIG_{0}", heroStruct.IconName));
        }
        #endregion
        #region 基础数据
        NameLabel.text = logProperty.PlayerName;
        LevelLabel.text = logProperty.PlayerLevel.ToString();
        TimeLabel.text = ConvertTimeToReadable(logProperty.RecordTime);

        // Any FightWin above zero counts as a win, and the revenge button is shown only on losses.
        var isWin = logProperty.FightWin > 0;
        WinIcon.gameObject.SetActive(isWin);
        FailIcon.gameObject.SetActive(!isWin);
        RevengeButton.gameObject.SetActive(!isWin);
        #endregion

        #region 战斗结果
        // The two branches mirror each other. When the local player attacked, a loss shows text
        // only and a win shows the asset panel. When the local player was attacked, a win shows
        // text only and a loss shows the asset panel.
        if (PlayerJudianInfo_Extend.IsMeAttacking(logProperty))
        {
            VictoryDesc.gameObject.SetActive(!isWin);
            AssetPanel.gameObject.SetActive(isWin);

            if (!isWin)
            {
                VictoryDesc.text = string.Format(ViSealedDB<UITextStruct>.Data(1507).Name, logProperty.PlayerName);
            }
            else
            {
                // The stronghold config is keyed by StrongholdID with integer division by 1000,
                // e.g. 12034 maps to 12.
                var struc = ViSealedDB<StrongholdStruct>.Data(logProperty.StrongholdID / 1000);
                int tipID = 1508;
                if (!PlayerJudianInfo_Extend.IsLogAttack(logProperty))
                {
                    tipID = 1509;
                }

                AssetIcon.spriteName = struc.AssestsIcon;
                AssetCount.text = logProperty.WinReward.ItemCount.ToString();
                RobAttackDesc.text = string.Format(ViSealedDB<UITextStruct>.Data(tipID).Name, logProperty.PlayerName, PlayerJudianInfo_Extend.GetTotalName(struc));
                DescHeader.text = ViSealedDB<UITextStruct>.Data(1511).Name;
            }
        }
        else
        {
            VictoryDesc.gameObject.SetActive(isWin);
            AssetPanel.gameObject.SetActive(!isWin);

            if (isWin)
            {
                VictoryDesc.text = string.Format(ViSealedDB<UITextStruct>.Data(1540).Name, logProperty.PlayerName);
            }
            else
            {
                var struc = ViSealedDB<StrongholdStruct>.Data(logProperty.StrongholdID / 1000);
                int tipID = PlayerJudianInfo_Extend.IsLogAttack(logProperty) ? 20091 : 20092;

                AssetIcon.spriteName = struc.AssestsIcon;
                AssetCount.text = logProperty.WinReward.ItemCount.ToString();
                // Format arguments are in the opposite order to the attacking branch: the
                // stronghold name first, then the player name.
                RobAttackDesc.text = string.Format(ViSealedDB<UITextStruct>.Data(tipID).Name, PlayerJudianInfo_Extend.GetTotalName(struc), logProperty.PlayerName);
                DescHeader.text = ViSealedDB<UITextStruct>.Data(1510).Name;
            }
        }
        #endregion
    }

    private string ConvertTimeToReadable(ulong timeValue)
    {
        string timeText = string.Empty;
        ulong utime = (ulong)ViTimerInstance.Time1970;
        // If the record is later than the current value, elapsed time becomes 0, which keeps the
        // unsigned subtraction from wrapping. Otherwise the difference is divided by 100 before
        // the thresholds below are applied.
        ulong time = (utime < timeValue) ? 0 : ((utime - timeValue) / 100);

        // Only the largest whole unit is shown. For example, time 7500 gives 7500/86400 = 0, then
        // 7500/3600 = 2, so text 1543 is formatted with 2.
        if ((time / 86400) > 0)
        {
            timeText = string.Format(ViSealedDB<UITextStruct>.Data(1542).Name, (time / 86400));
        }
        else if ((time / 3600) > 0)
        {
            timeText = string.Format(ViSealedDB<UITextStruct>.Data(1543).Name, (time / 3600));
        }
        else if ((time / 60) > 0)
        {
            timeText = string.Format(ViSealedDB<UITextStruct>.Data(1544).Name, (time / 60));
        }
        else
        {
            timeText = string.Format(ViSealedDB<UITextStruct>.Data(1545).Name, time);
        }

        return timeText;
    }

    public void OnRevengeButtonClicked()
    {
        // The request goes to the log's PlayerID when the local player was attacking, otherwise to
        // TargetPlayerID.
        ulong playerID = PlayerJudianInfo_Extend.IsMeAttacking(logProperty) ? logProperty.PlayerID : logProperty.TargetPlayerID;
        PlayerCellInvoker.PlayerRequestGetStrongholdOfPlayerID(Player.LocalPlayer, playerID);
    }
}
