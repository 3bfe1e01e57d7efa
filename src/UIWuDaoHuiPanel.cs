using UnityEngine;

/// <summary>
/// Bracket panel of the martial tournament: its UIWuDaoHuiPlayer children show the opponents in
/// order. An opponent of an earlier round than the player's current one is beaten, the one of the
/// current round is the rival, and the player's own entry is the player; a click on a player
/// opens the tournament's info tip.
/// </summary>
public class UIWuDaoHuiPanel : MonoBehaviour
{
    private WuDaoEnemyProperty[] _opponents;

    public WuDaoEnemyProperty[] Opponents
    {
        get { return _opponents; }
    }

    /// <summary>
    /// Shows the opponents; needUpdate asks for the players to be drawn again even when the same
    /// opponents are shown.
    /// </summary>
    public void SetData(bool needUpdate, WuDaoEnemyProperty[] opponents)
    {
        if (!needUpdate && opponents == _opponents && _opponents != null)
        {
            return;
        }
        _opponents = opponents;
        UIWuDaoHuiPlayer[] players = GetComponentsInChildren<UIWuDaoHuiPlayer>(true);
        uint currentScreen = (uint)Player.LocalPlayer.Property.WuDaoScreen.Value;
        for (int i = 0; i < players.Length; i++)
        {
            WuDaoEnemyProperty enemy = (opponents != null && i < opponents.Length) ? opponents[i] : null;
            UIWuDaoHuiPlayer.State state = UIWuDaoHuiPlayer.State.Empty;
            if (enemy != null)
            {
                if (enemy.PlayerID == Player.LocalPlayerID)
                {
                    state = UIWuDaoHuiPlayer.State.Self;
                }
                else if (enemy.CurrentScreen < currentScreen)
                {
                    state = UIWuDaoHuiPlayer.State.Beaten;
                }
                else
                {
                    state = UIWuDaoHuiPlayer.State.Rival;
                }
            }
            players[i].SetData(enemy, state);
            players[i].OnClickPlayer = _OnClickPlayer;
        }
    }

    private void _OnClickPlayer(UIWuDaoHuiPlayer player)
    {
        UIWuDaoHuiComponent comp = AllWndInstance.Instance.WuDaoHuiWndInstance.Comp;
        if (comp != null)
        {
            comp.OnPlayerInfoTip(player);
        }
    }
}
