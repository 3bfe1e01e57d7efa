/*
 * One experience item slot, shared by the hero (XIAKE) and XIANZI panels. SetData loads the item
 * template and the owned count, then shows either a count view or a grayed buy view. A click uses
 * one item, and holding the press repeats the use every 0.25 seconds through a timer node that
 * reschedules itself while the press lasts. Each use either sends an experience-card request for
 * _targetId or, when none is owned, fills the buy window with this item and slot. SetType,
 * SetTargetId and SetSlot should be called before a click, since _UseItem reads them.
 */
using UnityEngine;
using System = global::System;

// 这里的ExpItem是武将和仙子经验丹公用的
public class ExpItemBase : MonoBehaviour
{
    public enum UseType
    {
        XIAKE,
        XIANZI,
    }
    private UseType mUseType;

    private int _num;
    private int _solt;
    private uint _targetId;
    // 拥有某个经验道具，显示数字标签，不拥有显示购买界面
    private bool _isHaveExpItem;
    private uint _itemTemplateId;

    private UILabel _numLabel;
    private UILabel _addExpNum;
    private UILabel _name;
    private UISprite _rank;
    private GameObject _addSprite;
    private UISprite _icon;
    private GameObject _buy;

    private ViTimeNode1 _cdUsePropNode = new ViTimeNode1();
    private bool _isPress;

    private Vector3 _lastPos;


    private void _InitView()
    {
        _numLabel = transform.Find("Num").GetComponent<UILabel>();
        _addExpNum = transform.Find("AddExpNum").GetComponent<UILabel>();
        _name = transform.Find("Name").GetComponent<UILabel>();
        _icon = transform.Find("Icon").GetComponent<UISprite>();
        _rank = transform.Find("Rank").GetComponent<UISprite>();
        _addSprite = transform.Find("AddSprite").gameObject;
        _buy = transform.Find("Buy").gameObject;
        UIEventListener.Get(gameObject).onClick = _IconOnClick;
        UIEventListener.Get(gameObject).onPress = _ItemOnPress;
    }

    public void SetType(UseType type)
    {
        mUseType = type;
    }

    public void SetData(uint itemTemplateId)
    {
        // View references are looked up on the first SetData, so SetNumLabel and SetIconAtlas rely
        // on SetData having run once.
        if (_numLabel == null)
        {
            _InitView();
        }
        _itemTemplateId = itemTemplateId;

        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(itemTemplateId);
        _name.text = itemStruct.Name;
        // SetNumLabel refreshes _num, and every visibility choice below depends on it.
        SetNumLabel();
        // The UI text entry is used as a format string, with the item's effect value as its
        // argument.
        _addExpNum.text = string.Format(ViSealedDB<UITextStruct>.GetData(104720).Name, itemStruct.m_EffectValue);

        _isHaveExpItem = _num > 0;
        _numLabel.gameObject.SetActive(_num != 0);
        _buy.SetActive(!_isHaveExpItem);
        _addSprite.SetActive(!_isHaveExpItem);
        SetIconAtlas(_num != 0 ? AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item) : AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.Item));
        _icon.spriteName = itemStruct.m_ItemIcon;
        // Without the item, the rank frame falls back to rank 1 instead of the item's own rank.
        _rank.spriteName = _num != 0 ? LocalPlayerControler.Instance.GetItemRankSpriteName(itemStruct.m_ItemRank) : LocalPlayerControler.Instance.GetItemRankSpriteName(1);
        _name.color = _num != 0 ? new Color(255, 255, 255) : new Color(156 / 255f, 156 / 255f, 156 / 255f);
    }

    private void _IconOnClick(GameObject go)
    {
        _UseItem();
    }

    private void _ItemOnPress(GameObject go, bool isPress)
    {
        _isPress = isPress;
        HayDebug.Log("isPress value" + isPress);
        if (_isPress)
        {
            // A press starts the 0.25 s timer. A release only clears _isPress, and the next tick
            // then detaches the node.
            _RefreshCloseCD();
        }
    }

    private void _RefreshCloseCD()
    {
        ViTimerInstance.SetTime(_cdUsePropNode, 0.25f, OnCloseCD);
    }

    private void OnCloseCD(ViTimeNodeInterface node)
    {
        if (_isPress)
        {
            // Each tick while the press is held uses one more item and schedules the next tick.
            // For example, holding about one second fires ticks at 0.25, 0.5, 0.75 and 1.0 s.
            _UseItem();
            _RefreshCloseCD();
        }
        else
        {
            _cdUsePropNode.Detach();
        }
    }

    private void _UseItem()
    {
        if (_isHaveExpItem)
        {
            // 经验丹
            if (mUseType == UseType.XIAKE)
            {
                // The request carries the owned item's id, resolved from the template id, together
                // with the target set by SetTargetId.
                PlayerCellInvoker.UseExpCard(Player.LocalPlayer, LocalPlayerControler.GetItemID(_itemTemplateId), _targetId);
            }
            else if (mUseType == UseType.XIANZI)
            {
                // 仙子经验丹
            }
        }
        else
        {
            if (mUseType == UseType.XIANZI)
            {
            }
            else
            {
                AllWndInstance.Instance.RoleBoardInstance.PopChild(WndModuleDefine.WNDMODULE.WND_BUYEXPPANEL);
            }

            // The buy window is filled in for both types, but only the non-XIANZI path opens it on
            // the role board first.
            AllWndInstance.Instance.BuyExpWndInstance.Comp.SetData(_itemTemplateId, _solt, mUseType);
        }
    }

    public void SetSlot(int solt)
    {
        _solt = solt;
    }

    public int GetSlot()
    {
        return _solt;
    }

    private void SetIconAtlas(UIAtlas atlas)
    {
        _icon.atlas = atlas;
    }

    public void SetTargetId(uint targetId)
    {
        _targetId = targetId;
    }

    public void SetNumLabel()
    {
        _num = LocalPlayerControler.Instance.GetItemCount(_itemTemplateId, GameItemType.GAME_ITEM_TYPE_ITEM);
        _isHaveExpItem = _num > 0;
        // Running out stops any repeat timer, so a held press does not keep trying to use an item
        // that is gone.
        if (!_isHaveExpItem)
        {
            _cdUsePropNode.Detach();
        }
        _numLabel.text = _num.ToString();
    }

    public int GetItemNum()
    {
        return _num;
    }
}
