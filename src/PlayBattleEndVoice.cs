/*
 * Plays VictoryVoiceName as a UI sound when beginVictoryVoice runs; an empty name plays nothing.
 */
using UnityEngine;

/// <summary>
/// 战斗结算界面的胜利语音
/// </summary>
public class PlayBattleEndVoice : MonoBehaviour
{
    /// <summary>
    /// 胜利语音的声音名
    /// </summary>
    public string VictoryVoiceName = string.Empty;

    public void beginVictoryVoice()
    {
        if (!string.IsNullOrEmpty(VictoryVoiceName))
        {
            AudioManager.Instance.PlayUISound(VictoryVoiceName);
        }
    }
}
