/*
 * Panel for avoiding being grabbed in battle. It shows how many truce items the player owns and
 * reacts to clicks on the close button, the item entry and a second entry. The count is read from
 * FightForDAL when references are set up. Choosing the item either shows a notice, when none are
 * owned, or uses one. In both cases the close callback given through SetDelegate is then invoked
 * if set.
 */
using UnityEngine;

public class UIAvoidGrabBattleComponent : BaseSubPanelComp
{
    #region 成员变量

    private UIDelegate.Dele _closeDele;

    /// <summary>
    /// 玩具停战卷拥有的数量
    /// </summary>
    private UILabel _tabletOfTruceNumLabel;
    
    /// <summary>
    /// 关闭按钮
    /// </summary>
    private GameObject _CloseBtn;

    
    /// <summary>
    /// 免战牌道具按钮
    /// </summary>
    private GameObject _itemObj;

    /// <summary>
    /// 元宝免战牌
    /// </summary>
    private GameObject _yuanBaoObj;
    #endregion

    #region 其它函数

    public override void AddReference()
    {
        base.AddReference();
        
        this._CloseBtn = transform.Find("CloseBtn").gameObject;
        
        this._tabletOfTruceNumLabel = transform.Find("Content/Item/NumLabel").GetComponent<UILabel>();
        _itemObj = transform.Find("Content/Item").gameObject;
        _yuanBaoObj = transform.Find("Content/YuanBao").gameObject;
        // The label is filled during AddReference, so it shows the count at setup time; the click
        // handlers below do not refresh it.
        _SetNum();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_CloseBtn).onClick = this._CloseBtnOnClick;
        UIEventListener.Get(_itemObj).onClick = this._ItemBtnOnClick;
        UIEventListener.Get(_yuanBaoObj).onClick = this._YuanBaoBtnOnClick; 
    }

    private void _SetNum()
    {
        _tabletOfTruceNumLabel.text = FightForDAL.Instance.GetTabletOfTruceNum().ToString();
    }

    public virtual void SetDelegate(UIDelegate.Dele closeDele)
    {
        this._closeDele = closeDele;
    }

    #endregion

    #region 事件函数

    /// <summary>
    /// 事件处理
    /// </summary>
    /// <param name="go"></param>
    private void _CloseBtnOnClick(GameObject go)
    {
       
        if (this._closeDele != null)
        {
            this._closeDele();
        }
    }

    private void _ItemBtnOnClick(GameObject go)
    {
       
        // With zero owned, the notice window is activated before its message (text id 286) is set.
        if (FightForDAL.Instance.GetTabletOfTruceNum() == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(286));
        }
        else
        {
            // Otherwise the 64-bit id of an owned item is looked up from the configured template
            // id, and the local player uses it.
            ulong itemId = LocalPlayerControler.GetItemID((uint)ConstValue.TabletOfTruceID.Value);

            PlayerCellInvoker.UseItem64(Player.LocalPlayer, itemId);
        }
        // This runs after either branch, so the panel asks to close whether or not an item was
        // used.
        if (this._closeDele != null)
        {
            this._closeDele();
        }
    }

    private void _YuanBaoBtnOnClick(GameObject go)
    { 
    }

    #endregion
}
