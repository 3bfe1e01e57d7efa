/*
 * Fills the arena result header with a rank-change line, the servant level, a gold value of "0"
 * and a row of teammate entries. Awake finds the labels and hides the MateItem template. SetData
 * reads the arena space's servant queue from the local player's properties. It then destroys the
 * previous clones and clones the template once per teammate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 竞技场结束背景元素
/// </summary>
public class UISportWinComponent : MonoBehaviour
{
    #region 成员变量
    UILabel _levelLabel;
    UILabel _goldLabel;

    UILabel _rankInfoLabel; // 战斗胜利,排名下降

    GameObject _team;
    GameObject _mateItem;

    private List<GameObject> _teamlist = new List<GameObject>();

    #endregion

    #region unity 生命周期
    void Awake()
    {
        _levelLabel = transform.Find("TopLeft/NormalRewards/Stars0/LevelValue").GetComponent<UILabel>();
        _goldLabel = transform.Find("TopLeft/NormalRewards/Stars0/GoldValue").GetComponent<UILabel>();
        _rankInfoLabel = transform.Find("TopLeft/NormalRewards/Stars0/RankInfo").GetComponent<UILabel>();



        _team = transform.Find("Team").gameObject;
        _mateItem = transform.Find("Team/MateItem").gameObject;
        _mateItem.SetActive(false);
    }

    #endregion

    #region 公开接口
    /// <summary>
    /// 竞技场头部信息处理
    /// </summary>
    /// <param name="kRet">战斗返回结果</param>
    public void SetData(ArenaBattleResultProperty kRet)
    {
        // Ret == 1 formats text 322 with the old and new ranks; any other value uses text 323
        // unformatted.
        if (kRet.Ret == 1)
        {
            _rankInfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(322).Name, kRet.FromRank, kRet.ToRank);
        }
        else
        {
            _rankInfoLabel.text = ViSealedDB<UITextStruct>.Data(323).Name;
        }


        _levelLabel.text = LocalPlayerControler.Instance.GetLocalServantLevel().ToString();
        _goldLabel.text = "0";
        
        List<uint> mateIdx = new List<uint>();
		// 修复玩家头像出错问题
		ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataSpaceServantProperty> owner = null;
		foreach(KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataSpaceServantProperty>> array_pair in Player.LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
			ReceiveDataServantList servants = array_pair.Value.Property.Servants;
			// Only the servant list whose key matches the arena space's ServantQueueType is read;
			// zero slots are skipped, and the loop stops after the first match.
			if(array_pair.Key.Value == ViSealedDB<SpaceStruct>.Data((int)ConstValue.ArenaSpaceID).ServantQueueType.Value)
			{
				for (int i = 0; i < ReceiveDataServantList.Count; i++)
	            {
	                if (servants[i].Value == 0)
	                {
	                    continue;
	                }
	                mateIdx.Add(servants[i].Value);
	            }
				break;
			}
		}

        Vector3 mateLocalPos = _mateItem.transform.localPosition;
        int j = 0;
        _ClearTeamList();
        foreach (var idx in mateIdx)
        {
            // The local player's own template ID is skipped, so only teammates get an entry.
            if (LocalPlayerControler.Instance.GetLocalPlayerTemplate().ID == idx)
            {
                continue;
            }

            UIFriendItemBase mateItem = NGUITools.AddChild(_team, _mateItem).GetComponent<UIFriendItemBase>();
            mateItem.gameObject.SetActive(true);
            // Entries are spaced 100 units apart on x from the template position; j counts only
            // added entries, so skipped IDs leave no gap, and the third teammate sits at +200.
            mateItem.transform.localPosition = mateLocalPos + new Vector3(100f * j, 0, 0);
            j++;
            _teamlist.Add(mateItem.gameObject);
            mateItem.Idx = idx;
            mateItem.SetDate();
        }
    }

    void _ClearTeamList()
    {
        foreach (var obj in _teamlist)
        {
            NGUITools.Destroy(obj);
        }
        _teamlist.Clear();
    }
    #endregion
}
