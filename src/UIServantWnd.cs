/*
 * Runs the hero (servant) main window and holds the checks and text builders that decide what the
 * window shows. The lifecycle overrides hide the role head in JiangHu space while the window is
 * open and tear down resident tip windows. AddReference binds the UIServantWndComponent through
 * which most view refreshes go, and Close clears the avatar objects cached by prefab name. The
 * rest reads the local player's servants, equipment, items and currencies together with ViSealedDB
 * rows, many keyed as id * 1000 + level, to decide whether star up, rank up, skill up, develop,
 * equip, fate or mental-book actions are possible. With popTip set, several checks pop a touch
 * notice. Delayed actions run one after another on a coroutine hosted by the root UIPanel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
/// <summary>
/// 英雄主界面逻辑
/// </summary>
public class UIServantWnd : ViewController
{
    /// <summary>
    /// Set in AddReference and null before it. SetData and OnReconnectHandle test it for null;
    /// DeleteEventListener, Back and the show3DServant setter use it directly, so they need
    /// AddReference to have run.
    /// </summary>
    private UIServantWndComponent _comp;


    /// <summary>
    /// Snapshot of owned servants keyed by TemplateID, taken by SetLastReconnectData.
    /// OnReconnectHandle compares it against the current list to find a servant gained in between.
    /// </summary>
    public Dictionary<uint, ServantInPlayerProperty> LastReconnectServantList = new Dictionary<uint,ServantInPlayerProperty>();

    public ServantInPlayerProperty oldServantInPlayerProperty;
    public EquipProperty oldEquipProperty;

    public int EquipSlot;
    /// <summary>
    /// Recorded by PopChild when the item-track child opens, so the servant that was on screen is
    /// still known after that child returns.
    /// </summary>
    public int trackServantTemplateId = 0;

    /// <summary>
    /// Module of the parent controller, copied in SetParentWin. It stays at its previous value when
    /// a null parent is passed.
    /// </summary>
    public WndModuleDefine.WNDMODULE parentMoudleName;

    private bool _bShow3DServant = false;

    GameObject camera3D;
    bool bFirstTime = false;

    public UIServantWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }

    /// <summary>
    /// Avatar GameObjects keyed by prefab name; see the caching region below. The map holds
    /// references only and is emptied on Close.
    /// </summary>
    Dictionary<string, GameObject> ServantGameObjects = new Dictionary<string, GameObject>();

    public UIServantWndComponent Comp
    {
        get { return _comp; }
    }

    /// <summary>
    /// The role head is hidden before base.Open, and Close shows it again after base.Close, so the
    /// two stay paired while the window is open in JiangHu space.
    /// </summary>
    public override void Open()
    {
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            AllWndInstance.Instance.RoleHeadWndInstance.Hide();
        }

        base.Open();
    }

    /// <summary>
    /// The base call runs first; the module name is copied only for a non-null parent.
    /// </summary>
    public override void SetParentWin(ViewController control)
    {
        base.SetParentWin(control);
        if (null != control)
        {
            this.parentMoudleName = control.mWndModule;
        }
    }

    /// <summary>
    /// 窗口显示
    /// </summary>
    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// 窗口关闭
    /// </summary>
    public override void Close()
    {
        // After the base close, the resident tip-notice window is destroyed so no notice from this
        // window stays behind.
        base.Close();

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TIP_NOTICE);

        if (GameWorld.Instance.IsJiangHuSpace())
        {
            AllWndInstance.Instance.RoleHeadWndInstance.Show();
        }
        
        // Drops the cached avatar references. Objects taken from the cache must not be reused
        // after the window closes.
        ClearCachedServantAvatar();
    }

    /// <summary>
    /// The current servant is captured before base.PopChild switches to the track window. Back and
    /// CloseChild later use the same Child test for that window.
    /// </summary>
    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        if (type == WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND)
        {
            trackServantTemplateId = _comp.CurrentServantTemplateId;
        }
        base.PopChild(type);
    }

    /// <summary>
    /// Also detaches the component's listeners, which needs _comp to be set by AddReference.
    /// </summary>
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _comp.DeleteEventListener();
    }

    public override void DeleteReference()
    {
        base.DeleteReference();
    }

    /// <summary>
    /// Destroys three resident popups, then restarts the delayed-action sequence. StopAllCoroutines
    /// halts any earlier sequence and every other coroutine running on that UIPanel. When the root
    /// has no UIPanel, none of the actions run.
    /// </summary>
    public void ResetDisplayAction(List<DelayedAction> listAction)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TIP_NOTICE);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_FightPowerUp);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_FateTip);
        UIPanel panel = this.WndRootGameobject.GetComponent<UIPanel>();
        if(panel)
        {
            panel.StopAllCoroutines();
            panel.StartCoroutine(HandleDelayedAction_Coroutine(listAction));
        }        
    }

    /// <summary>
    /// Walks the list by index, so entries added or removed during a wait change what runs next.
    /// WaitTimeLeft is written onto the action that is about to wait.
    /// </summary>
    IEnumerator HandleDelayedAction_Coroutine(List<DelayedAction> listActions)
    {
        for (int i = 0; i < listActions.Count; i++ )
        {
            DelayedAction act = listActions[i];
            // When the previous action has both delay and additionalWaitTime at zero or below, no
            // yield happens and this action runs in the same frame.
            if (i > 0)
            {
                if (listActions[i-1].delay > 0 || listActions[i-1].additionalWaitTime > 0)
                {
                    // Each action waits for the previous action's delay plus additional wait
                    // time; the first action runs at once.
                    act.WaitTimeLeft = listActions[i-1].delay + listActions[i-1].additionalWaitTime;
                    yield return new WaitForSeconds(act.WaitTimeLeft);
                }
            }
            // Example: two actions where the first has delay 1.5 and additionalWaitTime 0.5. The
            // first fires at once and the second fires 2 seconds later.
            act.OnTimeUp();
        }
    }

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        base.SwitchToChild(type);
    }

    //子界面返回
    public override void Back()
    {
        //装备推荐返回，刷新数据
        if (Child == WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_RECOMMEND || Child == WndModuleDefine.WNDMODULE.WND_EQUIP_MASTER)
        {
            _comp.UpDateEquipView();
        }
        //升星结果返回，播放动画
        else if (Child == WndModuleDefine.WNDMODULE.WND_STAR_UP)
        {
            _comp.PlayStarUpAnimation();
        }
        //武将升级，返回解锁界面
        else if (Child == WndModuleDefine.WNDMODULE.WND_ATTRIBUTEUP)
        {
            _comp.OpenUnlockSkillWnd();
        }
        //武将扩容返回，刷新数据
        else if (Child == WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_RESULT_WND)
            _comp.refreshView();
        //如果是月移窗口
        else if (Child == WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND)
            _comp.refreshView();
        else if(Child ==  WndModuleDefine.WNDMODULE.WND_FAERY_ACTIVE)
        {
            _comp.UpDateCombinView(AllWndInstance.Instance.FaeryActiveWndInstance.servantTemplateId, false);
        }
        // Every branch above reads Child before base.Back runs, so each refresh targets the child
        // being left. If Child matches none of the branches, nothing is refreshed.
        base.Back();
    }

    /// <summary>
    /// Only the item-track child gets the extra teardown; all other children go straight to the
    /// base close.
    /// </summary>
    public override void CloseChild()
    {
        // 如果从月移返回时，tips窗口已经打开的话，mask消失，需要重置，tips窗口unmodal
        if (Child == WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND)
        {
            if (AllWndInstance.Instance.UIServantTipWndInstance.IsOpen())
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_TIP);
        }
        base.CloseChild();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Needs a child named "Anchors" under the window root: Transform.Find returns null when it
        // is absent, and the GetComponent call would then throw.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIServantWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIServantWndComponent>();
        }
        // Registers the component as a sub panel once it exists, whether it was found on the
        // prefab or added at run time.
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Refreshes the view first. The reward effect plays only when a snapshot exists and the player
    /// now owns more servants than it holds, and only for the first servant missing from the
    /// snapshot. The snapshot is then cleared so the effect does not replay.
    /// </summary>
    public override void OnReconnectHandle()
    {
        if (_comp != null)
        {
            _comp.refreshView();
            // Example: a snapshot of 5 servants against 6 now owned enters the loop; an empty
            // snapshot or an equal count skips it.
            if (LastReconnectServantList.Count > 0 && LastReconnectServantList.Count < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count)
            {
                foreach (var virShadowProperyty in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
                {
                    if (!LastReconnectServantList.ContainsKey(virShadowProperyty.Property.TemplateID.Value))
                    {
                        _comp.PlayRewardServantEffect(virShadowProperyty.Property);
                        AllWndInstance.Instance.UIServantWndInstance.LastReconnectServantList.Clear();
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The Property argument is not read. The snapshot is rebuilt from the local player's current
    /// servant list.
    /// </summary>
    public void SetLastReconnectData(PlayerReceiveProperty Property)
    {
        LastReconnectServantList.Clear();

        foreach (var virShadowProperyty in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            // Keyed by TemplateID, so the same template appearing twice keeps only the last entry.
            LastReconnectServantList[virShadowProperyty.Property.TemplateID.Value] = (ServantInPlayerProperty)virShadowProperyty.Property;
        }
    }

    /// <summary>
    /// Silently does nothing before AddReference has bound the component.
    /// </summary>
    public void SetData(int servantTemplateId)
    {
        if (_comp != null)
            _comp.SetData(servantTemplateId);
    }


    /// <summary>
    /// Types of 100 and above come from the UI text table at an offset of 212 (for example, 105
    /// reads row 317). Lower types come from AttributeDicManager.
    /// </summary>
    public string GetAttributeNameByType(int attributeType)
    {
        if (attributeType >= 100)
        {
            UITextStruct aStruct = ViSealedDB<UITextStruct>.Data(attributeType + 212);
            return aStruct.Name;

        }
        return AttributeDicManager.Instance().GetAttrName(attributeType);
    }

    /// <summary>
    /// For percent attributes the raw value is in hundredths of a percent. For example, 1234
    /// becomes 12.34, rounds to 12.3, and is shown as "12.3%". Other attributes print the raw
    /// integer.
    /// </summary>
    public string FormatAttrValueString(int attributeType, int PropertyValue)
    {
        AttributeNameStruct attributeValue = ViSealedDB<AttributeNameStruct>.Data(attributeType);
        if (attributeValue.IsPercent.Value == 1)
        {
            float percentValue = PropertyValue;
            return FormatValue(percentValue / 100.0f) + "%";
        }
        else
        {
            return PropertyValue.ToString();
        }
    }

    /// <summary>
    /// Rounds to one decimal: 12.345 becomes 123.45, rounds to 123, and returns 12.3. Math.Round
    /// uses banker's rounding by default, so 0.25 becomes 2.5, rounds to 2, and returns 0.2.
    /// </summary>
    public float FormatValue(float value)
    {
        return (float)Math.Round(value * 10) / 10.0f;
    }

    /// <summary>
    /// The helper's value is in ten-thousandths, so 2500 becomes 0.25.
    /// </summary>
    public float BaseAddValueByAttr(PropertyAddIndex att, HeroStruct heroStruct, int star)
    {
        return BattlePropertyHelper.GetBaseAddValue(att, heroStruct, star) * 0.0001f;
    }

    /// <summary>
    /// Key is skillId * 1000 + skillLevel, for example skill 42 at level 3 reads row 42003. Levels
    /// of 1000 or more would reach another skill's rows.
    /// </summary>
    public PassiveSkillStruct GetPassSkill(int skillId, int skillLevel)
    {
        return ViSealedDB<PassiveSkillStruct>.Data(skillId * 1000 + skillLevel);
    }

    /// <summary>
    /// Collects the numeric placeholders of the effect text into keys. The returned text serves as
    /// the format string, and descList supplies its arguments by position, so the order of keys
    /// must line up with the format indices.
    /// </summary>
    public string GetSkillDamgDesc(SpellStruct3 spellStruct, int skillLevel, ServantInPlayerProperty servantInPlayerProperty = null)
    {
        //获取特效描述
        List<string> keys = new List<string>();
        //keys 是 带有{}的资源id 数组 descList为对应的替换文本
        string resFormatString = CommonRegexText.TryReplaceRegexsWithoutDoulicate(spellStruct.EffectLocalID, "\\{[0-9]+\\}", ref keys);

        //根据value获取对应描述类
        List<string> descList = new List<string>();
        // Each key is turned into one display value by _GetDesc, in the same order as keys.
        _TryGetDescList(spellStruct,skillLevel, keys, ref descList, servantInPlayerProperty);

        //根据字格式化
        return string.Format(resFormatString, descList.ToArray());

    }

    //根据数据  获取对应的描述
    private void _TryGetDescList(SpellStruct3 spell,int skillLevel, List<string> list, ref List<string> descList , ServantInPlayerProperty servantInPlayerProperty)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            // int.Parse throws if a captured key is not a plain integer.
            string desc = _GetDesc(spell,skillLevel, int.Parse(list[i]), servantInPlayerProperty);
            descList.Add(desc);
        }
    }

    //获取表面计算出来的伤害
    private string _GetDesc(SpellStruct3 spell, int skillLevel, int value, ServantInPlayerProperty servantInPlayerProperty)
    {
        // Attack stays 0 when no servant is given, so percentage-of-attack terms vanish and only
        // the flat parts of EffectValue remain.
        int attackValue = 0;
        if (servantInPlayerProperty != null && servantInPlayerProperty.TemplateID > 0)
        {
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
            if (heroStruct.ATKType == 0)
            {
                attackValue = (int)BattlePropertyHelper.GetValue(PropertyIndex.PhyAttack, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);
            }
            else
            {
                attackValue = (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicAttack, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);
            }
        }

        string valueText = string.Empty;
        // Codes 11 to 33 use the tens digit to pick the effect slot (1 to 3) and the units digit
        // to pick what is shown: 1 damage, 2 heal, 3 buff duration. Code 0 shows the spell's own
        // duration. Any other code yields an empty string.
        switch (value)
        {
            //持续时间
            case 0:
                valueText = (spell.LifeTime * 0.01).ToString("#0");
                // LifeTime is in hundredths of a second. Example: 250 gives "2.5", while 300
                // formats as "3.0" and parses back to 3, so it prints "3".
                float number = float.Parse((spell.LifeTime * 0.01).ToString("#0.0"));
                valueText = number.ToString();
                break;
            //固定伤害
            case 11:
            case 21:
            case 31:
                // Example: code 21 gives 21 / 10 - 1 = 1, the second effect. Effects needs at
                // least index + 1 entries, or the indexer throws.
                int ind = (value / 10) - 1;
                SpellStruct3.DamageEffect damage = spell.Effects[ind];
                int intValue = (int)EffectValue(attackValue, skillLevel, damage, true, servantInPlayerProperty);
                valueText = intValue.ToString();
                break;
            //固定加血
            case 12:
            case 22:
            case 32:
                int index = (value / 10) - 1;
                SpellStruct3.DamageEffect effect = spell.Effects[index];

                BuffStruct3 effect1 = ViSealedDB<BuffStruct3>.Data((int)effect.BuffID);
                // Heals take the buff-based branch of EffectValue (isSkillDamage false). The
                // result is truncated to an integer by the cast.
                int intValue1 = (int) EffectValue(attackValue, skillLevel, effect, false, servantInPlayerProperty);

                valueText = intValue1.ToString();
                break;
            //新增
            case 13:
            case 23:
            case 33:
                int index1 = (value / 10) - 1;
                SpellStruct3.DamageEffect effect1_ = spell.Effects[index1];
                BuffStruct3 buff = ViSealedDB<BuffStruct3>.Data((int)effect1_.BuffID);
                // Duration grows per level past 1. Example: LifeTime 300, LifeTimeAdd 50, level 3
                // gives 300 + 2 * 50 = 400, so 4.0, shown as "4".
                float number1 = float.Parse(((buff.LifeTime + (skillLevel - 1) * buff.LifeTimeAdd) * 0.01).ToString("#0.0"));
                valueText = number1.ToString();
                break;
        }

        return valueText;
    }

    /// <summary>
    /// Computes an effect's number from table rows. Percentage fields are in ten-thousandths, and
    /// flat fields gain a per-level add. DmgEffect 1, 2 and 3 scale with attack; other effects
    /// scale with defense or with a multiplier of 1.
    /// </summary>
    private float EffectValue(int attackValue, int skillLevel, SpellStruct3.DamageEffect damageEffect, bool isSkillDamage, ServantInPlayerProperty servantInPlayerProperty)
    {
        BuffStruct3 buff = ViSealedDB<BuffStruct3>.Data((int)damageEffect.BuffID);

        float value = 0;
        // Only these three DmgEffect values use attack. Everything else falls to the defense-based
        // branch below.
        if (damageEffect.DmgEffect == 1 || damageEffect.DmgEffect == 2 || damageEffect.DmgEffect == 3)
        {
            if (isSkillDamage)
            {
                // Example: attack 1000, DmgAddValue 15000, DmgAddVA 500, level 2, DmgValue 100,
                // DmgVA 20 gives 1000 * (1.5 + 0.1) + 100 + 40 = 1740.
                value = attackValue * ((damageEffect.DmgAddValue / 10000f) + (damageEffect.DmgAddVA / 10000f * skillLevel)) + damageEffect.DmgValue + (damageEffect.DmgVA * skillLevel);
            }
            else
            {
                // Same shape as the line above, but the figures come from the effect's buff row
                // rather than the spell effect itself.
                value = (float)((attackValue * ((buff.DmgAddValue + buff.DmgAddVA * skillLevel) / 10000.0)) + buff.DmgValue + skillLevel * (float)buff.DmgVA);
            }

            // For DmgEffect 3 with a servant given, the servant's cure scale is applied
            // multiplicatively and then its flat cure bonus is added. Without a servant, the raw
            // value is kept.
            if (damageEffect.DmgEffect == 3 && servantInPlayerProperty != null)
            {
                value = (float)(value * (1.0 + BattlePropertyHelper.GetValue(PropertyIndex.CureHPAddScale, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty)));
                value += BattlePropertyHelper.GetValue(PropertyIndex.CureHPAddValue, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);
            }
        }
        else
        {
            // Defaults to 1, so without a servant or for unlisted effect types the percentage term
            // contributes at most its own factor.
            int defenseData = 1;
            if (buff.EffectType == 15 || buff.EffectType == 17 || buff.EffectType == 18 || buff.EffectType == 19 || buff.EffectType == 20 || buff.EffectType == 21 || buff.EffectType == 22 || buff.EffectType == 9)
            {
                if (servantInPlayerProperty != null && servantInPlayerProperty.TemplateID > 0)
                {
                    HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);

                    if (heroStruct.ATKType == 0)
                    {
                        defenseData = (int)BattlePropertyHelper.GetValue(PropertyIndex.PhyDefence, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);
                    }
                    else
                    {
                        defenseData = (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicDefence, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);
                    }
                }
            }

            // Example: defense 500, DmgAddValue 2000, DmgAddVA 100, level 3, DmgValue 10, DmgVA 5
            // gives 500 * 0.23 + 10 + 15 = 140.
            value = (float)(defenseData * ((buff.DmgAddValue + buff.DmgAddVA * skillLevel) / 10000.0) + buff.DmgValue + (float)(skillLevel * (float)buff.DmgVA));
        }
        return value;
    }

    /// <summary>
    /// DistanceType 0 maps to one UI text row; every other value maps to the other row.
    /// </summary>
    public string ServantDistanceType(HeroStruct heroStruct)
    {
        if (heroStruct.DistanceType == 0)
        {
            UITextStruct distanceType = ViSealedDB<UITextStruct>.Data(571);
            return distanceType.Name;
        }
        else
        {
            UITextStruct distanceType = ViSealedDB<UITextStruct>.Data(570);
            return distanceType.Name;
        }
    }

    /// <summary>
    /// ATKType 0 maps to one UI text row; every other value maps to the other row. The local
    /// variable name is reused from the method above.
    /// </summary>
    public string ServantATKType(HeroStruct heroStruct)
    {
        if (heroStruct.ATKType == 0)
        {
            UITextStruct distanceType = ViSealedDB<UITextStruct>.Data(572);
            return distanceType.Name;
        }
        else
        {
            UITextStruct distanceType = ViSealedDB<UITextStruct>.Data(573);
            return distanceType.Name;
        }
    }


    /// <summary>
    /// 获取配置表中对应部位和套装的装备列表
    /// </summary>
    /// <param name="equipType"></param>
    /// <returns></returns>
    public List<EquipStruct> GetEquipListFromConfigByType(int equipType, int suitId)
    {
        List<EquipStruct> viReceiveDataDictionaryNodeList = new List<EquipStruct>();
        // Linear scan of every equip config row. Both the position type and the suit must match
        // exactly.
        for (int i = 0; i < ViSealedDB<EquipStruct>.Datas.Count; ++i)
        {
            EquipStruct item = ViSealedDB<EquipStruct>.Datas[i];
            if (item.EquipPositionType.Value == equipType && item.EquipSuitID == suitId)
            {
                viReceiveDataDictionaryNodeList.Add(ViSealedDB<EquipStruct>.Datas[i]);
            }
        }
        return viReceiveDataDictionaryNodeList;
    }

    /// <summary>
    /// 从背包中获取部位列表  
    /// </summary>
    /// <param name="equipType"></param>
    /// <returns></returns>
    public List<ReceiveDataEquipProperty> GetEquipListFromBagByType(int equipType , int suitId)
    {
        List<ReceiveDataEquipProperty> viReceiveDataDictionaryNodeList = new List<ReceiveDataEquipProperty>();
        // Includes items already worn by any servant. GetNotEquipListFromBagByType below is the
        // variant that drops them.
        foreach (var equips in Player.LocalPlayer.Property.EquipPropertyList.Array)
        {
            ReceiveDataEquipProperty receiveDataEquipProperty = equips.Value.Property;
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
            if (equipStruct.EquipPositionType.Value == equipType && equipStruct.EquipSuitID == suitId)
            {
                viReceiveDataDictionaryNodeList.Add(receiveDataEquipProperty);
            }
        }

        return viReceiveDataDictionaryNodeList;
    }

    /// <summary>
    /// Same scan, but keeps only items whose EquipHero is 0, meaning worn by no servant.
    /// </summary>
    public List<ReceiveDataEquipProperty> GetNotEquipListFromBagByType(int equipType, int suitId)
    {
        List<ReceiveDataEquipProperty> viReceiveDataDictionaryNodeList = new List<ReceiveDataEquipProperty>();
        foreach (var equips in Player.LocalPlayer.Property.EquipPropertyList.Array)
        {
            ReceiveDataEquipProperty receiveDataEquipProperty = equips.Value.Property;
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
            if (equipStruct.EquipPositionType.Value == equipType && receiveDataEquipProperty.EquipHero.Value == 0 && equipStruct.EquipSuitID == suitId)
            {
                viReceiveDataDictionaryNodeList.Add(receiveDataEquipProperty);
            }
        }

        return viReceiveDataDictionaryNodeList;
    }

    /// <summary>
    /// Returns the first bag item with this EquipID, or null when none matches; callers test for
    /// null.
    /// </summary>
    public ReceiveDataEquipProperty GetEquipPropertyById(uint equipId)
    {
        foreach (var equips in Player.LocalPlayer.Property.EquipPropertyList.Array)
        {
            ReceiveDataEquipProperty receiveDataEquipProperty = equips.Value.Property;
            if (receiveDataEquipProperty.EquipID.Value == equipId)
            {
                return receiveDataEquipProperty;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns every bag copy of the template, worn or not; ServantFateList filters by wearer
    /// itself.
    /// </summary>
    public List<ReceiveDataEquipProperty> GetEquipListFromBagByTemplateId(int equipTemplateId)
    {
        List<ReceiveDataEquipProperty> viReceiveDataDictionaryNodeList = new List<ReceiveDataEquipProperty>();
        foreach (var equips in Player.LocalPlayer.Property.EquipPropertyList.Array)
        {
            ReceiveDataEquipProperty receiveDataEquipProperty = equips.Value.Property;
            if (receiveDataEquipProperty.TemplateID.Value == equipTemplateId)
            {
                viReceiveDataDictionaryNodeList.Add(receiveDataEquipProperty);
            }
        }

        return viReceiveDataDictionaryNodeList;
    }

    ///  <summary> 
    ///  检查装备是否能强化
    ///  </summary> 
    ///  <param name="tipType">2 强化等级超过主角， 3 金币不够</param> 
    ///  <returns>是否可以强化</returns> 
    public bool CheckEquipStreng(ReceiveDataEquipProperty receiveDataEquipProperty, ref int tipType, bool popTip = true)
    {
        // Checks run in order: feature unlocked (never pops a tip here), strength level below the
        // player's level, equip row found, then gold. tipType is written only for failures 2 and 3
        // and is left untouched otherwise, including on success.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_STRENGTH, false))
        {
            return false;
        }
        int equipStrengthLevel = receiveDataEquipProperty.StrengthLevel.Value;
        // Strength may not reach the player's level: at player level 30, an item at 30 fails with
        // tipType 2.
        if (equipStrengthLevel >= Player.LocalPlayer.Property.Level.Value)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1405).Name);
            }

            tipType = 2;
            return false;
        }


        EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
        // A missing equip row returns false without setting tipType.
        if (equipStruct.ID == 0) return false;
        EquipLevelUpStruct equipLevelUpStruct = ViSealedDB<EquipLevelUpStruct>.Data(equipStrengthLevel);

        // EquipRankValue is 1-based. When it falls outside the cost list, the gold check is
        // skipped and the item counts as upgradable.
        int equipRank = equipStruct.EquipRankValue - 1;
        if (equipRank < equipLevelUpStruct.EquipRankNodeList.Length && equipRank >= 0)
        {
            int needGold = equipLevelUpStruct.EquipRankNodeList[equipRank].NeedGold;
            if (needGold > Player.LocalPlayer.Property.JinBi.Value)
            {
                tipType = 3;
                return false;
            }
        }

        // The strength level gets no upper bound here beyond the player's level.
        return true;
    }

    /// <summary>
    /// Percent attributes divide both base and growth by the configured denominator. Other
    /// attributes divide only the growth. Level 1 adds no growth, since level - 1 is 0.
    /// </summary>
    public float GetEquipAttrValue(EquipStruct.BasicAttribute basicAttribute, int level = 1)
    {
        AttributeNameStruct attributeValue = ViSealedDB<AttributeNameStruct>.Data(basicAttribute.PropertyID);
        if (attributeValue.IsPercent.Value == 1)
        {
            return basicAttribute.PropertyValue / ConstValue.PercentDenominator.Value + basicAttribute.GrowthValue / ConstValue.PercentDenominator.Value * (level - 1);
        }

        return basicAttribute.PropertyValue + basicAttribute.GrowthValue / ConstValue.PercentDenominator.Value * (level - 1);
    }

    /// <summary>
    /// Base plus growth per level past 1, with the growth divided by the configured denominator.
    /// Both branches compute the same expression.
    /// </summary>
    public float GetMentalAttrValue(MentalBookStruct basicAttribute, int level)
    {
        AttributeNameStruct attributeValue = ViSealedDB<AttributeNameStruct>.Data((int)basicAttribute.PropertyID);
        if (attributeValue.IsPercent.Value == 1)
        {
            return basicAttribute.PropertyBaseValue + basicAttribute.PropertyGrowthValue / ConstValue.PercentDenominator.Value * (level - 1);
        }

        return basicAttribute.PropertyBaseValue + basicAttribute.PropertyGrowthValue / ConstValue.PercentDenominator.Value * (level - 1);
    }

    /// <summary>
    /// Percent values are scaled by 1000 and truncated, so one decimal appears only when it is
    /// non-zero. For example, 0.125 gives 125 and prints "12.5%", while 0.5 gives 500 and prints
    /// "50%". Other values print truncated to an integer.
    /// </summary>
    public string GetEquipAttrValueString(EquipStruct.BasicAttribute basicAttribute, int level = 1)
    {
        float basicAttributeValue =  GetEquipAttrValue(basicAttribute, level);
        AttributeNameStruct attributeValue = ViSealedDB<AttributeNameStruct>.Data(basicAttribute.PropertyID);
        if (attributeValue.IsPercent.Value == 1)
        {
            int percentValue = (int)(basicAttributeValue * 1000);
            if(percentValue % 10 > 0)
            {
                return (percentValue / 10f).ToString("f1") + "%";
            }
            return percentValue / 10 + "%";
        }

        return ((int)basicAttributeValue).ToString();
    }

    /// <summary>
    /// Uses the hero's star-0 row (ID * 1000). Recruiting needs a positive chip requirement and at
    /// least that many of the hero's chip items.
    /// </summary>
    public bool ServantRecruitEnable(int servantTemplateId)
    {
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantTemplateId);
        // needCount holds the chip item ID from HeroStruct, not a count; the required amount comes
        // from HeroChipMax.
        HeroStarStruct heroStarStruct = ViSealedDB<HeroStarStruct>.Data(heroStruct.ID * 1000);
        int needCount = heroStruct.ChipID.Value;
        int haveCount = LocalPlayerControler.Instance.GetItemCount((uint)needCount, GameItemType.GAME_ITEM_TYPE_ITEM);
        int needCountMax = heroStarStruct.HeroChipMax;
        if (needCountMax > 0 && haveCount >= needCountMax)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    ///  升星判断    
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    /// <returns> 1, 可以升星， -1, 功能未开启, -2 星级已到最大  -3 升星石头不足 </returns>
    public int ServantStarUpEnable(ServantInPlayerProperty servantInPlayerProperty, bool popTip = false)
    {
        // The return codes follow the order of the checks: -1 locked, -2 already at the star cap,
        // -3 short of chips, 1 possible. Only -2 and -3 pop their notice here; the lock check gets
        // popTip itself.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_STAR,popTip))
        {
            return -1;
        }

        int heroStar = servantInPlayerProperty.HeroStar;
        // 2 已满星级
        if (heroStar >= ConstValue.ServantStarUpMax.Value)
        {
            if(popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(319).Name);
            }
            return -2;
        }

        //3 材料不够  
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data((int)servantInPlayerProperty.TemplateID);
        // Row key is TemplateID * 1000 + current star, for example template 1005 at star 3 reads
        // 1005003.
        HeroStarStruct heroStarStruct = ViSealedDB<HeroStarStruct>.Data((int)servantInPlayerProperty.TemplateID * 1000 + heroStar);
        // A property with ID 0 uses the star-0 row instead, matching the row ServantRecruitEnable
        // checks.
        if (servantInPlayerProperty.ID == 0)
        {
            heroStarStruct = ViSealedDB<HeroStarStruct>.Data((int)servantInPlayerProperty.TemplateID * 1000);

        }
        int chipCount = LocalPlayerControler.Instance.GetItemCount((uint)heroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
        if (heroStarStruct.HeroChipMax > chipCount)
        {
            if(popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(555).Name);
            }
            return -3;
        }
        else return 1;
    }

    /// <summary>
    /// 英雄进阶判断
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    /// <returns>是否可以进阶</returns>
    public bool ServantRankUpEnable(ServantInPlayerProperty servantInPlayerProperty, bool popTip = false)
    {
        // Checks run in this order: unlocked, rank not at cap, level high enough, gold, then
        // items. The first failure decides both the return value and which notice is popped.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_RANK,popTip))
        {
            return false;
        }
        // The rank cap equals the number of level limits, so a list of 3 limits allows ranks 0 to
        // 2 to advance.
        if(servantInPlayerProperty.HeroRank >= ConstValue.ServantRankLevelLimit.Value.Count)
        {
            if(popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1532).Name);
            }
            return false;
        }
        // The limit is indexed by the current rank. For limits [10, 20, 30], a rank-1 hero needs
        // level 20. The notice text formats this number.
        int levelLimit = ConstValue.ServantRankLevelLimit.Value[servantInPlayerProperty.HeroRank];
        if (servantInPlayerProperty.HeroLevel < levelLimit)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(563).Name, levelLimit));
            }

            return false;
        }
        // Cost row key is TemplateID * 1000 + current rank.
        GameUnitRankStruct gameUnitRankStruct = ViSealedDB<GameUnitRankStruct>.Data(servantInPlayerProperty.TemplateID * 1000 + servantInPlayerProperty.HeroRank);

        //判断钱是否够
        if (Player.LocalPlayer.Property.JinBi.Value < gameUnitRankStruct.NeedGold)
        {
            
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(535).Name);
            }

            return false;
        }

        bool itemCountEnough = true;
        // Entries with ItemCount 0 are ignored. The loop stops at the first item the player is
        // short of.
        for (int i = 0; i < gameUnitRankStruct.RankNeedNodeList.Length; i++)
        {
            GameUnitRankStruct.RankNeedNode rankNeedNode = gameUnitRankStruct.RankNeedNodeList[i];
            if (rankNeedNode.ItemCount > 0)
            {
                int haveCount = LocalPlayerControler.Instance.GetItemCount((uint)rankNeedNode.ItemID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
                if (haveCount < rankNeedNode.ItemCount)
                {
                    itemCountEnough = false;
                    break;
                }
            }
        }

        if (!itemCountEnough)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(102).Name);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// 判断是否能升技能等级
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    /// <returns></returns>
    public bool ServantSkillLevelUpEnable(ReceiveDataServantInPlayerProperty servantInPlayerProperty, bool popTip = false)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_SKILL_UP,popTip))
        {
            return false;
        }
        // Slot 0 is never considered. A slot qualifies when the hero's rank reaches its opening
        // value, the hero level exceeds skill level plus that slot's limit, and the player has
        // enough ZhenQi. The first qualifying slot returns true.
        for (int i = 1; i < ConstValue.OpenSkillStarList.Value.Count; ++i)
        {
            int needStar = ConstValue.OpenSkillStarList.Value[i];
            if (servantInPlayerProperty.HeroRank.Value < needStar)
            {
                continue;
            }
            int servantSkillLevel = (int)servantInPlayerProperty.SpellPropertyList[i].Property.Value;
            // Example: skill level 5 with a slot limit of 10 needs hero level 16 or more.
            if ((int)servantInPlayerProperty.HeroLevel <= servantSkillLevel + ConstValue.SpellLevelLimitList.Value[i])
            {
                continue;
            }
            // The cost row is chosen by the current skill level, and within it by the slot index.
            int needZhenQi = ViSealedDB<LevelStruct>.Data(servantSkillLevel).SkillCostNodeList[i].NeedZhenqi;
            if (Player.LocalPlayer.Property.ZhenQi.Value < needZhenQi)
            {
                continue;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// 判断是否能开元分
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    /// <returns></returns>
    public bool ServantYuanFenActiveEnable(ReceiveDataServantInPlayerProperty servantInPlayerProperty, bool popTip = false)
    {
        // A fate entry can be activated when every hero it names is owned and the servant's
        // matching HeroFateList entry is still 0. The first such entry returns true.
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data((int)servantInPlayerProperty.TemplateID);
        FateStruct fateStruct = ViSealedDB<FateStruct>.Data(heroStruct.FateID.Value);
        for (int i = 0; i < fateStruct.HeroFateNodeList.Length; ++i)
        {
            FateStruct.HeroFateNode heroFateNode = fateStruct.HeroFateNodeList[i];
            bool allServantHave = true;
            // An entry whose first hero ID is not positive is treated as unusable, whatever
            // follows it. Zero IDs later in the list are skipped.
            if(heroFateNode.FateHeroList[0] > 0)
            {
                for (int j = 0; j < heroFateNode.FateHeroList.Length; ++j )
                {
                    int heroId = heroFateNode.FateHeroList[j];
                    if (heroId > 0 && null == LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroId))
                    {
                        allServantHave = false;
                        break;
                    }
                }
            }
            else
            {
                allServantHave = false;
            }
            // HeroFateList is indexed in step with HeroFateNodeList, so it needs at least as many
            // entries.
            if (allServantHave && servantInPlayerProperty.HeroFateList[i].Property.Value == 0)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// 武将培养，判断是否可以培养
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    /// <param name="PlantType"> 0， 完美培养   1， 金币培养 </param>
    /// <returns></returns>
    public bool ServantDevelopEnable(ServantInPlayerProperty servantInPlayerProperty, byte PlantType = 0 , uint count = 1, bool popTip = false)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_DEVELOP,false))
        {
            return false;
        }
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        // Row key is (DefinitionType + 1) * 1000 + player level, for example type 2 at level 45
        // reads 3045.
        int developStructId = (heroStruct.DefinitionType + 1) * 1000 + (int)Player.LocalPlayer.Property.Level;
        HeroDevelopStruct heroDevelopStruct = ViSealedDB<HeroDevelopStruct>.Data(developStructId);

        // Full means every attribute with a positive PropertyID has reached its maximum. A row
        // with no such attribute counts as full, so development is refused.
        bool isFull = true;
        for (int i = 0; i < heroDevelopStruct.AttributeNodeList.Length; ++i)
        {
            HeroDevelopStruct.AttributeNode attributeNode = heroDevelopStruct.AttributeNodeList[i];
            if(attributeNode.PropertyID.Value>0)
            {
                PlantProperty plantProperty = servantInPlayerProperty.PlantPropertyList[i];
                if(plantProperty.PropertyValue < attributeNode.MaxAttributeValue)
                {
                    isFull = false;
                    break ;
                }
            }
           
        }

        // Checks after the lock: not full, then (for PlantType other than 0) YuanBao, then develop
        // items.
        if(isFull)
        {
            if(popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(569).Name);
            }

            return false;
        }
        
        int haveCount = LocalPlayerControler.Instance.GetItemCount((uint)ConstValue.DevelopItemId.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
        int needCount = 0;
        // count multiplies the per-use cost. For example, with a configured cost of 5 per use,
        // count 10 needs 50 items.
        if (PlantType == 0)
        {
            needCount = (int)(ConstValue.WholePlantNeedItem.Value * count);
        }
        else
        {
            needCount = (int)(ConstValue.HalfPlantNeedItem.Value * count);

            // Only the non-zero PlantType also costs YuanBao, checked before the items.
            int needMoneyCount = (int)(ConstValue.HalfPlantNeedMoney.Value * count);
            if (needMoneyCount > Player.LocalPlayer.Property.YuanBao.Value)
            {
                if (popTip)
                {
                    // The VIP tip gets the next VIP level and the YuanBao shortfall, for example a
                    // need of 300 against 120 held passes 180.
                    int vipLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, vipLevel, needMoneyCount - (int)LocalPlayerControler.Instance.LocalPlayer.Property.YuanBao.Value);
                }
                return false;
            }
        }

        if (needCount > haveCount)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(568).Name);
            }
            return false;

        }

        return true;
    }

    /// <summary>
    /// 装备，只要能推荐一件就为true
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    /// <returns></returns>
    public bool ServantEquipEnable(ReceiveDataServantInPlayerProperty servantInPlayerProperty)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP,false))
        {
            return false;
        }

        // True as soon as any slot index from 0 to ReceiveDataServantEquipList.Count - 1 has
        // something better or wearable.
        for (int i = 0; i < ReceiveDataServantEquipList.Count; ++i)
        {
            if (ServantHasBetterEquip(servantInPlayerProperty, i))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 英雄是否拥有可穿戴的装备
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    /// <returns></returns>
    public bool ServantHasBetterEquip(ReceiveDataServantInPlayerProperty servantInPlayerProperty, int equipSlot)
    {
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID.Value);
        List<int> EquipSuitList = ConstValue.DefinitionTypeEquipSuit.Value;
        // The servant's DefinitionType picks the equip suit it may wear. Slot index + 1 is the
        // equip position type used for bag and compose lookups.
        int equipSuit = EquipSuitList[heroStruct.DefinitionType];

        // HeroEquipList is indexed by slot, so equipSlot must be a valid index into it.
        ReceiveDataServantEquip receiveDataServantEquip = servantInPlayerProperty.HeroEquipList[equipSlot];

        //若该位置已有装备
        if (receiveDataServantEquip.EquipID.Value > 0)
        {
            ReceiveDataEquipProperty receiveEquipProperty =
                AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)receiveDataServantEquip.EquipID.Value);

            // A worn EquipID with no matching bag item is logged and treated as nothing better.
            if(null == receiveEquipProperty)
            {
                HayDebug.LogError("装备数据异常::::::::::::" + receiveDataServantEquip.EquipID.Value);
                return false;
            }

            EquipStruct equipInSlot = ViSealedDB<EquipStruct>.Data(receiveEquipProperty.TemplateID.Value);
            int rank = equipInSlot.EquipRankValue;
            //取出该英雄对应部位的装备，若比穿着的好，返回true
            List<ReceiveDataEquipProperty> receiveDataEquipProperties =
                AllWndInstance.Instance.UIServantWndInstance.GetNotEquipListFromBagByType(equipSlot + 1,equipSuit);
            // Better means a strictly higher EquipRankValue than the worn item. An equal rank does
            // not count.
            for (int i = 0; i < receiveDataEquipProperties.Count; i++)
            {
                EquipStruct equip = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperties[i].TemplateID.Value);
                if (equip.EquipRankValue > rank)
                {
                    return true;
                }
            }

            //可以打造的装备，若比穿着的好，返回true
            List<ReceiveDataItemProperty> receiveDataItemPropertiesCompose =
                AllWndInstance.Instance.UIServantEquipRecommendInstance.GetComposeEquipListByType(equipSlot + 1, equipSuit);
            // Composable items count through the equip they compose into (m_ComposeID), compared
            // by the same strict rank rule.
            if (receiveDataItemPropertiesCompose.Count > 0)
            {
                for (int i = 0; i < receiveDataItemPropertiesCompose.Count; ++i )
                {
                    ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(receiveDataItemPropertiesCompose[i].TemplateID.Value);
                    EquipStruct right = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
                    if (right.EquipRankValue > rank)
                        return  true;
                }
            }
        }
        //如果部位没有装备，则判断该英雄对应部位（例如弓箭手，秦素术士弓）是否有装备，有则为true；也查看是否有装备可以打造，有则为true
        else
        {
            // With the slot empty, any unworn bag item of the right position and suit counts,
            // regardless of rank.
            List<ReceiveDataEquipProperty> receiveDataEquipProperties =
                AllWndInstance.Instance.UIServantWndInstance.GetEquipListFromBagByType(equipSlot + 1, equipSuit);
            if (receiveDataEquipProperties.Count > 0)
            {
                for (int i = 0; i < receiveDataEquipProperties.Count; i++ )
                {
                    if (receiveDataEquipProperties[i].EquipHero.Value == 0)
                    {
                        EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperties[i].TemplateID.Value);
                        if (equipStruct.EquipSuitID == equipSuit)
                            return true;
                    }
                }
                
            }

            // Failing that, any composable equip for the slot is enough.
            List<ReceiveDataItemProperty> receiveDataItemProperties =
                AllWndInstance.Instance.UIServantEquipRecommendInstance.GetComposeEquipListByType(equipSlot + 1, equipSuit);
            if (receiveDataItemProperties.Count > 0)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 获取，武将是否有可操作项
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    /// <returns></returns>
    public bool ServantOperateEnable(ReceiveDataServantInPlayerProperty servantInPlayerProperty)
    {
        // Checks run in this order and stop at the first success: equip, star up, rank up, fate,
        // magic star up, magic rank up. None of them pops a tip.
        if (ServantEquipEnable(servantInPlayerProperty))
        {
            return true;
        }
            
        if(ServantStarUpEnable((ServantInPlayerProperty)servantInPlayerProperty) > 0)
        {
            return true;
        }
            
        if(ServantRankUpEnable((ServantInPlayerProperty)servantInPlayerProperty))
        {
            return true;
        }
            
        if(ServantYuanFenActiveEnable(servantInPlayerProperty))
        {
            return true;
        }
            
        if (AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicStarUpEnable((ServantInPlayerProperty)servantInPlayerProperty, false) > 0)
        {
            return true;
        }
            
        if (AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicRankUpEnable((ServantInPlayerProperty)servantInPlayerProperty, false) > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns up to limitCount servants with the highest FightPower, keyed by TemplateID. With
    /// fewer servants, all are returned; servants sharing a TemplateID keep only the later one.
    /// </summary>
    public Dictionary<uint, ReceiveDataServantInPlayerProperty> TopFightPowerServantList(int limitCount = 4)
    {
        List<ReceiveDataServantInPlayerProperty> sortList = new List<ReceiveDataServantInPlayerProperty>();
        foreach(var servant in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            sortList.Add(servant.Property);
        }

        // Descending order. List.Sort is unstable, so which of several tied servants makes the cut
        // is not fixed.
        sortList.Sort(delegate(ReceiveDataServantInPlayerProperty s1, ReceiveDataServantInPlayerProperty s2)
        {
            return s2.FightPower.Value.CompareTo(s1.FightPower.Value);
        });

        Dictionary<uint, ReceiveDataServantInPlayerProperty> outList = new Dictionary<uint, ReceiveDataServantInPlayerProperty>();
        
        // Example: limitCount 4 with 6 servants keeps sorted entries 0 to 3; with 2 servants it
        // keeps both.
        for(int i = 0; i < limitCount; ++i)
        {
            if(sortList.Count > i)
            {
                outList[sortList[i].TemplateID.Value] = sortList[i];
            }
        }
        return outList;
    }
    /// <summary>
    /// 武将，是否有可操作项
    /// </summary>
    /// <returns></returns>
    public bool ServantOperateEnable()
    {
        //根据战斗力排序，如果是前四再检查
        Dictionary<uint, ReceiveDataServantInPlayerProperty> sortList = TopFightPowerServantList(4);

        // Walks every hero row with a positive ID. Owned heroes count only if they are in the top
        // four by fight power. Unowned heroes are checked for recruitment. The first hit returns
        // true.
        foreach (HeroStruct heroStruct in ViSealedDB<HeroStruct>.Datas)
        {
            int servantId = heroStruct.ID;
            if (servantId > 0)
            {
                // A null result means the hero is not owned, which sends it to the recruit check.
                ReceiveDataServantInPlayerProperty serPlayerProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantId);
                if (null != serPlayerProperty)
                {
                    //如果不是战力前四，跳过
                    if (!sortList.ContainsKey((uint)servantId))
                    {
                        continue;
                    }
                    if (ServantOperateEnable(serPlayerProperty))
                    {
                        return true;
                    }
                }
                else
                {
                    // Recruitment is checked for every unowned hero, with no fight-power filter.
                    if (ServantRecruitEnable(servantId))
                    {
                        return true;
                    }
                }
            }
        }
        
        return false;
    }

    /// <summary>
    /// 真田秘术是否可操作
    /// </summary>
    /// <returns></returns>
    public bool MentalIsOperateEnable()
    {
        // Books are split by EquipHero: 0 means unequipped, anything else is the template ID of
        // the servant wearing it.
        List<MentalBookProperty> equippedList = new List<MentalBookProperty>();
        List<MentalBookProperty> unEquippedList =   new List<MentalBookProperty>();

        foreach (var mental in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
        {
            MentalBookProperty mentalBook = (MentalBookProperty)mental.Value.Property;
            if (mentalBook.EquipHero  == 0)
            {
                unEquippedList.Add(mentalBook);
            }
            else
            {
                equippedList.Add(mentalBook);
            }

        }

        int i = 0;
        // With nothing equipped yet, any owned servant meeting the first slot's level and VIP
        // limits makes an equip action possible.
        if(equippedList.Count == 0 && unEquippedList.Count > 0)
        {

            //该玩家没有已装配的秘术 
            for ( i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; i++)
            {
                int servantID = (int)Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array[i].Property.TemplateID.Value;
                ReceiveDataServantInPlayerProperty servantInPlayer = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantID);
                //遍历武将，找到一个等级 和 VIP 都满足需求的位置，表明可以装配 
                int index = 0;
                // Index 0 is the first slot's limits; only that slot is checked in this pass.
                if (servantInPlayer.HeroLevel.Value >= ConstValue.MentalBookLevelLimit.Value[index] && (int)Player.LocalPlayer.Property.VIPLevel >= ConstValue.MentalBookVipLimit.Value[index])
                {
                    return true;
                }
            }
            
        }

        //遍历已装配的秘术
        for ( i = 0; i < equippedList.Count; ++i )
        {
            // This servant must be found by template ID, or the member access throws. A servant
            // wearing several books is scanned once per book.
            int servantID = (int)equippedList[i].EquipHero;
            ReceiveDataMentalBookList onEquippedMentalBooks = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantID).HeroMentalBookList;
            //遍历未装配的秘术
            for ( int j = 0; j < unEquippedList.Count; ++j)
            {
                //获取未装配的秘术详细信息
                MentalBookStruct mentalBookStructUnEquipped = ViSealedDB<MentalBookStruct>.Data(unEquippedList[j].TemplateID);
                int haveEquipedLength =  0;
                //获取已装配的秘术同类型中，品阶最高的秘术
                MentalBookStruct mentalBookStruct = null;
                // Six mental-book slots are scanned. Slots above the servant's level or the
                // player's VIP limit are skipped and not counted in haveEquipedLength.
                for(int k = 0; k < 6 ;k++)
                {
                    //先判断时候达到了级别限制
                    if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantID).HeroLevel.Value < ConstValue.MentalBookLevelLimit.Value[k] ||
                        (int)Player.LocalPlayer.Property.VIPLevel < ConstValue.MentalBookVipLimit.Value[k])
                    {
                        continue;
                    }
                    // A filled slot returns true at once if the unequipped book outranks it. A
                    // filled slot with the same PropertyID is recorded and ends the scan.
                    if (onEquippedMentalBooks[k].MentalID != 0)
                    {
                        haveEquipedLength ++;
                        MentalBookStruct mentalbook = LocalPlayerControler.Instance.GetMentalBookStruct((uint)onEquippedMentalBooks[k].MentalID);

                        //级别高于装备中的级别，则可装备升级
                        if (mentalBookStructUnEquipped.MentalRankValue > mentalbook.MentalRankValue)
                        {
                            return true;
                        }

                        // Only the PropertyID is compared. A same-type book of equal or lower rank
                        // blocks the fallback below.
                        if(mentalBookStructUnEquipped.PropertyID.Value == mentalbook.PropertyID.Value)
                        {
                            mentalBookStruct = mentalbook;
                            break;
                        }
                    }
                }

                //级别低于装备中的级别，无法升级，若该类型秘术不在已装备中，则可升级
                if (mentalBookStruct == null)
                {
                    // Because locked slots are skipped, haveEquipedLength reaches 6 only when all
                    // six slots are unlocked and filled. With fewer, a book of a type not yet worn
                    // counts as equippable.
                    if (haveEquipedLength < 6)
                        return true;
                }
                
            }
        }
        
        return false;
    }


    #region 缓存-小人

    /// <summary>
    /// Returns null when the prefab name has not been cached; TryGetValue leaves avatar at null in
    /// that case.
    /// </summary>
    public GameObject GetCachedServantAvatar(string prefabName)
    {
        GameObject avatar = null;
        if (ServantGameObjects.TryGetValue(prefabName, out avatar))
            return avatar;

        return avatar;
    }

    /// <summary>
    /// Null objects are ignored, so null is never stored. A second object for the same name
    /// replaces the first.
    /// </summary>
    public void CacheServantAvatar(string prefabName, GameObject avatarObj)
    {
        if (avatarObj != null)
        {
            ServantGameObjects[prefabName] = avatarObj;
        }
    }

    /// <summary>
    /// Removes the entries only; the GameObjects themselves are not destroyed here.
    /// </summary>
    public void ClearCachedServantAvatar()
    {
        ServantGameObjects.Clear();
    }

    #endregion

    /// <summary>
    /// Builds one entry per fate node, mapping each required ID to whether the requirement is met.
    /// Type 1 reads hero nodes, type 2 reads equip nodes, and any other type returns an empty list.
    /// </summary>
    public List<ServantFateData> ServantFateList(uint servantTemplateId, int fateType)
    {
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantTemplateId);
        int fateId = heroStruct.FateID.Value;
        List<ServantFateData> servantFateDatas = new List<ServantFateData>();
        FateStruct fateStruct = ViSealedDB<FateStruct>.Data(fateId);
        if (1 == fateType)
        {
            for (int i = 0; i < fateStruct.HeroFateNodeList.Length; ++i)
            {
                Dictionary<int, bool> FateDict = new Dictionary<int, bool>();
                FateStruct.HeroFateNode equipFateNode = fateStruct.HeroFateNodeList[i];
                for (int j = 0; j < equipFateNode.FateHeroList.Length; ++j)
                {
                    int needServantId = equipFateNode.FateHeroList[j];
                    // Zero IDs are skipped. A hero ID listed twice keeps a single dictionary
                    // entry.
                    if (needServantId > 0)
                    {
                        bool isOwn = true;
                        ReceiveDataServantInPlayerProperty servantProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(needServantId);
                        if (null == servantProperty)
                        {
                            isOwn = false;
                        }
                        FateDict[needServantId] = isOwn;
                    }
                }

                // Nodes naming no positive ID produce no entry, so output indices need not match
                // node indices.
                if (FateDict.Count > 0)
                {
                    ServantFateData servantFateData = new ServantFateData();
                    servantFateData.FateType = fateType;
                    servantFateData.HeroFateNode = equipFateNode;
                    servantFateData.ItemList = FateDict;
                    servantFateDatas.Add(servantFateData);
                }
            }
        }
        else if (2 == fateType)
        {
            for (int i = 0; i < fateStruct.EquipFateNodeList.Length; ++i)
            {
                Dictionary<int, bool> FateDict = new Dictionary<int, bool>();
                FateStruct.EquipFateNode equipFateNode = fateStruct.EquipFateNodeList[i];
                int needEquipId = equipFateNode.uiEquipID;
                if (needEquipId > 0)
                {
                    // An equip counts as owned only if some bag copy of that template has
                    // EquipHero equal to this servant's template ID.
                    bool isOwn = false;
                    List<ReceiveDataEquipProperty> receiveDataEquipProperties = GetEquipListFromBagByTemplateId(needEquipId);
                    for (int j = 0; j < receiveDataEquipProperties.Count; ++j)
                    {
                        if (receiveDataEquipProperties[j].EquipHero.Value == servantTemplateId)
                        {
                            isOwn = true;
                            break;
                        }
                    }
                    FateDict[needEquipId] = isOwn;
                }

                if (FateDict.Count > 0)
                {
                    ServantFateData servantFateData = new ServantFateData();
                    servantFateData.FateType = fateType;
                    servantFateData.EquipFateNode = equipFateNode;
                    servantFateData.ItemList = FateDict;
                    servantFateDatas.Add(servantFateData);
                }
            }
        }

        return servantFateDatas;

    }

    /// <summary>
    /// 武将属性改变描述
    /// </summary>
    /// <param name="oldServantInPlayerProperty"></param>
    /// <param name="newServantInPlayerProperty"></param>
    /// <returns></returns>
    public string ServantPropertyChangeDesc(ServantInPlayerProperty oldServantInPlayerProperty, ServantInPlayerProperty newServantInPlayerProperty)
    {
        string changeDesc = string.Empty;

        // Only the attributes in this configured list are compared, in list order, producing one
        // line per changed attribute.
        List<int> attrList = ConstValue.ServantPropertyChangeTipAtrrList.Value;

        for(int i = 0; i < attrList.Count; ++i)
        {
            // The difference is new minus old, read through the same helper for both, so a
            // positive value means the attribute rose.
            float diff = BattlePropertyHelper.GetValue((PropertyIndex)attrList[i], newServantInPlayerProperty.BattleProperty, newServantInPlayerProperty.BaseBattleProperty) - 
                BattlePropertyHelper.GetValue((PropertyIndex)attrList[i], oldServantInPlayerProperty.BattleProperty, oldServantInPlayerProperty.BaseBattleProperty);

            int uiId = 0;

            // Rises and drops use different text rows. A zero difference adds no line.
            if(diff > 0)
            {
                uiId = 1551;
            }
            else if(diff < 0)
            {
                uiId = 1552;
            }
            // The cast truncates toward zero, so -12.7 is shown as -12. Each line ends with a
            // newline, including the last.
            if(uiId > 0)
            {
                //提升了XXX：+100
                changeDesc += string.Format(ViSealedDB<UITextStruct>.Data(uiId).Name, 
                    AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrList[i]),
                    AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrList[i], (int)diff)) + "\n";
            }
        }
        
        return changeDesc;
    }

    /// <summary>
    /// The setter pushes the flag to the component, so it needs AddReference to have run.
    /// </summary>
    public bool show3DServant
    {
        get { return _bShow3DServant; }
        set
        {
            _bShow3DServant = value;
            Comp.SetShow3DServant(_bShow3DServant);
        }
    }

    /// <summary>
    /// The text row is picked from DefinitionType 0 to 3 and from whether ATKType is 0. Any other
    /// DefinitionType gives an empty string.
    /// </summary>
    public string TypeDesc(HeroStruct heroStruct)
    {
        string typeText = String.Empty;
        if (heroStruct.DefinitionType == 0)
        {
            if (heroStruct.ATKType == 0)
            {
                typeText = ViSealedDB<UITextStruct>.Data(1210).Name;
            }
            else
            {
                typeText = ViSealedDB<UITextStruct>.Data(1211).Name;
            }
        }
        else if (heroStruct.DefinitionType == 1)
        {
            if (heroStruct.ATKType == 0)
            {
                typeText = ViSealedDB<UITextStruct>.Data(1212).Name;
            }
            else
            {
                typeText = ViSealedDB<UITextStruct>.Data(1213).Name;
            }
        }
        else if (heroStruct.DefinitionType == 2)
        {
            if (heroStruct.ATKType == 0)
            {
                typeText = ViSealedDB<UITextStruct>.Data(1214).Name;
            }
            else
            {
                typeText = ViSealedDB<UITextStruct>.Data(1215).Name;
            }
        }
        else if (heroStruct.DefinitionType == 3)
        {
            if (heroStruct.ATKType == 0)
            {
                typeText = ViSealedDB<UITextStruct>.Data(1216).Name;
            }
            else
            {
                typeText = ViSealedDB<UITextStruct>.Data(1217).Name;
            }
        }
        return typeText;
    }

    /// <summary>
    /// 英雄的升星属性表
    /// </summary>
    /// <param name="TemplateID">英雄ID</param>
    /// <param name="starLevel">英雄星级，注意：升星页面的索引是当前星级</param>
    /// <returns></returns>
    public HeroStarStruct ServantStarUpStruct(int TemplateID, int starLevel = 0)
    {
        // Key is TemplateID * 1000 + starLevel, for example hero 1005 at star 2 reads 1005002.
        return ViSealedDB<HeroStarStruct>.Data(TemplateID * 1000 + starLevel);
    }

    /// <summary>
    /// 获取英雄下一级升级需求值
    /// </summary>
    /// <param name="TemplateID">英雄ID</param>
    /// <param name="starLevel">英雄星级，注意：升星页面的索引是当前星级</param>
    /// <returns></returns>
    public int GetServantNeedChipCount(int TemplateID, int starLevel = 0)
    {
        // At or above the star cap there is no next step, so the requirement is 0 and no row is
        // read.
        if (starLevel >= ConstValue.ServantStarUpMax.Value)
        {
            return 0;
        }
        HeroStarStruct heroStarStruct = ServantStarUpStruct(TemplateID, starLevel);
        return heroStarStruct.HeroChipMax;
    }

    /// <summary>
    /// 显示星级数量
    /// </summary>
    /// <param name="starLevel"></param>
    /// <returns></returns>
    public int ServantShowStar(int starLevel)
    {
        // Wraps the star level into groups of ServantStarShowMax. With a group size of 5, star 7
        // shows 2 and star 5 shows 5. Star 0 shows 0, because C# remainder keeps the sign of -1.
        return (starLevel - 1) % ConstValue.ServantStarShowMax.Value + 1;
    }

    /// <summary>
    /// 显示阶级
    /// </summary>
    /// <param name="starLevel"></param>
    /// <returns></returns>
    public int ServantShowRank(int starLevel)
    {
        // The group number is offset by 2. With a group size of 5, stars 1 to 5 give rank 2 and
        // stars 6 to 10 give rank 3.
        return (starLevel - 1) / ConstValue.ServantStarShowMax.Value + 2;
    }
    
    /// <summary>
    /// Filters owned servants by their hero row's DefinitionType. The list keeps the player's list
    /// order unless sortByPower is set.
    /// </summary>
    public List<ReceiveDataServantInPlayerProperty> GetServantsByDefinitionType(int definitionType, bool sortByPower = false)
    {
        List<ReceiveDataServantInPlayerProperty> outList = new List<ReceiveDataServantInPlayerProperty>();
        foreach (var servantNode in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantNode.Property.TemplateID.Value);
            if (heroStruct.DefinitionType == definitionType)
            {
                outList.Add(servantNode.Property);
            }       
        }
        //如果传入参数要求排序
        if (sortByPower)
        {
            // Sorts descending by FightPower; the order among ties is not fixed.
            outList.Sort(ServantSortByPower);
        }
        return outList;
    }

    /// <summary>
    /// Comparer for descending FightPower: higher power sorts first, and equal power returns 0.
    /// </summary>
    int ServantSortByPower(ReceiveDataServantInPlayerProperty a, ReceiveDataServantInPlayerProperty b)
    {
        if (a.FightPower.Value > b.FightPower.Value)
            return -1;
        if (a.FightPower.Value < b.FightPower.Value)
            return 1;

        return 0;
    }

    /// <summary>
    /// 判断是否是初始英雄，新手不用控制进阶  升星  元分
    /// </summary>
    /// <param name="property"></param>
    /// <returns></returns>
    public bool IsInitialServant(ServantInPlayerProperty property)
    {
        // A servant counts as initial only while its level and rank are both at most 1 and its
        // star does not exceed the hero row's starting StarValue.
        if (property.HeroLevel > 1)
        {
            return false;
        }

        if (property.HeroRank > 1)
        {
            return false;
        }

        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(property.TemplateID);
        if (property.HeroStar > heroStruct.StarValue)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// PlayerPrefs key under which the servant list sort choice is kept between sessions.
    /// </summary>
    public readonly string PPK_SERVANT_LIST_SORT_INDEX = "ServantListSort";
    /// <summary>
    /// -1 marks "not loaded yet". The first read replaces it with the stored value.
    /// </summary>
    private int _currentSort = -1;

    /// <summary>
    /// The value is read lazily from PlayerPrefs on first access, defaulting to 2 when nothing is
    /// stored. Setting it writes through at once.
    /// </summary>
    public int currentSort
    {
        get
        {
            if (_currentSort == -1)
            {
                _currentSort = PlayerPrefs.GetInt(PPK_SERVANT_LIST_SORT_INDEX, 2);
            }
            return _currentSort;
        }
        set
        {
            _currentSort = value;
            // The backing field is assigned before saving, since SaveServantSortIndex writes
            // _currentSort.
            SaveServantSortIndex();
        }
    }

    /// <summary>
    /// 保存排序索引
    /// </summary>
    public void SaveServantSortIndex()
    {
        // Writes through Unity's PlayerPrefs; Unity decides when this reaches disk unless
        // PlayerPrefs.Save is called.
        PlayerPrefs.SetInt(PPK_SERVANT_LIST_SORT_INDEX, _currentSort);
    }

    /// <summary>
    /// Copies every owned servant into a new list and sorts it by descending FightPower, so the
    /// player's own list keeps its order.
    /// </summary>
    public List<ServantInPlayerProperty> ServantListSortByFight()
    {
        List<ServantInPlayerProperty> sortList = new List<ServantInPlayerProperty>();
        for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; ++i)
        {
            sortList.Add((ServantInPlayerProperty)Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property);
        }
        sortList.Sort(SortByFightPower);
        return sortList;
    }

    /// <summary>
    /// Comparer for descending FightPower: higher power sorts first, and ties return 0.
    /// </summary>
    int SortByFightPower(ServantInPlayerProperty a, ServantInPlayerProperty b)
    {
        if (a.FightPower > b.FightPower)
        {
            return -1;
        }
        else if (a.FightPower < b.FightPower)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// True only when all three hold: player level below 13, more than 8 servants owned, and the
    /// template is one of the four listed IDs.
    /// </summary>
    public bool GuideNeedPopToTop(int servantTemplateId)
    {
        if(Player.LocalPlayer.Level >= 13)
        {
            return false;
        }

        if(LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count <= 8)
        {
            return false;
        }

        // Exact matches against fixed template IDs; any other servant returns false even when the
        // first two conditions pass.
        return servantTemplateId == 1001 || servantTemplateId == 1003 || servantTemplateId == 1011 || servantTemplateId == 1027;
    }
}
