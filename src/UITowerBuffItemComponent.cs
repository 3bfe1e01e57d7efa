/*
 * One entry in the tower buff shop. init caches children, and SetData binds a
 * ReceiveDataCraftBuyBuffer, looks up its CraftSpaceBuffer row, wires the buy button and
 * subscribes to state changes while the buffer is new. Buying shows a notice when the buffer is
 * already bought or stars are short, and otherwise sends the purchase request. When the state
 * changes, the item redraws, shows a notice and adds the buff to BattleFormationManager. Update
 * keeps the Effect child spinning.
 */
using UnityEngine;
using Assets.Script.Game;

public class UITowerBuffItemComponent : MonoBehaviour
{
    GameObject BuyBtn;

    // Label
    UILabel DescLabel;

    // Texture
    UITexture IconTexture;

    GameObject Effect;

    // Label
    UILabel NeedStarLabel;

    // Label
    UILabel NameLabel;

    // 提示
    GameObject TipIcon;
    GameObject MaskSprite;

    ReceiveDataCraftBuyBuffer data;
    CraftSpaceBuffer buffer;

    // 效果po用
    float RotationZ;

    #region 回调列表
    private ViAsynCallback<ViReceiveDataNode, object> _bufferStateUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    #endregion

    /// <summary>
    /// Spins 15 degrees per second about z; the angle keeps growing without wrapping.
    /// </summary>
    void Update()
    {
        if (Effect != null)
        {
            RotationZ += Time.deltaTime * 15;
            Effect.transform.localRotation = Quaternion.Euler(0, 0, RotationZ);
        }
    }

    public virtual void init()
    {
        this.BuyBtn = transform.Find("BuyBtn").gameObject;

        this.NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        this.DescLabel = transform.Find("DescLabel").GetComponent<UILabel>();
        this.IconTexture = transform.Find("IconTexture").GetComponent<UITexture>();
        this.NeedStarLabel = transform.Find("BuyBtn/Label").GetComponent<UILabel>();
        this.TipIcon = transform.Find("TipIcon").gameObject;
        this.MaskSprite = transform.Find("MaskSprite").gameObject;
        this.Effect = transform.Find("Effect").gameObject;
    }

    public virtual void SetData(ReceiveDataCraftBuyBuffer data)
    {
        this.data = data;
        // The table row is the id modulo 10000, e.g. BufferID 30012 reads row 12. The buy request
        // uses the same reduced id.
        this.buffer = ViSealedDB<CraftSpaceBuffer>.Data((this.data.BufferID.Value % 10000));

        this.AddEventListener();
        this.initView();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(this.BuyBtn).onClick = this._BuyBtnOnClick;
        // Only a buffer in NEW state subscribes, so a bought one never gets the update callback.
        if (this.data.BufferState == (byte)ReceiveDataCraftBufferState.CRAFT_BUFFER_STATE_NEW)
        {
            // RemoveEventListener ends this callback holder to stop updates.
            this.data.BufferState.CallbackList.Attach(this._bufferStateUpdateCallBack, this._OnBufferStateUpdateCallBack);
        }
    }

    public void RemoveEventListener()
    {
        this._bufferStateUpdateCallBack.End();
    }

    private void initView()
    {
        NameLabel.text = buffer.Name;

        DescLabel.text = string.Format(buffer.Note, buffer.BuffValue / 100);

        NeedStarLabel.text = buffer.NeedStarValue.ToString();
        // A bought buffer shows the tip icon and mask over the item.
        if (this.data.BufferState == (byte)ReceiveDataCraftBufferState.CRAFT_BUFFER_STATE_END)
        {
            this.TipIcon.SetActive(true);
            this.MaskSprite.SetActive(true);
        }
        else
        {
            this.TipIcon.SetActive(false);
            this.MaskSprite.SetActive(false);
        }


        // 图标
        string iconTex = SysInfosVars.GetPNGFileName(buffer.BufferIconName);
        IconTexture.textureName = iconTex;
    }

    private void _BuyBtnOnClick(GameObject go)
    {
        // 已经购买过了
        if (this.data.BufferState == (byte)ReceiveDataCraftBufferState.CRAFT_BUFFER_STATE_END)
        {
            // Already bought: opens the resident notice window with a message, and no request is
            // sent.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(0x19D7A).Name);
        }
        else if (AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty().LeftStarCount.Value < buffer.NeedStarValue)
        {
            // Too few stars: e.g. 3 left against NeedStarValue 5 shows a notice instead of buying.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(0x19D84).Name);
        }
        else
        {
            // The view changes only when the subscribed BufferState callback fires, not here.
            PlayerCellInvoker.PlayerRequestBuyFightBuff(Player.LocalPlayer, this.data.BufferID.Value % 10000);
        }
    }

    /// <summary>
    /// Runs on a BufferState change: redraws with the new state, then applies the buff locally.
    /// </summary>
    private void _OnBufferStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        this.initView();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(0x19D8E).Name);

        // 增加Buff
        BattleFormationManager.Instance.AddCraftBuff(buffer);
    }
}
