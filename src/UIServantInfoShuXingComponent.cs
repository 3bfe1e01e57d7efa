/*
 * Lists a servant's attributes in a UITable and draws its rating chart. Each SetData call finds
 * the player's property for a template id, attaches a listener to its BattleProperty, and builds
 * the rows. Any later battle property change rebuilds the rows through that listener. init must
 * run first, because it finds the table, the row prefab and the chart component.
 * RemoveEventListener ends the listener.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIServantInfoShuXingComponent : MonoBehaviour {
    ReceiveDataServantInPlayerProperty property; //武将信息
    HeroStruct heroStruct; //英雄结构体
    UITable Table; //表格
    GameObject RuleItemPrefab; //列表的一个规则        
    UIServantInfoGraphicsComponent graphicsComponent; //图表

    /// <summary>
    /// One reusable callback handle. It is ended and re-attached whenever the shown servant
    /// changes.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _BattlePropertyUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();//角色详细战斗信息刷新回调

    #region 方法
    public void init() {
        Table = transform.Find("Panel/Info/Table").GetComponent<UITable>();
        RuleItemPrefab = transform.Find("Panel/Info/RuleItemPrefab").gameObject;
        graphicsComponent = transform.Find("InfoContainer/InfoGraphics").GetComponent<UIServantInfoGraphicsComponent>();
        if (graphicsComponent == null) {
            graphicsComponent = transform.Find("InfoContainer/InfoGraphics").gameObject.AddComponent<UIServantInfoGraphicsComponent>();
            graphicsComponent.init();
        }

        AddEventListener();
    }

    public void AddEventListener() {

    }

    public void RemoveEventListener() {
        removePropertyListener();
    }

    private void addPropertyListener() {
        // Ends the handle's earlier binding before reattaching it to the new property.
        removePropertyListener();

        property.BattleProperty.CallbackList.Attach(_BattlePropertyUpdateCallBack, _OnBattlePropertyUpdateCallBack);
    }

    private void removePropertyListener() {
        _BattlePropertyUpdateCallBack.End();
    }

    void _OnBattlePropertyUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue) {
        updateView();
    }

    //设置数据
    public void SetData(int servantTemplateId){
        property = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantTemplateId);
        // A servant the player does not own leaves the earlier property, listener and rows
        // unchanged.
        if (property == null) {
            return;
        }

        addPropertyListener();

        // heroStruct must be set before updateView and the chart use it.
        heroStruct = ViSealedDB<HeroStruct>.Data(servantTemplateId);
        updateView();

        graphicsComponent.SetData(heroStruct);
    }

    void updateView() {
        int totalCounts = Table.transform.childCount;
        // Destroys the old rows from the last child back to the first, so that removal does not
        // shift the indices still to be visited.
        for (int i = totalCounts - 1; i > -1; i--) {
            GameObject go = Table.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        // Builds rows for i = 1 and 2. Each row title is UI text entry 380 + i, so the titles are
        // 381 and 382.
        for (int i = 1; i < 3; ++i) {
            GameObject go = NGUITools.AddChild(Table.gameObject, RuleItemPrefab);
            go.name = "Item" + i;
            go.SetActive(true);

            go.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(380 + i).Name;
            List<int> type = new List<int>();
            string content1 = String.Empty;
            string content2 = String.Empty;
            if (i == 0) {
                type = ConstValue.ServantGroupUpAtrrList.Value;
                for (int j = 0; j < type.Count; j++) {
                    // Entries at even positions go to the left column and odd ones to the right. A
                    // list of 5 gives 3 on the left and 2 on the right.
                    if (j % 2 == 0) {
                        content1 += String.Format(ViSealedDB<UITextStruct>.Data(383).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(type[j]), BaseAddValueByAttr((PropertyAddIndex)type[j], heroStruct, (int)property.HeroStar)) + "???";
                    }
                    else {
                        content2 += String.Format(ViSealedDB<UITextStruct>.Data(383).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(type[j]), BaseAddValueByAttr((PropertyAddIndex)type[j], heroStruct, (int)property.HeroStar)) + "???";
                    }
                }
            }
            else if (i == 1) {
                type = ConstValue.ServantBaseAtrrList.Value;
                for (int j = 0; j < type.Count; j++) {
                    if(j % 2 == 0){
                        // Each entry is formatted with text entry 383, using the attribute name
                        // and its value from the current and base battle properties, and ends with
                        // a "???" separator.
                        content1 += String.Format(ViSealedDB<UITextStruct>.Data(383).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(type[j]), BattlePropertyHelper.GetValueFormatString((PropertyIndex)type[j], property.BattleProperty, property.BaseBattleProperty)) + "???";
                    }
                    else{
                        content2 += String.Format(ViSealedDB<UITextStruct>.Data(383).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(type[j]), BattlePropertyHelper.GetValueFormatString((PropertyIndex)type[j], property.BattleProperty, property.BaseBattleProperty)) + "???";
                    }
                }
            }
            else if (i == 2) {
                type = ConstValue.ServantHurtAtrrList.Value;
                for (int j = 0; j < type.Count; j++) {
                    if (j % 2 == 0) {
                        content1 += String.Format(ViSealedDB<UITextStruct>.Data(383).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(type[j]), BattlePropertyHelper.GetValueFormatString((PropertyIndex)type[j], property.BattleProperty, property.BaseBattleProperty)) + "???";
                    }
                    else {
                        content2 += String.Format(ViSealedDB<UITextStruct>.Data(383).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(type[j]), BattlePropertyHelper.GetValueFormatString((PropertyIndex)type[j], property.BattleProperty, property.BaseBattleProperty)) + "???";
                    }
                }
            }
            // Removes the final separator. Each column needs at least one entry, because on an
            // empty string a length of -3 makes Substring throw.
            content1 = content1.Substring(0, content1.Length - 3);
            content2 = content2.Substring(0, content2.Length - 3);
            // The remaining separators become line breaks, giving one attribute per line.
            go.transform.Find("Label2").GetComponent<UILabel>().text = content1.Replace("???", "\n");
            go.transform.Find("Label3").GetComponent<UILabel>().text = content2.Replace("???", "\n");
        }
        // Makes the table lay out the newly added rows at once.
        Table.repositionNow = true;
        Table.Reposition();
    }

    float BaseAddValueByAttr(PropertyAddIndex att, HeroStruct heroStruct, int star) {
        float ret = BattlePropertyHelper.GetBaseAddValue(att, heroStruct, star);
        // The helper's value is divided by 100, so 250 becomes 2.5.
        ret = ret / 100;
        return ret;
    }
    #endregion
}
