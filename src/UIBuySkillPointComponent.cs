/*
 * Skill point purchase prompt. Start finds the label and the two buttons under "BuySkillPoint",
 * and either button just deactivates the prompt.
 */
using System;
using UnityEngine;

public class UIBuySkillPointComponent : MonoBehaviour
{
    private GameObject _buySkillPointOkBtn;    //确定按钮 
    private GameObject _buySkillPointCancelBtn;//取消按钮
    private UILabel _buySkillPointPanelText;//label

    void Start()
    {
        _buySkillPointCancelBtn = transform.Find("BuySkillPoint/Cancel").gameObject;
        _buySkillPointOkBtn = transform.Find("BuySkillPoint/Ok").gameObject;
        _buySkillPointPanelText = transform.Find("BuySkillPoint/Label").GetComponent<UILabel>();

        UIEventListener.Get(_buySkillPointOkBtn).onClick = _Ok;
        UIEventListener.Get(_buySkillPointCancelBtn).onClick = _Cancel;
    }

    /// <summary>
    /// 传值
    /// </summary>
    /// <param name="text"></param>
    public void setDate(String text)
    {
        // The label is found in Start, so this needs Start to have run.
        _buySkillPointPanelText.text = text;
    }

    private void _Cancel(GameObject go)
    {
        gameObject.SetActive(false);
    }

    private void _Ok(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
