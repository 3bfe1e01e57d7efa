/*
 * Shows a repeatable YuanBao gift whose next tier follows the local player's GodLargessGlodCount.
 * AddReference attaches a handler to that count and draws the state; each change closes the
 * waiting window and redraws. RefreshCountState picks the config row for the next claim, capped at
 * the maximum id, and either disables the button or binds that row to it. OnBtnBuyClick reads the
 * bound row back, checks VIP and YuanBao locally, then sends the request.
 */
using System;

using UnityEngine;


/// <summary>
/// 天降福利活动
/// </summary>
public class ActivityGiftComp : ActivityScriptManager
{
    public UIButton BtnBuy;

    public UILabel LblRemainNum;
    public UILabel LblDesc;
    public UILabel LblBtnBuy;


    private ViAsynCallback<ViReceiveDataNode, object> _countUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _countUpdateCallBack.End();
    }

    public override void AddReference()
    {
        base.AddReference();
        // The handle is ended before Attach here, and again in DeleteEventListener.
        _countUpdateCallBack.End();

        Player.LocalPlayer.Property.GodLargessGlodCount.CallbackList.Attach(_countUpdateCallBack, OnCountUpdateCallBack);

        RefreshCountState();
    }

    private void RefreshCountState()
    {
        int count = Player.LocalPlayer.Property.GodLargessGlodCount.Value;
        int applanetId = ActivityHelper.GetApplanetMaxID();
        // Example: count 2 and maximum 5 give configId 3; count 5 gives min(6, 5) = 5, so the last
        // row is still drawn.
        int configId = count + 1;
        configId = Math.Min(configId, applanetId);

        GodLargessGlod cfg = ViSealedDB<GodLargessGlod>.GetData(configId);

        if (cfg != null)
        {
            LblRemainNum.text = ActivityHelper.GetStrFromUITextStruct(440) + count.ToString() + "/" + applanetId.ToString();

            int minGoldId = 99999999;
            // The smallest GodLargessGlodMin among the row's sections is put into the description
            // next to the cost.
            foreach (GodLargessGlod.GodLargessGlodSection section in cfg.RewardGoldList.Array)
            {
                if (minGoldId > section.GodLargessGlodMin)
                {
                    minGoldId = section.GodLargessGlodMin;
                }
            }

            string desc = "";
            // At or past the maximum, the button is greyed, its click is removed and the bound row
            // is cleared, so OnBtnBuyClick finds nothing.
            if (count >= applanetId)
            {
                LblBtnBuy.text = ActivityHelper.GetStrFromUITextStruct(441);
                ActivityHelper.SetUIButtonStateFor146(BtnBuy, false);
                UIEventListener.Get(BtnBuy.gameObject).onClick = null;
                ActivityHelper.SetBindData(BtnBuy.gameObject, null);

                desc = ActivityHelper.GetStrFromUITextStruct(444);
            }
            else
            {
                desc = string.Format(ActivityHelper.GetStrFromUITextStruct(438), cfg.CostGold, minGoldId);

                LblBtnBuy.text = ActivityHelper.GetStrFromUITextStruct(439);
                ActivityHelper.SetUIButtonStateFor146(BtnBuy, true);
                UIEventListener.Get(BtnBuy.gameObject).onClick = OnBtnBuyClick;
                ActivityHelper.SetBindData(BtnBuy.gameObject, cfg);
            }

            LblDesc.text = desc;

        }
    }

    private void OnBtnBuyClick(GameObject go)
    {
        // A null binding, as set when every claim is used, makes the click do nothing.
        GodLargessGlod config = ActivityHelper.GetBindData(BtnBuy.gameObject) as GodLargessGlod;
        if (config != null)
        {
            // VIP is checked before cost, so a player short on both sees only the VIP notice.
            if (config.VipLimit > Player.LocalPlayer.Property.VIPLevel.Value)
            {
                XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(442), string.Empty);
                return;
            }
            else if (config.CostGold > (long)Player.LocalPlayer.Property.YuanBao)
            {
                XLUtils.ShowMessageNotice(ActivityHelper.GetStrFromUITextStruct(443), string.Empty);
                return;
            }
            else
            {
                XLUtils.ShowUIWaitingResponseWnd(5f);
                PlayerCellInvoker.PlayerRequestGodLargessGlod(Player.LocalPlayer);
            }
        }
    }

    private void OnCountUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Any change to the count closes the waiting window and redraws the state.
        UIWaitingResponseWnd.CloseResponseWnd();
        RefreshCountState();
    }
}
