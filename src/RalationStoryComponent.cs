/*
 * Shows three story challenge slots for one friendship. Each slot lists up to three rewards,
 * unlocks once the intimacy level reaches its NeedLevel, and opens the level info window for its
 * dungeon. Init caches the runtime property and the friendship table row, and initView fills the
 * slots and the remaining-challenges counter when the object is shown or updated. Clicks go
 * through HandwidgetClick, which checks input blocking, lock state and today's challenge count
 * before handing the slot to UIRalationComponent. CheckCanChanlenge repeats the count and
 * first-slot level checks without touching any view.
 */
using UnityEngine;

class RalationStoryComponent : MonoBehaviour
{
    FriendshipProperty mProperty = new FriendshipProperty();
    FriendshipStruct mstruct;
    ViewController ParentCmp;
    /// <summary>
    /// Slot roots found by the names temPlate0 to temPlate2. The digit in each name is later parsed
    /// as the slot index.
    /// </summary>
    GameObject[] StoryRoot = new GameObject[3];

    ViAsynCallback<ViReceiveDataNode, object> _ChallengeListUpdate = new ViAsynCallback<ViReceiveDataNode, object>();


    int friendshipId;

    /// <summary>
    /// A repeat call with the stored id does nothing. The view is built only when IntimateID is
    /// non-zero and the object is active.
    /// </summary>
    public void Init(int id,ViewController baseSub)
    {
        if(friendshipId == id)
        {
            return;
        }

        friendshipId = id;
        ParentCmp = baseSub;
        mProperty = LocalPlayerControler.Instance.GetFriendByid(id);
        // Keyed by the friendship id itself, not by IntimateID.
        mstruct = ViSealedDB<FriendshipStruct>.Data(id);

        if (mProperty.IntimateID == 0)
        {
            return;
        }

        if(this.gameObject.activeInHierarchy)
        {
            initView();
        }
    }

    void Addreferance()
    {

        for(int i = 0; i < 3; ++i)
        {
            // Each root must exist, because .gameObject is read straight from the Find result.
            StoryRoot[i] = transform.Find("temPlate" + i).gameObject;
        }
    }

    /// <summary>
    /// Unlike UpdateView, this rebuilds right after activation without checking activeInHierarchy.
    /// </summary>
    public void SetShow(bool bShow)
    {
        this.gameObject.SetActive(bShow);

        if (bShow)
        {
            mProperty = LocalPlayerControler.Instance.GetFriendByid(friendshipId);
            initView();
        }
    }

    public void UpdateView()
    {
        if (this.gameObject.activeInHierarchy)
        {
            int preTalentLevel = mProperty.TalentLevel;
            uint preIntimateLevel = mProperty.IntimateLevel;

            mProperty = LocalPlayerControler.Instance.GetFriendByid(friendshipId);
            initView();

        }
    }

