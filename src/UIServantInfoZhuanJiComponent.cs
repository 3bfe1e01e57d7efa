/*
 * Shows an owned servant's template description in one label, after converting line-break and
 * space markers. init must run before SetData, because init finds the label.
 */
using System;
using UnityEngine;

public class UIServantInfoZhuanJiComponent : MonoBehaviour {
    ReceiveDataServantInPlayerProperty property; //武将信息
    HeroStruct heroStruct; //英雄结构体
    UILabel Label; //标签

    #region 方法
    public void init() {
        Label = transform.Find("Label").GetComponent<UILabel>();
        AddEventListener();
    }

    public void AddEventListener() {

    }

    public void RemoveEventListener() {

    }

    //设置数据
    public void SetData(int servantTemplateId) {
        property = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantTemplateId);
        // For a servant the player does not own, nothing changes, and the label keeps its earlier
        // text.
        if (property == null) {
            return;
        }
        heroStruct = ViSealedDB<HeroStruct>.Data(servantTemplateId);
        updateView();
    }

    void updateView() {
        String tmp = heroStruct.HeroDescription;
        // A literal backslash-n becomes a line break, and "&nbsp" becomes a full-width space.
        tmp = tmp.Replace("\\n", "\n");
        tmp = tmp.Replace("&nbsp", "　");
        Label.text = tmp;
    }
    #endregion
}
