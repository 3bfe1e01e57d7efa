/*
 * Shows the ranking list of one guild dungeon level, highest score first. InitDragList sorts the
 * list and, after 0.1 seconds, hands it to the drag panel, whose callback links each row to this
 * manager before filling it. CurrLevelTopOneScroeValue holds the score of the top row, written by
 * that row, and the other rows size their bars against it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UnionLevelItemRank : BaseWinCompBehavior
{
    public UILabel titleLb;

    //**记录列表中排名第一位的分数;用来计算之后进度条显示的百分比长度,及同志达成的目标数值等
    public int CurrLevelTopOneScroeValue;

    private void Awake()
    {
        if (titleLb != null)
        {
            titleLb.text = _GetTextName(51510);
        }
        // Init from the base class runs after the title text is set.
        Init();
    }

    public UIDragPanelOptimise _dragPanel;
    /// <summary>
    /// 初始化排行榜列表
    /// </summary>
    public void InitDragList(List<FactionSpaceRankProperty> list)
    {
        // Shows the panel before sorting; the list is sorted in place, so the caller's list is
        // reordered too.
        Show();
        list.Sort(new UnionCopyLevelRankComparer());
        StartCoroutine(DelayRefreshDragList(list));

    }

    IEnumerator DelayRefreshDragList(List<FactionSpaceRankProperty> list)
    {
        yield return new WaitForSeconds(0.1f);
        // A null list shows tip 51511 instead of the list.
        if( list != null)
        {
            UIUnionLevelChapterWnd.FactionCopyRankTypeEnum currentRankType = UIUnionLevelChapterWnd.FactionCopyRankTypeEnum.SingleLevelRank;
            _dragPanel.Begin<FactionSpaceRankProperty>(list, _OnRefreshItemCallback,
                3, currentRankType.ToString());
        }
        else
        {
            string tipString = ViSealedDB<UITextStruct>.Data(51511).Name;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tipString);
        }
    }

    /// <summary>
    /// The row is linked to this manager before RefreshData, which reads the top score through it.
    /// </summary>
    private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UnionLevelItemRankItem item = go.GetComponent<UnionLevelItemRankItem>();
        item.InitDragPanel(this);
        if (dataElement is FactionSpaceRankProperty)
        {
            item.RefreshData((FactionSpaceRankProperty)dataElement, index);
        }
    }


    //获取当前滑动显示项的 进度条数据
    //theRankScore:   显示在  进度条上要进行计算的分数
    public float GetThePercentForRankScore(int theRankScore)
    {
        // Ratio against the top score, e.g. 50 / 200 = 0.25; it stays 0 while the top score is 0,
        // and an error is logged for any ratio of 0, a zero score included.
        float ratio = 0;
        //只要CurrLevelTopOneScroeValue不等于0则说明已经有人记录了该层的排行榜信息;则所有的同志都按照第一位的分数显示自己的进度条数据'
        if (CurrLevelTopOneScroeValue != 0)
        {
            ratio = (float)theRankScore / CurrLevelTopOneScroeValue;
        }

        if (ratio == 0)
        {
            Debug.LogError("排名第一位的同志的积分没有被记录！！！");
        }

        return ratio;
    }


}



public class UnionCopyLevelRankComparer : IComparer<FactionSpaceRankProperty>
{
    public int Compare(FactionSpaceRankProperty left, FactionSpaceRankProperty right)
    {
        // right is compared with left, so higher RankScore comes first: scores 30 and 80 sort as
        // 80, 30.
        return right.RankScore.CompareTo(left.RankScore);
    }
}
