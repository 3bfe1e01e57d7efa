/*
 * Shows the local player's stack count of item template 104 in a label and keeps it current while
 * the object is enabled. OnEnable attaches a handler to the player's item property list updates
 * and makes sure a tip component exists. It then calls the handler once, so the label is filled
 * before any update arrives. OnDisable ends the handler.
 */
using UnityEngine;

public class CommonAssetComponent : BaseWinCompBehavior
{
    public int assetValue;
    public UILabel Label;
    UIItemTipPanelComponent tipComponent;
    void Awake()
    {

    }
    void OnEnable()
    {
        BindCallBack();
        tipComponent = MyGameObj.GetComponent<UIItemTipPanelComponent>();
        if (tipComponent == null)
        {
            tipComponent = MyGameObj.AddComponent<UIItemTipPanelComponent>();
            // init runs only on a component that was just added, not on one already on the object.
            tipComponent.init();
        }
        _OnCornucopiaCoinUpdateCallBack(0, null);
    }
    void OnDisable()
    {
        // Ending the callback on disable stops label updates until OnEnable binds it again.
        this._CornucopiaCoinUpdateCallBack.End();
    }
  
    private void BindCallBack()
    {
        // Ending first means a repeated OnEnable never leaves an earlier attachment in place.
        this._CornucopiaCoinUpdateCallBack.End();
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(this._CornucopiaCoinUpdateCallBack, this._OnCornucopiaCoinUpdateCallBack);
    }
    ViAsynCallback<ReceiveDataItemProperty> _CornucopiaCoinUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();

    //当前聚宝币的资产数量
    private void _OnCornucopiaCoinUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        // The object's name must parse as an integer or Convert.ToInt32 throws. For any name other
        // than 104 the handler only writes the current assetValue to the label.
        if (System.Convert.ToInt32(this.gameObject.name) == 104)
        {
            ViReceiveDataArrayNode<ReceiveDataItemProperty> dataItemProperty = Player.LocalPlayer.Property.ItemPropertyList.Array.Find((ViReceiveDataArrayNode<ReceiveDataItemProperty> item) => {
                return item.Property.TemplateID.Value == 104u;
            });

            if (dataItemProperty != null)
            {
                this.assetValue = dataItemProperty.Property.StackCount.Value;
            }
            else
            {
                // With no matching entry in the item list the count shown is 0.
                this.assetValue = 0;
            }
            //聚宝币的item tip
            tipComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, 104, 1);

        }
        this.Label.text = this.assetValue.ToString();

    }
}
