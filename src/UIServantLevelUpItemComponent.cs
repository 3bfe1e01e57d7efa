/*
 * Drives one experience-card slot in the servant level-up window. It shows the card icon, the
 * player's card count and the experience each card grants, and spends cards on the bound servant.
 * A tap uses one card, and holding the slot keeps using one every 0.25 seconds until release. With
 * no cards in stock, using the slot opens the buy panel instead. The owning window calls SetData
 * once and calls initView again whenever the item list changes, which refreshes itemCount.
 */
using UnityEngine;
using System;

/// <summary>
/// 武将升级经验卡组件
/// </summary>
public class UIServantLevelUpItemComponent : MonoBehaviour
{

    private ServantInPlayerProperty servantInPlayerProperty;
    private int solt;
    private UInt32 itemTemplateId;
    /// <summary>
    /// Public because the window reads it to decide whether any card is usable. Only initView
    /// updates it.
    /// </summary>
    public int itemCount;
    private ItemStruct itemStruct;
    private UILabel addExpNum; //一张经验卡可以增加的经验
    private GameObject BuyContainer;

    private bool isPress = false;


    private GameObject HeadContainer;
    private GameObject itemObj = null;
    /// <summary>
    /// Timer node reused for each repeat tick while the slot is held.
    /// </summary>
    private ViTimeNode1 cdUsePropNode = new ViTimeNode1();

    public void init()
    {
        addExpNum = transform.Find("AddExpNum").GetComponent<UILabel>();
        BuyContainer = transform.Find("BuyContainer").gameObject;
        BuyContainer.SetActive(false);

        HeadContainer = transform.Find("HeadContainer").gameObject;
        UIEventListener.Get(gameObject).onClick = _IconOnClick;
        UIEventListener.Get(gameObject).onPress = _ItemOnPress;
    }

    /// <summary>
    /// 赋值
    /// </summary>
    /// <param name="itemTemplateId"></param>
    /// <param name="solt"></param>
    public void SetData(ServantInPlayerProperty servantInPlayerProperty, UInt32 itemTemplateId, int solt)
    {
        this.servantInPlayerProperty = servantInPlayerProperty;
        this.itemTemplateId = itemTemplateId;
        this.solt = solt;

        itemStruct = ViSealedDB<ItemStruct>.Data(itemTemplateId);

        addExpNum.text = string.Format(ViSealedDB<UITextStruct>.Data(105520).Name, itemStruct.m_EffectValue);

        initView();
    }

    public void UpdateData(ServantInPlayerProperty servantInPlayerProperty)
    {
        this.servantInPlayerProperty = servantInPlayerProperty;
    }

    public void initView()
    {
        itemCount = LocalPlayerControler.Instance.GetItemCount(itemTemplateId, GameItemType.GAME_ITEM_TYPE_ITEM);


        // The buy overlay shows when the player has no cards of this template.
        BuyContainer.SetActive(itemCount <= 0);
        if (itemObj == null)
        {
            // The icon is created once, with the last argument passing whether any card is held.
            // Later calls refresh the same icon through SetData.
            itemObj = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform, GameItemType.GAME_ITEM_TYPE_ITEM, (int)itemTemplateId, itemCount, false,itemCount > 0);
            itemObj.SetActive(true);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = new Vector3(0, 0, 0);


        }
        else
        {

            UICommonItemHeadComponent itemHeadCom = itemObj.GetComponent<UICommonItemHeadComponent>();
            if (itemHeadCom != null)
            {
                itemHeadCom.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, (int)itemTemplateId,itemCount > 0, -1, itemCount);
            }
        }
    }



    void _IconOnClick(GameObject go)
    {
        _UseItem();
    }

    void _ItemOnPress(GameObject go, bool isPress)
    {
        this.isPress = isPress;
        // Pressing starts the repeat timer. On release, the pending tick stops it.
        if (isPress)
        {
            _RefreshCloseCD();
        }
        if (isPress)
        {
            // The fight-power window starts watching on press and is checked 0.8 seconds after
            // release. Invoke finds the method by name, so renaming ShowFightPowerUp breaks this
            // call.
            AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();

        }
        else
        {
            Invoke("ShowFightPowerUp", 0.8f);

        }
    }
    void ShowFightPowerUp()
    {
        AllWndInstance.Instance.FightPowerUpWnd.CheckShowing();
    }
    void _RefreshCloseCD()
    {
        ViTimerInstance.SetTime(cdUsePropNode, 0.25f, OnCloseCD);
    }

    private void OnCloseCD(ViTimeNodeInterface node)
    {
        // While the slot is still pressed, each tick uses one card and schedules the next. Once it
        // is released, the node is detached so no further ticks run.
        if (isPress)
        {
            _UseItem();
            _RefreshCloseCD();
        }
        else
        {
            cdUsePropNode.Detach();
        }
    }

    private void _UseItem()
    {
        if (itemCount > 0)
        {
            // A servant may not reach past the player's level. At or above it, the message is
            // shown and no card is used. Example: with a player at level 40, a level 40 servant is
            // blocked and a level 39 servant sends the request.
            if (servantInPlayerProperty.HeroLevel >= Player.LocalPlayer.Property.Level.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(560).Name);
                return;
            }

            // The server receives the item ID resolved from the template, not the template ID.
            PlayerCellInvoker.UseExpCard(Player.LocalPlayer, LocalPlayerControler.GetItemID(itemTemplateId),
                servantInPlayerProperty.TemplateID);
        }
        else
        {
            // With no stock, the buy panel opens as a child of the level-up window, receiving the
            // template and this row's slot index.
            AllWndInstance.Instance.UIServantLevelUpWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_BUYEXPPANEL);

            AllWndInstance.Instance.BuyExpWndInstance.Comp.SetData(itemTemplateId, solt, ExpItemBase.UseType.XIAKE);
        }
    }
}
