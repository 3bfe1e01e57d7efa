/*
 * Binds one candidate mental in the switch list and sends the equip or exchange request when its
 * button is pressed. Init must run once before SetData, since it caches the child labels and hooks
 * the button. SetData stores the candidate, its template, the target mental, the mode and the
 * slot. initView then fills in the name, head icon, attribute text and wearer label. onEquip reads
 * the mode: a switch exchanges the target for this candidate, and a wear equips this candidate
 * into the slot.
 */
using UnityEngine;

public class UIMentalSwitchItem : MonoBehaviour
{
    private UILabel labelName;
    private UILabel labelAttributeName;
    private UILabel labelAttributeValue;
    private GameObject btnEquip;
    private UICommonItemHeadComponent headComponent;
    //Current
    private Transform widgetCurrentHero;
    private UILabel labelServant;
    //Equip
    private UISprite spriteUp;

    private MentalBookProperty mentalBookProperty;
    private MentalBookProperty _targetMbp;
    private MentalBookStruct mentalBookStruct;
    private int _slot = -1;
    private MentalSwitchType _type;
    public void Init()
    {
        addReference();
        addEventLisntener();
    }
    protected void addReference()
    {
        labelName = transform.Find("NameLabel").GetComponent<UILabel>();
        labelAttributeName = transform.Find("AttributeNameLabel").GetComponent<UILabel>();
        labelAttributeValue = transform.Find("AttributeValueLabel").GetComponent<UILabel>();
        btnEquip = transform.Find("BtnZhuangbei").gameObject;
        widgetCurrentHero = transform.Find("CurrentHeroWidget");
        spriteUp = transform.Find("Up").GetComponent<UISprite>();
        
        //Current 
        if (widgetCurrentHero != null)
        {
            // CurrentHeroWidget is optional; when it is missing, labelServant stays null and
            // initView skips the wearer display.
            labelServant = widgetCurrentHero.Find("LabelCurrentHero").GetComponent<UILabel>();
        }
    }
    protected void addEventLisntener()
    {
        UIEventListener.Get(btnEquip).onClick = onEquip;
    }
    public void SetData(MentalBookProperty ms, MentalBookProperty mbp, MentalSwitchType type, int slotIdx)
    {
        mentalBookProperty = ms;
        mentalBookStruct = ViSealedDB<MentalBookStruct>.Data(mentalBookProperty.TemplateID);
        _targetMbp = mbp;
        _type = type;
        _slot = slotIdx;

        
        initView();
        
    }
    protected void initView()
    {
        //获取装备信息
        labelName.text = mentalBookStruct.Name;
        // The head icon is cloned once under this row and reused on later rebinds, so recycled
        // rows do not pile up icons.
        if (headComponent == null)
        {
            GameObject clone = UICommonItemHeadComponent.CreateItemGameObject(transform);
            clone.SetActive(true);
            clone.transform.localScale = Vector3.one;
            clone.transform.localPosition = Vector3.zero;
            headComponent = clone.transform.GetComponent<UICommonItemHeadComponent>();
        }
        headComponent.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL,(int)mentalBookProperty.TemplateID,true,-1,0,0, mentalBookProperty.StrengthLevel);
        
        labelAttributeName.text = string.Format("{0}:",AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)mentalBookStruct.PropertyID));
        labelAttributeValue.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString((int)mentalBookStruct.PropertyID, (int)AllWndInstance.Instance.UIServantWndInstance.GetMentalAttrValue(mentalBookStruct, mentalBookProperty.StrengthLevel));
        // The wearer widget is shown only when both it and its label exist. If the mental is worn
        // but the label is missing, the widget keeps its earlier state.
        if (mentalBookProperty.EquipHero > 0)
        {
            HeroStruct hero = ViSealedDB<HeroStruct>.Data(mentalBookProperty.EquipHero);
            if (widgetCurrentHero != null && labelServant != null)
            {
                widgetCurrentHero.gameObject.SetActive(true);
                labelServant.text = hero.Name;
            }
        }
        else if (widgetCurrentHero != null)
        {
            widgetCurrentHero.gameObject.SetActive(false);
        }
    }
    private void onEquip(GameObject go)
    {
        // The waiting window opens before any check, so it also opens in switch mode when the
        // target MentalID is 0 and no request is sent.
        UIWaitingResponseWnd.OpenResponseWnd(1.0f, false, string.Empty);
        // The current hero's servant property is stored on the servant window before the request
        // goes out, so it holds the state from before the change.
        AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty = (ServantInPlayerProperty)LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(AllWndInstance.Instance.MentalWndInstance.currentRoleID);
        if(_type == MentalSwitchType.TYPE_SWITCH)
        {
            // A target with MentalID 0, such as the blank property passed for a wear, sends no
            // exchange request.
            if (_targetMbp.MentalID != 0)
            {
                // _slot is narrowed to a byte for the request.
                PlayerCellInvoker.PlayerRequestExchangeMental(Player.LocalPlayer, (byte)_slot, (uint)AllWndInstance.Instance.MentalWndInstance.GetCurrentHero().ID,
                    _targetMbp.MentalID,
                    mentalBookProperty.MentalID);
            }
        }
        else if (_type == MentalSwitchType.TYPE_WEAR)
        {
            // The slot is written to the strengthen window's component, when that component
            // exists, before the equip request is sent.
            if(AllWndInstance.Instance.MentalStrongWndInstance.Comp != null)
            {
                AllWndInstance.Instance.MentalStrongWndInstance.Comp.clickMentalSlot = _slot;
            }
            PlayerCellInvoker.PlayerRequestEquipMental
            (Player.LocalPlayer, (byte)_slot, (uint)AllWndInstance.Instance.MentalWndInstance.GetCurrentHero().ID,
                mentalBookProperty.MentalID);
        }
    }
}
