/*
 * Drives a window where the player picks one reward from a gift item's random reward list and
 * chooses how many of the gift to open. SetData looks up the item by ID and, when it is found,
 * initView adds one grid child for each reward node that has a positive item ID and count.
 * initView then lays the children out with UpdateItemPosition and resets the count to 1. The
 * minus, plus and max buttons move _buyNum within 1 and the smaller of GiftCount and MaxNum, and
 * SelectBtnOnClick records the chosen index. Confirm closes the window and passes the item ID,
 * count and index to PlayerCellInvoker.PlayerRequestOpenGiftItems.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGiftSelectWndComponent : BaseWinPanel
{
    /// <summary>
    /// 选择的礼包ItemID
    /// </summary>
    public int selectedIndex = 0;

    /// <summary>
    /// Set by SetData; it stays null when the ID is not found, and initView is then skipped.
    /// </summary>
    private ReceiveDataItemProperty receiveDataItemProperty = null;
    private GameObject CloseBtn;
    private GameObject ConfirmBtn;
    private GameObject ItemPrefab;
    private GameObject UIGridReward;

    private GameObject _plusBtn;
    private GameObject _cutBtn;
    private GameObject _maxBtn;
    private UILabel _numLabel;
    /// <summary>
    /// Number of gifts to open; initView sets it to 1, minus stops at 1 and plus stops at
    /// _GetButMaxNum().
    /// </summary>
    private int _buyNum;

    /// <summary>
    /// Reward item components in the order they were added to the grid.
    /// </summary>
    private List<UIGiftSelectItemComponent> itemList = new List<UIGiftSelectItemComponent>();

    /// <summary>
    /// 当前拥有礼包数量
    /// </summary>
    private int GiftCount = 1;

    /// <summary>
    /// 同时可打开的礼包的最大数量
    /// </summary>
    private int MaxNum = 12;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // These paths are fixed relative to this transform; Transform.Find returns null for a
        // missing child, and the .gameObject access then throws.
        this.CloseBtn = this.transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
        this.ConfirmBtn = this.transform.Find("AnchorCenter/ConfirmBtn").gameObject; 
        this.ItemPrefab = this.transform.Find("AnchorCenter/ItemPrefab").gameObject;
        this.transform.localPosition = new Vector3(0f, 0f, -1000f);
        this.UIGridReward = this.transform.Find("AnchorCenter/UIGridReward").gameObject;
        this._cutBtn = this.transform.Find("AnchorCenter/NumHandle/SubButton").gameObject;
        this._plusBtn = this.transform.Find("AnchorCenter/NumHandle/AddButton").gameObject;
        this._maxBtn = this.transform.Find("AnchorCenter/NumHandle/MaxButton").gameObject;
        this._numLabel = this.transform.Find("AnchorCenter/NumHandle/InputNum/Label").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Only the five button clicks are bound here; the public SelectBtnOnClick is not bound in
        // this method.
        UIEventListener.Get(this.CloseBtn).onClick = this._CloseBtnOnClick;
        UIEventListener.Get(this.ConfirmBtn).onClick = this._ConfirmBtnOnClick;
        UIEventListener.Get(this._cutBtn).onClick = this._CutBtnOnClick;
        UIEventListener.Get(this._plusBtn).onClick = this._PlusBtnOnClick;
        UIEventListener.Get(this._maxBtn).onClick = this._MaxBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    private void initView()
    {    
        // The item's TemplateID selects its ItemStruct, whose RandomRewardID selects the
        // RewardStruct listing the choices.
        ItemStruct givenItemStruct = ViSealedDB<ItemStruct>.Data(receiveDataItemProperty.TemplateID.Value);
        RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(givenItemStruct.RandomRewardID);
        itemList.Clear();
        int count = 0;
        for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
        {
            RewardStruct.RewardNode node = rewardStruct.RewardNodeList[i];
            if (node.ItemID > 0 && node.ItemCount > 0)
            {
                ++count;
            }
        }

        // Children are named ItemPrefab.name plus their position in itemList. UpdateItemPosition
        // finds them by that same name, so both places must use the same naming.
        for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
        {
            RewardStruct.RewardNode node = rewardStruct.RewardNodeList[i];
            if (node.ItemID > 0 && node.ItemCount > 0)
            {
                // NGUITools.AddChild instantiates ItemPrefab under the grid, and ItemPrefab itself
                // remains as the template.
                GameObject go = NGUITools.AddChild(UIGridReward.gameObject, ItemPrefab);
                go.name = ItemPrefab.name + itemList.Count;
                go.SetActive(true);
                UIGiftSelectItemComponent comp = go.GetComponent<UIGiftSelectItemComponent>();
                // init() runs only when the component is added here, not when the prefab already
                // carries one.
                if (comp == null)
                {
                    comp = go.AddComponent<UIGiftSelectItemComponent>();
                    comp.init();
                }
                // Passes i, the node's index in RewardNodeList, which differs from the item's
                // position in itemList whenever an earlier node was skipped.
                comp.SetData(node, i);
                itemList.Add(comp);
            }
        }

        UpdateItemPosition();

        // A freshly built view starts at one gift.
        _buyNum = 1;
        _SetNumLabel();
    }

    /// <summary>
    /// Places the grid children in rows of up to four, 140 units apart (W_GAP_1 + W_GAP_2), with
    /// each row centred on x = 0. A single row sits at y 40; with more than four children the first
    /// four go to y 110 and the rest to y -30. Example with 6 children: items 0 to 3 get x -210,
    /// -70, 70 and 210 at y 110, and items 4 and 5 get x -70 and 70 at y -30.
    /// </summary>
    public void UpdateItemPosition()
    {
        // Counts every child of the grid, so a child named for each index below this count must
        // exist for FindChild to succeed.
        int count = UIGridReward.transform.childCount;

        float offsetX = 0f;
        float posY = 0f;
        const int W_GAP_1 = 80;
        const int H_GAP_1 = 80;
        const int W_GAP_2 = 60;
        const int H_GAP_2 = 60;
        const int MAX_SINGLE_COUNT = 4;
        int W_CENTER = 1;
        if (count > MAX_SINGLE_COUNT)
        {
            W_CENTER = 2;
        }
        int single = count % MAX_SINGLE_COUNT;
        for (int i = 0; i < count; i++)
        {
            // In a two-row layout the first four items use the four-item offset; the rest use
            // count % 4, where 0 means a full row of four.
            if (count > MAX_SINGLE_COUNT && (i + 1) <= MAX_SINGLE_COUNT)
            {
                single = MAX_SINGLE_COUNT;
            }
            else
            {
                single = count % 4;
                if (count % 4 == 0)
                {
                    single = MAX_SINGLE_COUNT;
                }
            }
            Transform t = UIGridReward.gameObject.transform.FindChild(ItemPrefab.name + i);
            // The offset places the row's first item so that the row is centred: 0 for 1 item, -70
            // for 2, -140 for 3 and -210 for 4, all computed with integer division.
            switch (single)
            {

                case 1:
                    {
                        offsetX = 0;
                        break;
                    }
                case 2:
                    {
                        offsetX = -(W_GAP_2 / 2 + W_GAP_1 / 2);
                        break;
                    }
                case 3:
                    {
                        offsetX = -(W_GAP_2 + W_GAP_1);
                        break;
                    }
                case 4:
                    {
                        offsetX = -(W_GAP_2 / 2 + W_GAP_1 * 2 + W_GAP_2 - W_GAP_1 / 2);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            if (W_CENTER == 1)
            {
                 posY =  H_GAP_1 / 2;
            }
            else if((i +1) > MAX_SINGLE_COUNT)
            {
                posY = -H_GAP_2 / 2;
            }
            else
            {
                posY = H_GAP_2 / 2 + H_GAP_1;
            }
            // x is the row offset plus 140 times the column, where the column is i % 4.
            t.localPosition = new Vector3(offsetX + (W_GAP_2 + W_GAP_1) * (i % MAX_SINGLE_COUNT), posY, 0);
        }
    }

    /// <summary>
    /// 暂时强制相关物品笔ID 当为itemid传递进来
    /// </summary>
    public void SetData(ulong itemId, int itemCount)
    {
        // GiftCount caps the count buttons through _GetButMaxNum().
        this.GiftCount = itemCount;
        receiveDataItemProperty = LocalPlayerControler.Instance.GetItemPropertyByID(itemId);
        if (this.receiveDataItemProperty != null)
        {
            this.initView();
        }
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        this._GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }      

    private void _ConfirmBtnOnClick(GameObject go)
    {
        // The window is closed before the request is sent, and the chosen reward index is passed
        // as an unsigned value.
        _GetController().GetParent().Back();             
        PlayerCellInvoker.PlayerRequestOpenGiftItems(Player.LocalPlayer, receiveDataItemProperty.ID.Value, this._buyNum, (uint)selectedIndex);
    }

    public void SelectBtnOnClick(int index)
    {
        // Clicking the reward that is already selected does nothing; otherwise UpdateSelectView is
        // called on every item in itemList.
        if (selectedIndex == index)
        {
            return;
        }
        selectedIndex = index;
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateSelectView();
        }
    }

    private void _CutBtnOnClick(GameObject go)
    {
        if (this._buyNum > 1)
        {
            this._buyNum--;
            this._SetNumLabel();
        }
    }

    private void _PlusBtnOnClick(GameObject go)
    {
        if (this._buyNum < this._GetButMaxNum())
        {
            this._buyNum++;
            this._SetNumLabel();
        }
    }

    private void _MaxBtnOnClick(GameObject go)
    {
		// Jumps straight to _GetButMaxNum().
		this._buyNum = _GetButMaxNum();
		this._SetNumLabel();
    }

	private void _SetNumLabel()
	{
		this._numLabel.text = _buyNum.ToString();
	}

    /// <summary>
    /// 按钮依据当前数量是否达到可使用上限
    /// </summary>
    /// <returns></returns>
	private int _GetButMaxNum()
	{
        // Returns the smaller of GiftCount and MaxNum, so 20 gifts give 12 and 5 gifts give 5.
        return (GiftCount > MaxNum) ? MaxNum : GiftCount;
	}
}
