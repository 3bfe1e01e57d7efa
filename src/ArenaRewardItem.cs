/*
 * Drives one row of the arena point-reward list. The row's index picks entries from two parallel
 * constant lists: the point threshold and the reward template. SetData reads the claimed flag from
 * bit index of the player's ArenaPointRewardMask, sets either the claim button or the finished
 * marker, and clones one icon per reward node into the grid. Update shows a highlight effect only
 * while the reward is claimable and the row's world y lies between two markers. A click checks
 * points, then the claimed flag, before it opens the reward display and sends the claim request.
 */
using UnityEngine;

public class ArenaRewardItem : MonoBehaviour
{
    private UILabel _pointLabel;

    private GameObject _getRewardBtn;
    private GameObject _rewardItem;
    private GameObject _finish;

    private UIGrid _root;
    private RewardStruct _rewardStruct;
    private float _pointY;
    private float _pointY1;
    private GameObject _effectObject;
   
    /// <summary>
    /// Holds the masked bit itself, not 0 or 1; any nonzero value means this index is already
    /// claimed.
    /// </summary>
    private int _state;
    private int _index;
    private int _pointNum;
    /// <summary>
    /// Read only by Update to decide the effect; true when the reward is unclaimed and ArenaPoint
    /// has reached the threshold.
    /// </summary>
    private bool _canGet;

    private void _InitView()
    {
        _pointLabel = transform.Find("PointValue").GetComponent<UILabel>();
        _getRewardBtn = transform.Find("GetBtn").gameObject;
        _rewardItem = transform.Find("RewardItem").gameObject;
        _finish = transform.Find("Finish").gameObject;
        _root = transform.Find("Grid").GetComponent<UIGrid>();
        _effectObject = transform.Find("JiFenJiangLi").gameObject;

        // World y of the Point and Point1 markers three parents up; Update treats the row as in
        // view when its y is below the first and above the second.
        _pointY = transform.parent.parent.parent.Find("Point").position.y;
        _pointY1 = transform.parent.parent.parent.Find("Point1").position.y;

        UIEventListener.Get(_getRewardBtn).onClick = _GetRewardBtnOnClick;
    }

    void Update()
    {
        if (_effectObject != null)
        {
            if (_canGet && transform.position.y < _pointY && transform.position.y > _pointY1)
            {
                _effectObject.SetActive(true);
            }
            else
            {
                _effectObject.SetActive(false);
            }
        }
    }

    public void SetData(int index)
    {
        if (_pointLabel == null)
            _InitView();

        _index = index;

        _pointLabel.text = ConstValue.ArenaPointRewardReqLiist.Value[index].ToString();

        RewardStruct rewardInfo = ViSealedDB<RewardStruct>.Data(
            ConstValue.ArenaPointRewardItemList.Value[index]);

        int mask = (int)Player.LocalPlayer.Property.ArenaPointRewardMask;
        // Example: index 3 gives bit 8, and a mask of 10 (binary 1010) yields 8 & 10 = 8, so
        // reward 3 counts as claimed, while index 2 gives 4 & 10 = 0.
        int bit = 1 << index;
        _state = bit & mask;

        // The effect is hidden on every refill; Update turns it on again next frame if the new
        // state allows it.
        _effectObject.SetActive(false);

        if (_state != 0)
        {
            _canGet = false;
            _getRewardBtn.SetActive(false);
            _finish.SetActive(true);
        }
        else
        {
            // Reaching the threshold exactly counts as claimable; e.g. 300 points against a
            // requirement of 300 sets _canGet.
            if (Player.LocalPlayer.Property.ArenaPoint < ConstValue.ArenaPointRewardReqLiist.Value[_index])
            {
                _canGet = false;
            }
            else
            {
                _canGet = true;
            }

            _getRewardBtn.SetActive(true);
            _finish.SetActive(false);
        }

        // With no reward template, the buttons are already set, but the grid gets no icons and
        // _rewardStruct keeps its earlier value.
        if (rewardInfo == null)
            return;

        _rewardStruct = rewardInfo;
        for (int i = 0; i < rewardInfo.RewardNodeList.Length; i++)
        {
            RewardStruct.RewardNode rewardNode = rewardInfo.RewardNodeList[i];
            // Nodes are read in order until the first null or zero-type node, and later nodes are
            // ignored. Node types other than the four handled add no icon.
            if (rewardNode == null || rewardNode.ItemType == 0)
                break;

            if (rewardNode.ItemType == (int)GameItemType.GAME_ITEM_TYPE_ITEM)
            {
                ItemStruct itemInfo = ViSealedDB<ItemStruct>.Data(rewardNode.ItemID);
                _AddItem(itemInfo.m_ItemIcon, rewardNode.ItemCount, 
                    itemInfo.m_ItemRank);
            }
            else if (rewardNode.ItemType == (int)GameItemType.GAME_ITEM_TYPE_HERO)
            {
                HeroStruct heroInfo = ViSealedDB<HeroStruct>.Data(rewardNode.ItemID);
                _AddItem(heroInfo.IconName, rewardNode.ItemCount, heroInfo.RankID);
            }
            else if (rewardNode.ItemType == (int)GameItemType.GAME_ITEM_TYPE_EQUIP)
            {
                EquipStruct equipInfo = ViSealedDB<EquipStruct>.Data(rewardNode.ItemID);
                _AddItem(equipInfo.Icon, rewardNode.ItemCount, equipInfo.EquipRankValue);
            }
            else if (rewardNode.ItemType == (int)GameItemType.GAME_ITEM_TYPE_MENTAL)
            {
                MentalBookStruct mentalInfo = ViSealedDB<MentalBookStruct>.Data(rewardNode.ItemID);
                _AddItem(mentalInfo.IconName, rewardNode.ItemCount, mentalInfo.MentalRankValue);
            }
        }

        _root.repositionNow = true;
        _root.Reposition();
    }

    /// <summary>
    /// Clones the template _rewardItem into the grid and activates the clone, then sets the count,
    /// an icon from the Item atlas, and a rank frame sprite from the rank value.
    /// </summary>
    private void _AddItem(string iconName, int count, int rank)
    {
        Transform item = NGUITools.AddChild(_root.gameObject, _rewardItem).transform;
        item.gameObject.SetActive(true);
        item.Find("Num").GetComponent<UILabel>().text = count.ToString();
        item.Find("Icon").GetComponent<UISprite>().atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item);
        item.Find("Icon").GetComponent<UISprite>().spriteName = iconName;
        item.Find("Rank").GetComponent<UISprite>().spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(rank);               
    }

    /// <summary>
    /// Checks run in this order: too few points shows text 103870, and an already claimed reward
    /// shows 103880. Only when both pass does it open the claim child window, show the reward
    /// contents as GotReward, and send the claim request with the row index. The row's own state is
    /// not changed here, so it shows as claimed only after SetData runs again with the updated
    /// mask.
    /// </summary>
    private void _GetRewardBtnOnClick(GameObject go)
    {
        if (Player.LocalPlayer.Property.ArenaPoint < ConstValue.ArenaPointRewardReqLiist.Value[_index])
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                ViSealedDB<UITextStruct>.GetData(103870).Name);
            return;
        }

        if (_state != 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                ViSealedDB<UITextStruct>.GetData(103880).Name);
            return;
        }

        AllWndInstance.Instance.ArenaRewardWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(_rewardStruct,
            string.Empty, UIRewardShowViewComponent.TipType.GotReward);
        PlayerCellInvoker.ReqArenaPointReward(Player.LocalPlayer,(uint)_index);
    }
}