    /// <summary>
    /// A null StoryRoot[0] means the roots are not resolved yet. mstruct.StoreSpaceNodeList needs
    /// at least three entries, one per root.
    /// </summary>
    public void initView()
    {
        if(StoryRoot[0] == null)
        {
            Addreferance();
        }

        for (int i = 0; i < StoryRoot.Length; ++i)
        {
            var space = mstruct.StoreSpaceNodeList[i];
            StoryRoot[i].SetActive(true);
            Transform itemRootTrans = StoryRoot[i].transform.Find("itemRoot");
            for (int j = 0; j < 3; ++j)
            {
                Transform itemTrans = itemRootTrans.Find("item" + j);           
                UICommonItemHeadComponent item = itemTrans.GetComponentInChildren<UICommonItemHeadComponent>();
                // Each reward cell gets its item head once, at half scale and under the cell's
                // name; later builds reuse it.
                if (item == null)
                {
                    GameObject itemGo = UICommonItemHeadComponent.CreateItemGameObject(itemTrans);
                    itemGo.SetActive(true);
                    itemGo.transform.localPosition = Vector3.zero;
                    itemGo.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                    itemGo.transform.name = itemTrans.name;
                    item = itemGo.GetComponent<UICommonItemHeadComponent>();
                }
                int itemId = 0;
                int itemCount = 0;

                // Cell 0 always uses item id 3 with the slot's RewardGouYu as its count. Cells 1
                // and 2 show the first entry of the two chip lists.
                if (j == 0)
                {
                    itemId = 3;
                    itemCount = space.RewardGouYu;
                }
                else if(j == 1)
                {
                    itemId = space.HeoChipNodeList1[0].ChipID.Value;
                    itemCount = space.HeoChipNodeList1[0].ItemCount;
                }
                else if(j == 2)
                {
                    itemId = space.HeoChipNodeList2[0].ChipID.Value;
                    itemCount = space.HeoChipNodeList2[0].ItemCount;
                }

                // A reward with a non-positive id or count hides its cell.
                if (itemId > 0 && itemCount > 0)
                {
                    item.gameObject.SetActive(true);
                    item.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemId, true, -1, itemCount, 0, 0, false, false);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
            
            // Unlocked slots show GetBtn. Locked slots show Tips with the needed level between two
            // UI strings, and Tips is made clickable too so HandwidgetClick can answer it.
            if (mstruct.StoreSpaceNodeList[i].NeedLevel <= mProperty.IntimateLevel)
            {
                StoryRoot[i].transform.Find("Tips").gameObject.SetActive(false);
                StoryRoot[i].transform.Find("GetBtn").gameObject.SetActive(true);
                UIEventListener.Get(StoryRoot[i].transform.Find("GetBtn").gameObject).onClick = HandwidgetClick;
            }
            else
            {
                StoryRoot[i].transform.Find("Tips").gameObject.SetActive(true);
                UIEventListener.Get(StoryRoot[i].transform.Find("Tips").gameObject).onClick = HandwidgetClick;
                UILabel label = StoryRoot[i].transform.Find("Tips").GetComponent<UILabel>();

                label.text = ViSealedDB<UITextStruct>.GetData(104270).Name + mstruct.StoreSpaceNodeList[i].NeedLevel + ViSealedDB<UITextStruct>.GetData(104271).Name;

                StoryRoot[i].transform.Find("GetBtn").gameObject.SetActive(false);
            }
        }

        int timesOuted = 0;
       
        ReceiveDataFriendshipProperty dataNode = null;
        // With no received data for this IntimateID the count stays 0, so the full maximum is
        // shown.
        if (Player.LocalPlayer.Property.FriendshipPropertyList.TryGetValue(new ViStreamUInt32(mProperty.IntimateID),out dataNode))
        {
            timesOuted = (int)dataNode.TodayFightStoreCount;
        }

        // Shows remaining over maximum: with a maximum of 3 and 1 used, this shows 2/3.
        transform.Find("TextWidget/Times").GetComponent<UILabel>().text = (ConstValue.StoreChallengeMax.Value - timesOuted).ToString() + "/" + ConstValue.StoreChallengeMax.Value.ToString();
    }

    /// <summary>
    /// Ignored while the relationship window blocks input. A Tips click only shows a notice. A
    /// GetBtn click is refused when no challenges remain today; otherwise it opens the slot's
    /// dungeon.
    /// </summary>
    void HandwidgetClick(GameObject go)
    {
		if (AllWndInstance.Instance.RalationShipInstance.DisableInput)
		{
			return ;
		}

        string TempName1 = go.transform.parent.name;

        if (go.name == "Tips")
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(1117).Name);
            return;
        }

        int timesOuted = 0;

        ReceiveDataFriendshipProperty dataNode = null;
        if (Player.LocalPlayer.Property.FriendshipPropertyList.TryGetValue(new ViStreamUInt32(mProperty.IntimateID), out dataNode))
        {
            timesOuted = (int)dataNode.TodayFightStoreCount;
        }

        //things to check the max times of outing
        if (ConstValue.StoreChallengeMax.Value - timesOuted == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(91).Name);
            return;
        }

        // The slot index is the last character of the parent's name, so temPlate1 gives 1.
        int spaceId = int.Parse(go.transform.parent.name.Substring(go.transform.parent.name.Length-1));

        SpaceStruct dungenStruct = mstruct.StoreSpaceNodeList[spaceId].StoreSpace.Data;

        // The static fields on UIRalationComponent are set before the switch to the level info
        // child window, which then receives the dungeon ID.
        UIRalationComponent.RalationTypeEnter = true;
        UIRalationComponent.id = mstruct.ID;
        UIRalationComponent.SpaceId = spaceId;
        AllWndInstance.Instance.RalationShipInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_LevelInfo);
        AllWndInstance.Instance.LevelInfoWndInstance.SetData((uint)dungenStruct.ID);

    }

    /// <summary>
    /// True only when challenges remain today and the first slot's NeedLevel has been reached. For
    /// example, NeedLevel 5 with IntimateLevel 4 gives false whatever the count.
    /// </summary>
    public static bool CheckCanChanlenge(int ralationID)
    {
        var ralationStruct = ViSealedDB<FriendshipStruct>.Data(ralationID);
        FriendshipProperty mstruct = LocalPlayerControler.Instance.GetFriendByid(ralationID);


        int timesOuted = 0;

        ReceiveDataFriendshipProperty dataNode = null;
        if (Player.LocalPlayer.Property.FriendshipPropertyList.TryGetValue(new ViStreamUInt32(mstruct.IntimateID), out dataNode))
        {
            timesOuted = (int)dataNode.TodayFightStoreCount;
        }

        return  ConstValue.StoreChallengeMax.Value - timesOuted > 0
            && !(ralationStruct.StoreSpaceNodeList[0].NeedLevel > mstruct.IntimateLevel);
    }
}
