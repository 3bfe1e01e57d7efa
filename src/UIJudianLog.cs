/*
 * Builds the stronghold battle-log list for the local player. Show first sends a read-log request
 * for the local player. It then copies the current log properties into a list and sorts them
 * newest first. Finally it hands the list to the scroll panel, which calls back once per item row
 * to fill a UIJudianLogEntry. HasUnreadJudianLog scans the same array for any entry whose
 * AlreadyRead is 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIJudianLog : MonoBehaviour
{
    [Header("滚动视图")]
    public UIDragPanelOptimise dragPanel;

    private List<StrongholdLogProperty> listLog;

    public void Show()
    {
        PlayerCellInvoker.PlayerReqReadStrongholdLog(Player.LocalPlayer);
        listLog = new List<StrongholdLogProperty>();
        foreach (var log in Player.LocalPlayer.Property.StrongholdLogList.Array)
        {
            listLog.Add(log.Property);
        }

        // log2 is compared to log1, so larger RecordTime values come first, e.g. 300, 200, 100.
        listLog.Sort(delegate(StrongholdLogProperty log1, StrongholdLogProperty log2)
        {
            return log2.RecordTime.CompareTo(log1.RecordTime);
        });
        
        dragPanel.Begin(listLog, _OnRefreshItemCallback);
        dragPanel.Reset();
    }

    private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        var entry = go.GetComponent<UIJudianLogEntry>();
        entry.SetData((StrongholdLogProperty)dataElement);
    }

    public static bool HasUnreadJudianLog()
    {
        foreach (var log in Player.LocalPlayer.Property.StrongholdLogList.Array)
        {
            if (log.Property.AlreadyRead == 0)
            {
                return true;
            }
        }

        return false;
    }
}
