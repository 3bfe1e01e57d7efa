/*
 * Drives one progress row for a servant's develop attribute: a name, a slider showing the current
 * value against the node's maximum, and a "+n" pop-up with an effect when the value rises. The
 * panel calls init, then SetData with the servant, the attribute node and a slot index. The slot
 * selects both the entry in PlantPropertyList and the colour of the bar sprite. Later values
 * arrive through OnPlantPropertyListUpdateCallBack, which animates only increases, using a
 * coroutine and an iTween value tween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIServantDevelopItemComponent : MonoBehaviour
{
    private ServantInPlayerProperty servantInPlayerProperty;
    private HeroDevelopStruct.AttributeNode attributeNode;
    private PlantProperty plantProperty;
    private int slot;
    private UILabel NameLabel;
    private UISlider Slider;
    private UILabel SliderLabel;
    private UISprite foreground;
    private UILabel AddLabel;
    private GameObject Effect_shengjijiacheng;

    public void init()
    {
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        Slider = transform.Find("Slider").GetComponent<UISlider>();
        SliderLabel = Slider.transform.Find("SliderLabel").GetComponent<UILabel>();
        foreground = Slider.transform.Find("foreground").GetComponent<UISprite>();
        AddLabel = transform.Find("AddLabel").GetComponent<UILabel>();
        AddLabel.gameObject.SetActive(false);
        Effect_shengjijiacheng = transform.Find("Effect_shengjijiacheng").gameObject;
        Effect_shengjijiacheng.SetActive(false);
    }

    public void SetData(ServantInPlayerProperty property, HeroDevelopStruct.AttributeNode node, int slot)
    {
        servantInPlayerProperty = property;
        attributeNode = node;
        this.slot = slot;
        // slot indexes PlantPropertyList directly, so the caller must pass the node's position in
        // the develop list.
        plantProperty = servantInPlayerProperty.PlantPropertyList[this.slot];
        initView();
    }

    public void initView()
    {
        foreground.spriteName = foregroundName();
        NameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)(attributeNode.PropertyID));
        UpDateView(plantProperty);
    }

    /// <summary>
    /// An upValue of zero or less sets the label and slider at once; a positive upValue starts the
    /// coroutine, which updates the label only after the slider tween ends.
    /// </summary>
    public void UpDateView(PlantProperty value, int upValue = 0)
    {
        plantProperty = value;

        if (upValue > 0)
        {
            StartCoroutine(UpdateEnumerator(upValue));
        }
        else
        {
            SliderLabel.text = string.Format("{0}/{1}", plantProperty.PropertyValue, attributeNode.MaxAttributeValue);
            // Float division, clamped to 1, so a value above the maximum shows a full bar: 150
            // against a maximum of 100 reads "150/100" with the slider at 1.
            float slidervalue = plantProperty.PropertyValue / (float)attributeNode.MaxAttributeValue;
            if (slidervalue > 1)
            {
                slidervalue = 1;
            }
            Slider.value = slidervalue;
        }
    }

    void OnValueUpdate(float value)
    {
        Slider.value = value;
    }

    /// <summary>
    /// 更新天生表现
    /// </summary>
    /// <param name="upValue">天生值</param>
    /// <returns></returns>
    IEnumerator UpdateEnumerator(int upValue)
    {
		// Turning the effect off and then on restarts it each time a rise arrives.
		Effect_shengjijiacheng.SetActive(false);
		Effect_shengjijiacheng.SetActive(true);
        // Stops any tween still running on this object so that back-to-back rises do not both
        // drive the slider.
        iTween.Stop(this.gameObject);

        float fromValue = Slider.value;
        float toValue = plantProperty.PropertyValue / (float)attributeNode.MaxAttributeValue;
        if (toValue > 1)
        {
            toValue = 1;
        }
        float iTweenTime = 0.3f;

        // iTween calls OnValueUpdate with the interpolated value on each update; the wait below
        // matches the 0.3 second tween time.
        iTween.ValueTo(gameObject, iTween.Hash("from", fromValue, "to", toValue, "time", iTweenTime,
             "onupdatetarget", this.gameObject, "onupdate", "OnValueUpdate", "ignoretimescale", false));

        yield return new WaitForSeconds(iTweenTime);
        SliderLabel.text = string.Format("{0}/{1}", plantProperty.PropertyValue, attributeNode.MaxAttributeValue);
        AddLabel.text = "+" + upValue;
        // Resetting the tweener makes the "+n" animation replay from its start every time.
        AddLabel.GetComponent<UITweener>().ResetToBeginning();
        AddLabel.GetComponent<UITweener>().enabled = true;
        AddLabel.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        AddLabel.gameObject.SetActive(false);
        // Runs once the pop-up has been hidden again.
        AllWndInstance.Instance.FightPowerUpWnd.CheckShowing();
        yield return null;
    }

    /// <summary>
    /// 伙伴天生数据更新
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    public void OnPlantPropertyListUpdateCallBack(ReceiveDataServantInPlayerProperty servantInPlayerProperty)
    {
        this.servantInPlayerProperty = (ServantInPlayerProperty)servantInPlayerProperty;
        PlantProperty newValue = (PlantProperty)servantInPlayerProperty.PlantPropertyList[slot].Property;
        // Only a rise is shown: 40 to 55 animates with "+15", while an equal or lower value leaves
        // the stored plantProperty and the view unchanged, although servantInPlayerProperty is
        // replaced either way.
        if (newValue.PropertyValue > plantProperty.PropertyValue)
        {
            UpDateView(newValue, newValue.PropertyValue - plantProperty.PropertyValue);
        }
    }

    /// <summary>
    /// Slots 0 to 3 each map to one bar sprite; any other slot falls back to the slot 0 sprite.
    /// </summary>
    private string foregroundName()
    {
        if (slot == 3)//紫色
        {
            return "JinDuTiaoZiSe";
        }
        else if (slot == 2)//蓝色
        {
            return "JinDuTiaoLanSe";
        }
        else if (slot == 1)//绿色
        {
            return "JinDuTiaoLvSe";
        }
        else if (slot == 0)//红色
        {
            return "JinDuTiaoHongSe";
        }
        else
        {
            return "JinDuTiaoHongSe";
        }
    }
}
