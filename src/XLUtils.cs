/*
 * Static helpers grouped for scripts: a waiting window, child destruction, reward counting, notice
 * and reward popups, building a one-node reward, numeral text lookup, colored item names and a
 * public-atlas check.
 */
using UnityEngine;
using NetProto;
using System;
/// <summary>
/// 抽出一些lua 会用到的常用函数放到这里全部用static实现
/// 
/// 
/// 经常性要从这里抽数这里的应该都是c#经常修改的
/// lua 好多修改后就要打包
/// </summary>
public class XLUtils
{
    public static void ShowUIWaitingResponseWnd(float time = 5)
    {
        UIWaitingResponseWnd.OpenResponseWnd(time);
    }


    // Destroys every child of the object at once, so they are gone before the caller goes on.
    public static void RemoveChildrenImmediate(GameObject parent)
    {
        Transform root = parent.transform;
        // The loop runs backwards because DestroyImmediate takes each child out at once; counting
        // upward would shift indices and skip children.
        for (int i = root.childCount - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(root.GetChild(i).gameObject);
        }
    }

    public static bool DebugLog(string log, int log_type = -1)
    {
        return false;
    }

    /// <summary>
    /// index counts only valid nodes, meaning a positive count and a non-zero ID. Example: for
    /// nodes [valid, invalid, valid], index 1 returns the third node's count. The result is 0 when
    /// index is past the valid nodes or when RalationTypeEnter is set.
    /// </summary>
    public static int GetItemCountByIndex(RewardStruct reward_struct, int index)
    {
        int count = 0;
        int rewardNodeListsize = reward_struct.RewardNodeList.Length;
        int itemCount = 0;
        for (int i = 0; i < rewardNodeListsize; ++i)
        {
            RewardStruct.RewardNode node = reward_struct.RewardNodeList[i];
            if (node.ItemCount <= 0 || node.ItemID == 0)
            {
                continue;
            }
            if (itemCount == index)
            {
                if (UIRalationComponent.RalationTypeEnter)
                {
                    count = 0;
                }
                else
                {
                    count = node.ItemCount;
                }
                break;
            }
            ++itemCount;
        }

        return count;
    }
    // 弹出通知
    public static void ShowMessageNotice(string content, string str_title = "")
    {
        // The resident notice window is activated before ShowMessage writes into it.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(str_title, content);
    }
    // 显示奖励
    /*******
       viewController  父容器
   **/
    public static void PopRewardShowWnd(RewardStruct reward_struct, ViewController viewController = null)
    {
        if (reward_struct == null)
        {
            // A null reward returns without opening any window.
            return;
        }

        // With a view controller, the reward window opens as its child; otherwise it opens as a
        // resident window.
        if (viewController != null)
        {
            viewController.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        }

        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(reward_struct, string.Empty, UIRewardShowViewComponent.TipType.GotReward);
    }
    // 创建RewardStruct 实体
    public static RewardStruct CreateRewardItem(int count, VirtualItemID item_id = VirtualItemID.GAME_ITEM_ID_MONEY, GameItemType item_type = GameItemType.GAME_ITEM_TYPE_ITEM)
    {
        RewardStruct reward = new RewardStruct();
        // Writes into slot 0, so a new RewardStruct must already hold a node list with at least
        // one element.
        reward.RewardNodeList[0].ItemType = new ViEnum32<GameItemType>((int)item_type);
        reward.RewardNodeList[0].ItemID = (int)item_id;
        reward.RewardNodeList[0].ItemCount = count;
        return reward;
    }
    //阿拉伯数转中文
    public static string ArabicNumToChn(int num)
    {
        // Text 478 is split on ':', and num indexes the parts. An index past the end returns an
        // empty string, while a negative num throws.
        string numerals = ActivityHelper.GetStrFromUITextStruct(478);
        string[] tempStr = numerals.Split(':');
        if (tempStr.Length <= num)
        { return string.Empty; }
        return tempStr[num];
    }
    public static string GetItemName(int item_id, GameItemType itemType = GameItemType.GAME_ITEM_TYPE_ITEM)
    {
        // Items, equipment and mental books are wrapped in the NGUI color tag of their rank's
        // color; any other type returns an empty string.
        if (itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
        {
            ItemStruct item = ViSealedDB<ItemStruct>.Data(item_id);
            return string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(item.m_ItemRank)).ColorFormatStr, item.Name);
        }
        else if (itemType == GameItemType.GAME_ITEM_TYPE_EQUIP)
        {
            EquipStruct item = ViSealedDB<EquipStruct>.Data(item_id);
            return string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(item.EquipRankValue)).ColorFormatStr, item.Name);
        }
        else if (itemType == GameItemType.GAME_ITEM_TYPE_MENTAL)
        {
            MentalBookStruct item = ViSealedDB<MentalBookStruct>.Data(item_id);
            return string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(item.MentalRankValue)).ColorFormatStr, item.Name);
        }
        return string.Empty;
    }

    public  static bool IsPublicAtlas(string lowerAtlasName )
    {
        // Strips the "(clone)" suffix that instantiated copies carry, so a copy matches its source
        // atlas. The name must already be lowercase.
        lowerAtlasName = lowerAtlasName.Replace("(clone)", string.Empty);
        return ( lowerAtlasName == "uicommonbg_fd"||
                 lowerAtlasName == "uibutton_fd"||
                 lowerAtlasName == "uiitematlas"||
                 lowerAtlasName == "npcfangatlas"||
                 lowerAtlasName == "uinpcatlasyuan"||
                 lowerAtlasName == "uiskillatlas"||
                 lowerAtlasName == "uiitem50iconatlas"||
                 lowerAtlasName == "uiservantnewwnd"||
                 lowerAtlasName == "uifuniconatlas"||
				 lowerAtlasName == "uiitemiconatlas");

    }

}
