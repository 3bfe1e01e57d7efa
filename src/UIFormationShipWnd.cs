/*
 * Runs the combination skill slot bar of the formation window: a row of THREE_FRIENDSHIP_SLOT_NUM
 * slot roots plus a pop-up scroll list of all the player's ship skills. UISpellList holds the
 * working slot assignment. ResetDicList seeds it from BattleShipSkillMgr's on-fight list, list
 * clicks, slot clicks and drag swaps edit it, and SynChronousData writes it back. Most edits end
 * in Init(false), which redraws the slot icons and the list from UISpellList without reseeding it.
 * IsHide records whether the list is closed and drives the background and tweens.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIFormationShipWnd : MonoBehaviour
{
    private UIScrollViewExt _scrollView;

    private GameObject ScrollNode, BgBtn;

    /// <summary>
    /// Holds one root per slot, filled by InitRootItem from Hongqi/SkillRoot{i}.
    /// </summary>
    private GameObject[] _GameObjRoot = new GameObject[BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM];

    private string PrefabName = "formationItem";

    private SpaceStruct _space;
    // 决定背景是否为副本还是其它文字1=普通副本
    public BattleFormationType battleFormationType;

    /// <summary>
    /// True while the skill list is closed; the list starts closed.
    /// </summary>
    private bool IsHide = true;

    /// <summary>
    /// Maps each slot index to its skill, with null for an empty slot. ResetDicList fills every
    /// index, and InitRootItem and the click handlers index it directly, so it must have run at
    /// least once before Init(false).
    /// </summary>
    private Dictionary<int, SpellStruct3> UISpellList = new Dictionary<int, SpellStruct3>();

    /// <summary>
    /// Caches the slot root world positions on the first press; dropped icons are matched against
    /// these.
    /// </summary>
    private Dictionary<int, Vector3> RootObjList = new Dictionary<int, Vector3>();

    private GameObject PressedObj;

    /// <summary>
    /// Set while a filled slot is held, so that Update drags its icon with the pointer.
    /// </summary>
    private bool PressBegin = false;
    /// <summary>
    /// Subscription to the space servant list; each update calls Init(false).
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _ServantListUpdate = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// ResetDicList选项是用于区分此方法是否需要在未上合体技第一次初始化或者在返回时从合体技钻出时调用
    /// 这个变量控制在点击合体技界面时候重新构造内容列表.
    /// 注意，如果从备战界面或者设置界面返回到同一个主界面时候，合体技的dict依旧存存在在C#代码中而没有消失，所以需要重构
    /// </summary>
    /// <param name="ResetDic"></param>
    public void Init(bool ResetDic = true)
    {
        // The window stays hidden when the player has no ship skills at all.
        List<SpellStruct3> ShipSkills = LocalPlayerControler.Instance.GetAllShipSpells();
        _space = ViSealedDB<SpaceStruct>.Data(AllWndInstance.Instance.FormationWndInstance.levelId);
        //没有开启合体技
        if (ShipSkills.Count == 0)
        {
            gameObject.SetActive(false);
            return;
        }
        //获取控件
        ScrollNode = transform.Find("SkillList/ScrollView").gameObject;
        BgBtn = transform.Find("bg").gameObject;
        //监听点击背景按钮，隐藏技能列表
        Transform closeBtnTransform = transform.Find("SkillList/CloseBtn");

        // Without a dedicated close button, a background click closes the list; with one,
        // InitLisener wires that button to BackOnclick instead.
        if (closeBtnTransform == null)
        {
            UIEventListener.Get(BgBtn).onClick = this.OnClick_HideSkillList;
        }

        if (IsHide)
        {
            BgBtn.SetActive(false);
        }
        else
        {
            BgBtn.SetActive(true);
        }

        // Passing false keeps unsaved slot edits, while true reloads them from BattleShipSkillMgr.
        if (ResetDic)
        {
            ResetDicList();
        }

        // This order matters: slot icons need UISpellList filled, and the list marks equipped
        // items against it.
        InitRootItem();

        InitLisener();

        InitScrollView();

    }
    void InitLisener()
    {
        // Servant list changes refresh the view without discarding slot edits.
        Player.LocalPlayer.Property.SpaceServantPropertyList.CallbackList.Attach(_ServantListUpdate, _OnServantListUpdate);
        Transform closeBtnTransform = transform.Find("SkillList/CloseBtn");
        if (closeBtnTransform != null)
            UIEventListener.Get(closeBtnTransform.gameObject).onClick = this.BackOnclick;
    }

    void _OnServantListUpdate(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        Init(false);
    }

    private void ResetDicList()
    {
        UISpellList.Clear();
        // Slots beyond the on-fight list get null; for example, two on-fight skills with three
        // slots give {0:A,1:B,2:null}.
        List<SpellStruct3> ShipSkills = BattleShipSkillMgr.Instance.OnFightFriendShip;
        for (int i = 0; i < BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM; i++)
        {
            if (ShipSkills.Count > i && ShipSkills[i] != null)
            {
                // Dictionary.Add throws on a duplicate key, which is why the map is cleared first.
                UISpellList.Add(i, ShipSkills[i]);
            }
            else
            {
                UISpellList.Add(i, null);
            }
        }
    }
    /// <summary>
    /// 初始化界面上一排合体技
    /// </summary>
    void InitRootItem()
    {
        for (int i = 0; i < BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM; i++)
        {
            // Roots are found by index suffix, as in Hongqi/SkillRoot0; PressRootSkillBtn and
            // ClickButton parse that digit back from the object name.
            _GameObjRoot[i] = transform.Find("Hongqi/SkillRoot" + i).gameObject;
            Transform _root = _GameObjRoot[i].transform;
            UIEventListener.Get(_GameObjRoot[i]).onClick = ClickButton;
            // Press drives the drag swap, while click opens the list or clears the slot.
            UIEventListener.Get(_GameObjRoot[i]).onPress = this.PressRootSkillBtn;
          
            // In the WuDaoHui formation, a slotted skill already used there is removed from
            // UISpellList and shown with the empty-slot texture.
            if (AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_WUDAOHUI)
            {
                if (UISpellList[i] != null && !IsWudaoHuiOnFight(UISpellList[i].ID))
                {
                    _root.Find("Icon1").GetComponent<UITexture>().textureName = SysInfosVars.GetPNGFileName(UISpellList[i].IconName);
                }
                else
                {
                    if (UISpellList[i] != null && IsWudaoHuiOnFight(UISpellList[i].ID))
                    {
                        UISpellList[i] = null;
                    }
                    _root.Find("Icon1").GetComponent<UITexture>().textureName = SysInfosVars.GetPNGFileName("HetijiDi"); 
                }
            }
            else
            {
                if (UISpellList[i] != null)
                {
                    _root.Find("Icon1").GetComponent<UITexture>().textureName = SysInfosVars.GetPNGFileName(UISpellList[i].IconName);
                }
                else
                {
                    _root.Find("Icon1").GetComponent<UITexture>().textureName = SysInfosVars.GetPNGFileName("HetijiDi");
                }
            }
        }
    }

    /// <summary>
    /// 初始化合体技列表
    /// </summary>
    void InitScrollView()
    {
        // The title shows the on-fight count out of the slot count, taken from BattleShipSkillMgr
        // rather than from UISpellList.
        List<SpellStruct3> ShipSkills = LocalPlayerControler.Instance.GetAllShipSpells();
        transform.Find("SkillList/titleLabel").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.GetData(102360).Name, BattleShipSkillMgr.Instance.OnFightFriendShip.Count, BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM);

        // The scroll view is created once, and later calls reuse it.
        if (_scrollView == null)
        {
            _scrollView = new UIScrollViewExt();
            _scrollView.CreateScrollView(ScrollNode, new Vector2(409, 102), PrefabName, UIScrollView.Movement.Vertical, 1);
        }

        List<Transform> _itemsContanier = _scrollView.AddItem(ShipSkills.Count);
        _scrollView.DragView.GetComponent<BoxCollider>().enabled = false;
        for (int i = 0; i < _itemsContanier.Count; i++)
        {
            // Items are named formationItem{i} so that click handlers can map a name back to
            // ShipSkills[i]; this relies on GetAllShipSpells returning the same order each time.
            _itemsContanier[i].name = PrefabName + i;
            InitItem(_itemsContanier[i], ShipSkills[i]);
        }
    }
    /// <summary>
    /// For each friend id in the WuDaoHui used list, resolves the friend's skill at its current
    /// talent level and compares ids, returning true on the first match.
    /// </summary>
    bool IsWudaoHuiOnFight(int spellId)
    {
       foreach(ViReceiveDataArrayNode<ReceiveDataUInt32Property> node in Player.LocalPlayer.Property.WudaoUsedFriendSkillList.Array)
       {
           FriendshipProperty property = LocalPlayerControler.Instance.GetFriendByid((int)node.Property.Value);
            FriendshipStruct friendStruct = ViSealedDB<FriendshipStruct>.Data((int)node.Property.Value);
            SpellStruct3 skill = (SpellStruct3)friendStruct.FriendTalentSkillNodeList[property.TalentLevel].FriendSkill;
            if (skill.ID == spellId)
            {
                return true;
            }
       }
       return false;
    }

    /// <summary>
    /// 初始化列表元素
    /// </summary>
    void InitItem(Transform ItemTrans, SpellStruct3 spellInfo)
    {
        // Fills one list row: background by formation type, equipped state from UISpellList, name,
        // icon, damage text, and the anger value of the friend's current talent node.
        UITexture icon = ItemTrans.Find("Icon").GetComponent<UITexture>();
        UILabel desc = ItemTrans.Find("Label").GetComponent<UILabel>();
        Transform EquipedObj = ItemTrans.Find("Equip").transform;
        Transform GetedInWuDaoHui = ItemTrans.Find("Geted In WuDaoHui");
        GameObject EquipedObjBg = ItemTrans.Find("Equip").gameObject;
        UILabel name = ItemTrans.Find("Name").GetComponent<UILabel>();

        UIEventListener.Get(ItemTrans.gameObject).onClick = OnClick_SkillItem;

        // The item background is hidden for the default type and shown for Tower; other types
        // leave it as the prefab has it.
        if (battleFormationType == default(BattleFormationType))
        {
            ItemTrans.Find("Bg").gameObject.SetActive(false);
        }
        else if (battleFormationType == BattleFormationType.Tower)
        {
            ItemTrans.Find("Bg").gameObject.SetActive(true);
        }
        FriendshipStruct friendStruct;
        FriendshipProperty property;
        // Equipped here means present in the working slot map, not in BattleShipSkillMgr.
        if (UISpellList.ContainsValue(spellInfo))
        {
            EquipedObjBg.SetActive(true);
            EquipedObj.gameObject.SetActive(true);
            ItemTrans.Find("Btn").GetComponent<UISprite>().spriteName = "lananniu70";
            UILabel _label =  ItemTrans.Find("Btn").Find("Label").GetComponent<UILabel>();
            _label.text = ViSealedDB<UITextStruct>.GetData(102370).Name;//已装备
            _label.gradientTop = new Color32(255, 255, 255, 255);
            _label.gradientBottom = new Color32(223, 207, 134, 255);
            _label.effectColor = new Color32(32, 49, 66, 255);
        }
        else
        {
            EquipedObjBg.SetActive(false);
            EquipedObj.gameObject.SetActive(false);
            ItemTrans.Find("Btn").GetComponent<UISprite>().spriteName = "HuangSeAnNiu72";
            UILabel _label = ItemTrans.Find("Btn").Find("Label").GetComponent<UILabel>();
            _label.text = ViSealedDB<UITextStruct>.GetData(102380).Name;//装备
            _label.gradientTop = new Color32(89, 12, 7, 255);
            _label.gradientBottom = new Color32(133, 20, 8, 255);
            _label.effectColor = new Color32(249, 214, 85, 255);
        }

        name.text = spellInfo.Name;

        icon.textureName = SysInfosVars.GetPNGFileName(spellInfo.IconName);
        // The friend that owns this skill supplies the talent level used for the anger value
        // below.
        friendStruct = LocalPlayerControler.Instance.GetShipIdBySkill(spellInfo.ID);
        property = LocalPlayerControler.Instance.GetFriendByid(friendStruct.ID);

        desc.text = AllWndInstance.Instance.UIServantWndInstance.GetSkillDamgDesc(
             spellInfo,
             LocalPlayerControler.Instance.GetFriendSkillLevel(spellInfo.ID),

             new ServantInPlayerProperty())
             + string.Format(ViSealedDB<UITextStruct>.Data(710).Name, friendStruct.FriendTalentSkillNodeList[property.TalentLevel].BaseAngerValue);
        
        // 五道会界面无脑屏蔽掉已装备
        if (AllWndInstance.Instance.FormationWndInstance.formationType == FormationType.FORMATION_WUDAOHUI && IsWudaoHuiOnFight(spellInfo.ID))
        {
            // In WuDaoHui, an already used skill shows the used marker, hides the equipped marker
            // even if slotted, and tints every non-label widget green.
            GetedInWuDaoHui.gameObject.SetActive(true);
            //轻量切换
            EquipedObj.gameObject.SetActive(false);
            UIWidget[] w = ItemTrans.GetComponentsInChildren<UIWidget>(true);
            foreach (UIWidget item in w)
            {
                UILabel label = item.GetComponent<UILabel>();
                if (label != null)
                {
                    continue;
                }
                item.color = Color.green;
            }
        }
        else
        {
            GetedInWuDaoHui.gameObject.SetActive(false);
            if (UISpellList.ContainsValue(spellInfo))
            {
                EquipedObj.gameObject.SetActive(true);
            }
            else
            {
                EquipedObj.gameObject.SetActive(false);
            }
        }
    }

    private void OnClick_SkillItem(GameObject btn)
    {
        // Toggles a skill in UISpellList. The name suffix gives an index into ShipSkills, for
        // example formationItem3 gives 3. An unslotted skill goes into the first null slot if not
        // all slots are filled, otherwise a notice is shown; a slotted skill's slot is set to
        // null.
        List<SpellStruct3> ShipSkills = LocalPlayerControler.Instance.GetAllShipSpells();
        string name = btn.transform.name;
        int SpellCount = 0;
        // Counts the filled slots to decide whether there is room for another skill.
        for (int i = 0; i < BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM; i++)
        {
            if (UISpellList[i] != null)
            {
                SpellCount++;
            }

        }
        if (name.Contains(PrefabName))
        {
            int tmp = 0;
            if (Int32.TryParse(name.Substring(PrefabName.Length, name.Length - PrefabName.Length), out tmp))
            {
                if (!UISpellList.ContainsValue(ShipSkills[tmp]))
                {
                    if (SpellCount < BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM)
                    {
                        for (int i = 0; i < BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM; i++)
                        {
                            if (UISpellList[i] == null)
                            {
                                UISpellList[i] = ShipSkills[tmp];
                                break;
                            }
                        }
                    }
                    else
                    {
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "已装备满合体技");
                    }
                    Init(false);
                }
                else
                {
                    for (int i = 0; i < BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM; i++)
                    {
                        if (UISpellList[i] == ShipSkills[tmp])
                        {
                            UISpellList[i] = null;
                            break;
                        }
                    }
                    Init(false);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Closes an open list: restores the slot row, hides the background, and reverses the list
    /// tween, or deactivates the list when there is no tween.
    /// </summary>
    private void OnClick_HideSkillList(GameObject bg)
    {
        if (!IsHide)
        {
            ShowSkillRoots(true);
            IsHide = true;
            BgBtn.SetActive(false);
            TweenPosition tween = transform.Find("SkillList").GetComponent<TweenPosition>();
            if (tween != null)
            {
                tween.PlayReverse();
                tween.ResetToBeginning();
            }
            else
            {
                transform.Find("SkillList").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Toggles the list open or closed using the same steps as opening in ClickButton and closing
    /// in OnClick_HideSkillList.
    /// </summary>
    private void OnClick_SkillRoot(GameObject skillRoot)
    {
        if (IsHide)
        {
            ShowSkillRoots(false);
            IsHide = false;
            BgBtn.SetActive(true);
            TweenPosition tween = transform.Find("SkillList").GetComponent<TweenPosition>();
            if (tween != null)
            {
                tween.PlayForward();
                tween.ResetToBeginning();
            }
            else
            {
                transform.Find("SkillList").gameObject.SetActive(true);
            }
        }
        else
        {
            ShowSkillRoots(true);
            IsHide = true;
            BgBtn.SetActive(false);
            TweenPosition tween = transform.Find("SkillList").GetComponent<TweenPosition>();
            if (tween != null)
            {
                tween.PlayReverse();
                tween.ResetToBeginning();
            }
            else
            {
                transform.Find("SkillList").gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// 开始按压合体技button,拖动合体技img
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="pressed"></param>
    void PressRootSkillBtn(GameObject obj, bool pressed)
    {
        // A press on a filled slot starts a drag. On release, the dragged icon is compared with
        // each cached slot position, and a match within 0.1 world units swaps the two entries; for
        // example, dropping slot 0's icon on slot 2 swaps UISpellList[0] and [2]. The icon then
        // snaps back and Init(false) redraws it with the new order.
        string name = obj.name;
        int tmp = 0;
        ResSkillRootBtnPos(ref RootObjList);//保存一排初始位置key从0->1->2
        // Index 9 is the character right after "SkillRoot", so "SkillRoot2" gives 2.
        if (Int32.TryParse(name.Substring(9, 1), out tmp))
        {
            if (pressed)
            {
                if (UISpellList[tmp] != null)
                {
                    PressBegin = true;
                    PressedObj = obj;//保存自己
                }
            }
            else
            {
                // A release without a prior press on a filled slot does nothing.
                if (PressedObj == null)
                    return;
                for (int i = 0; i < RootObjList.Count; i++)
                {
                    Vector3 vec = obj.transform.Find("Icon1").position - RootObjList[i] ;
                    if (vec.magnitude < 0.1f) // 与某个键值位置接近替换
                    {
                        SpellStruct3 _temp = UISpellList[i];
                        UISpellList[i] = UISpellList[tmp];
                        UISpellList[tmp] = _temp;
                        break;
                    }
                }
                // The icon returns to its own slot position, and the redraw gives it the texture
                // of the swapped entry.
                obj.transform.Find("Icon1").position = RootObjList[tmp];
                // Restores depth 5 after Update raised it to 6 during the drag.
                PressedObj.transform.Find("Icon1").GetComponent<UITexture>().depth = 5;
                PressBegin = false;
                PressedObj = null;
                Init(false);
            }
        }
    }

    /// <summary>
    /// 更新拖动坐标.带感情的设计这俩物体不做定位实时赋值
    /// </summary>
    void Update()
    {
        if (PressBegin)
        {
            // Converts the pointer to world space through the UI camera while keeping the icon's
            // own z.
            Vector3 v = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
            PressedObj.transform.Find("Icon1").position = new Vector3(v.x, v.y, PressedObj.transform.Find("Icon1").position.z);
            PressedObj.transform.Find("Icon1").GetComponent<UITexture>().depth = 6;
        }
    }

    /// <summary>
    /// 初始化固定位置，没有位置改变合体技一排图片的时候
    /// </summary>
    /// <param name="RootObjList"></param>
    void ResSkillRootBtnPos(ref Dictionary<int, Vector3> RootObjList)
    {
        // Positions are captured once, so later presses reuse them even if the roots move.
        if (RootObjList.Count > 0)//已经排过序之类
        {
            return;
        }
        for (int i = 0; i < BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM; i++)//能上几个放几个
        {
            RootObjList[i] = _GameObjRoot[i].transform.position; // 按钮的坐标
        }
    }

    /// <summary>
    /// 合体技一排点击关闭产生一个弹出框，点击框旁边的X按钮时候关闭合体技列表，显示整个合体技重新构建。
    /// 下面代码分别处理点击背景的退出，SKillRoot退出
    /// </summary>
    /// <param name="obj"></param>
    private void ClickButton(GameObject obj)
    {
        // Handles both list item names and slot root names. List items here go straight to
        // BattleShipSkillMgr through add or remove, and the following Init() reloads UISpellList
        // from it, dropping unsaved slot edits.
        List<SpellStruct3> ShipSkills = LocalPlayerControler.Instance.GetAllShipSpells();
        string name = obj.name;
        if (name.Contains(PrefabName)) // 合体技
        {
            int tmp = 0;
            if (Int32.TryParse(name.Substring(PrefabName.Length, 1), out tmp))
            {
                if (tmp < ShipSkills.Count)
                {
                    if (!BattleShipSkillMgr.Instance.OnFightFriendShip.Contains(ShipSkills[tmp]))
                    {
                        if (BattleShipSkillMgr.Instance.AddShipSkill(ShipSkills[tmp].ID))
                        {
                            Init();
                        }
                    }
                    else
                    {
                        BattleShipSkillMgr.Instance.RemoveShipSkill(ShipSkills[tmp].ID);
                        Init();
                    }
                    return;
                }
            }
        }
        List<SpellStruct3> tmpskill = BattleShipSkillMgr.Instance.OnFightFriendShip;
        //关闭合体技一栏
        if (name.Contains("SkillRoot"))
        {
            //弹出
            #region 弹出
            if (IsHide)
            {
                ShowSkillRoots(false);
                IsHide = false;
                BgBtn.SetActive(true);
                TweenPosition tween = transform.Find("SkillList").GetComponent<TweenPosition>();
                if (tween != null)
                {
                    tween.PlayForward();
                    tween.ResetToBeginning();
                }
                else
                {
                    transform.Find("SkillList").gameObject.SetActive(true);
                }

                return;
            }
            #endregion
            int tmp = 0;
            if (Int32.TryParse(name.Substring(9, 1), out tmp))
            {
                if (UISpellList[tmp] != null)
                {
                    UISpellList[tmp] = null;      
                    Init(false);
                }
            }
        }

        //关闭整个合体技列表(如果这个界面刷新了，界面列表就会被重建出来
        if (name == "bg" && !IsHide)
        {
            // Only tweens in group 2 on this object are reset and replayed.
            TweenPosition[] tweens = transform.GetComponents<TweenPosition>();
            for (int i = 0; i < tweens.Length; i++)
            {
                if (tweens[i].tweenGroup != 2)//合体技列表主界面
                {
                    continue;
                }
                tweens[i].ResetToBeginning();
                tweens[i].PlayForward();
            }
            IsHide = true;
            transform.Find("SkillList").gameObject.SetActive(false);
            BgBtn.SetActive(false);
        }
    }
    /// <summary>
    /// When the list is open, replays this object's group 1 tweens from the start.
    /// </summary>
    public void Close()     // 在前台被摧毁的一些东西.
    {
        if (!IsHide)
        {
            TweenPosition[] tweens = transform.GetComponents<TweenPosition>();
            for (int i = 0; i < tweens.Length; i++)
            {
                if (tweens[i].tweenGroup != 1)
                {
                    continue;
                }
                tweens[i].ResetToBeginning();
                tweens[i].PlayForward();
            }
        }
    }

    /// <summary>
    /// Activates every slot root and the Hongqi row; a missing root is looked up directly under
    /// this object by SkillRoot{i}.
    /// </summary>
    private void ShowSkillRoots(bool isShow)
    {
        for (int i = 0; i < BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM; i++)
        {
            if (_GameObjRoot[i] == null)
            {
                _GameObjRoot[i] = transform.Find("SkillRoot" + i).gameObject;
            }
            _GameObjRoot[i].SetActive(true);
        }
        transform.Find("Hongqi").gameObject.SetActive(true);
    }

    /// <summary> 
    /// 同步合体技数据
    /// 用于再编号是处理ship技能顺序
    /// </summary>
    public void SynChronousData()
    {
        // Rebuilds the on-fight list from the slots in slot order, skipping empty ones; for
        // example, {0:null,1:A,2:B} gives [A,B].
        BattleShipSkillMgr.Instance.OnFightFriendShip.Clear();
        if (UISpellList.Count > 0)
        {
            for (int i = 0; i < BattleConstValue.THREE_FRIENDSHIP_SLOT_NUM; ++i)
            {
                if (UISpellList.ContainsKey(i))
                {
                    if (UISpellList[i] != null)
                    {
                        BattleShipSkillMgr.Instance.OnFightFriendShip.Add(UISpellList[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 紧急修复0000424：【崩溃】进入编组，点合体技，点返回。
    /// 1. 点击返回后界面刷新之前合体技Hide，不会导致列表那数据为空。
    /// 2. 如果不执行下面三段代码1.1和1.3可以导致启封。
    /// 3. 如果执行下面的代码猜想1.2可以导致启封。
    /// </summary>
    /// <param name="go"></param>
    private void BackOnclick(GameObject go)
    {
        // Closes the list without tweens and marks it hidden, so the next slot click reopens it.
        transform.Find("SkillList").gameObject.SetActive(false);
        BgBtn.SetActive(false);
        IsHide = true;
    }
}
