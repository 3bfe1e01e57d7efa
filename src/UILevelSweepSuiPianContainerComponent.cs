/*
 * Shows progress toward one item for a level as "name:got/need". SetData uses the level-info
 * window's tracked item when its id is positive. Otherwise it takes the first level drop whose
 * item kind is 6 or 3, searching fixed drops before probability drops. It then reads how many the
 * player owns and how many are needed, and hides the object if no item was found.
 * UpdateRewardCount adds gained items and redraws the label; init must run first.
 */
using UnityEngine;

public class UILevelSweepSuiPianContainerComponent : MonoBehaviour
{
    private int levelId;

    private UILabel CountLabel;

    public ItemStruct itemStruct;

    private int gotCount;

    private int needCount;

    public void init()
    {
        CountLabel = base.transform.Find("Label").GetComponent<UILabel>();
    }

    public void SetData(int levelId)
    {
        this.levelId = levelId;
        // Resetting here keeps a previous level's item from surviving a call that finds none.
        itemStruct = null;
        if (AllWndInstance.Instance.LevelInfoWndInstance.trackItem.ItemID > 0)
        {
            itemStruct = ViSealedDB<ItemStruct>.Data(AllWndInstance.Instance.LevelInfoWndInstance.trackItem.ItemID);
            gotCount = LocalPlayerControler.Instance.GetItemCount((uint)itemStruct.ID, GameItemType.GAME_ITEM_TYPE_ITEM);
            needCount = (int)AllWndInstance.Instance.LevelInfoWndInstance.trackItem.ItemCount;
        }
        else
        {
            SpaceStruct spaceStruct = ViSealedDB<SpaceStruct>.Data(levelId);
            for (int i = 0; i < spaceStruct.SpaceDropNodeList.Length; i++)
            {
                SpaceStruct.SpaceDropNode spaceDropNode = spaceStruct.SpaceDropNodeList[i];
                // Only drops with a positive id and drop type 1 are considered.
                if (spaceDropNode.ItemID <= 0 || spaceDropNode.ItemType.Value != 1)
                {
                    continue;
                }
                ItemStruct dropItemStruct = ViSealedDB<ItemStruct>.Data(spaceDropNode.ItemID);
                if (dropItemStruct.m_ItemType.Value == 6 || dropItemStruct.m_ItemType.Value == 3)
                {
                    this.itemStruct = dropItemStruct;
                    break;
                }
            }
            // Probability drops are searched only when no fixed drop matched.
            if (itemStruct == null)
            {
                for (int j = 0; j < spaceStruct.ProbilityDropNodeList.Length; j++)
                {
                    SpaceStruct.ProbilityDropNode probilityDropNode = spaceStruct.ProbilityDropNodeList[j];
                    if (probilityDropNode.ItemID <= 0 || probilityDropNode.ItemType.Value != 1)
                    {
                        continue;
                    }
                    ItemStruct itemStruct2 = ViSealedDB<ItemStruct>.Data(probilityDropNode.ItemID);
                    if (itemStruct2.m_ItemType.Value == 6 || itemStruct2.m_ItemType.Value == 3)
                    {
                        this.itemStruct = itemStruct2;
                        break;
                    }
                }
            }
            if (this.itemStruct != null)
            {
                gotCount = LocalPlayerControler.Instance.GetItemCount((uint)itemStruct.ID, GameItemType.GAME_ITEM_TYPE_ITEM);
                // For kind 6, the need is the first compose entry of the equip that m_ComposeID
                // names.
                if (itemStruct.m_ItemType.Value == 6)
                {
                    EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
                    needCount = equipStruct.ComposeNeedList[0].NeedCount;
                }
                else if (itemStruct.m_ItemType.Value == 3)
                {
                    HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(itemStruct.m_ComposeID);
                    ReceiveDataServantInPlayerProperty servantInPlayerPropertyByTemplateId = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
                    // For kind 3, the servant window supplies the need, with star 0 when the
                    // player lacks the hero and its HeroStar otherwise.
                    if (servantInPlayerPropertyByTemplateId == null)
                    {
                        needCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, 0);
                    }
                    else
                    {
                        needCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, servantInPlayerPropertyByTemplateId.HeroStar.Value);
                    }
                }
            }
        }
        base.gameObject.SetActive(itemStruct != null);
    }

    /// <summary>
    /// This does nothing when no item was chosen; with got 12, need 30 and count 3 the label shows
    /// name:15/30.
    /// </summary>
    public void UpdateRewardCount(int count = 0)
    {
        if (itemStruct != null)
        {
            gotCount += count;
            CountLabel.text = string.Format("{0}:{1}/{2}", itemStruct.Name, gotCount, needCount);
        }
    }
}
