/*
 * Drives a five-ball friendship upgrade panel: it draws each ball as lit, next-to-light or grey
 * from the friend's progress value, and sends level-up, one-key and break requests to the server.
 * Every request sets the static IsSendMsg flag, and Update then polls the local friend record each
 * frame until it sees a change. It then starts timed coroutines that sparkle the affected balls,
 * float an attribute-gain label, and, on a level rollover, play the level-up effect and open the
 * tips window. The flags oneKeyLight and _InBreak lock input while a request or animation is
 * pending. Init must run first, since it loads the friend data and the ball references that every
 * other member reads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 缘分中心Item示例
/// </summary>
public class RalationCenterComponent : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance. It is set before each request and cleared by
	/// Update once the friend record changes; Init clears it only on reconnect.
	/// </summary>
	public static bool IsSendMsg = false;
    
	/// <summary>
	/// Filled by Addreferance from the children "item0" to "item4". Indexes 0 to 4 are the ball
	/// positions that IntimateExp counts against.
	/// </summary>
	private GameObject[] itemRoot = new GameObject[5];
	
	/// <summary>
	/// OnekeyLight and PopSkill are found two levels up the hierarchy in RegisterListen, and
	/// TipLabel is found as a direct child there. They stay null until RegisterListen runs.
	/// </summary>
	private GameObject OnekeyLight;
	
	private GameObject TipLabel;

    private GameObject PopSkill;

    /// <summary>
    /// ColorIndex, HeadIndex, FontColorIndex and EffectColorIndex are parallel tables of seven
    /// entries. A position found in FontColorIndex selects the icon, frame or effect at the same
    /// position in the others.
    /// </summary>
    private static string[] ColorIndex = { string.Empty, "UIITEMTEXTURE_01","UIITEMTEXTURE_02","UIITEMTEXTURE_03","UIITEMTEXTURE_04","UIITEMTEXTURE_05","UIITEMTEXTURE_06" };

    private static string[] HeadIndex = { "BaiKuang","BaiKuang", "LvKuang", "LanDi", "ZiKuang", "ChengKuang", "JinKuang" };

    /// <summary>
    /// The lookup key for all the color helpers: a skill level's ColorStr is matched against these
    /// tags by exact string equality.
    /// </summary>
    private static string[] FontColorIndex = { string.Empty,"[ffffff]", "[00ff00]", "[00ffff]", "[ff00ff]", "[fa8232]", "[ffff00]" };
    private static string[] EffectColorIndex = { "Effect_zhuzi_star_hong","Effect_zhuzi_star_hong","Effect_zhuzi_star_lv", "Effect_zhuzi_star_lan", "Effect_zhuzi_star_zi", "Effect_zhuzi_star_cheng", "Effect_zhuzi_star_huang" };

    /// <summary>
    /// Static friendship row for the current id. Update and the talent tip callback read its talent
    /// node list, indexed by talent level.
    /// </summary>
    private FriendshipStruct mStruct;
    
    /// <summary>
    /// The level row for the friend's current level, found by GetCurrentLevelItem. It supplies
    /// per-ball costs and attributes, the break item, and the team level limit.
    /// </summary>
    private FriendSkillLevelStruct mSkillLevel;

	/// <summary>
	/// Starts as an empty object so the first Init can read IntimateID before any friend has been
	/// loaded.
	/// </summary>
	private FriendshipProperty  mProperty = new FriendshipProperty();

	/// <summary>
	/// Called from EndEffect with true when the finished action was a break (clickIndex -1), and
	/// false otherwise.
	/// </summary>
	private LevelUpSkillCallBack LevelUpCallBack;
	
	private static Dictionary<string, int> afk;
	
	private bool _DisableInput = false;
	
	/// <summary>
	/// Maps ball index to whether a one-key animation has sparkled it. EndEffect uses it to find
	/// which ball's sparkle to turn off once clickIndex has moved on.
	/// </summary>
	private Dictionary<int, bool> _ralationballDic = new Dictionary<int, bool>();
	
	/// <summary>
	/// The ball being animated. It is set to the old IntimateExp for one-key runs, to the pressed
	/// index for single clicks, and to -1 for a break, which the effect coroutines treat as "no
	/// ball".
	/// </summary>
	private int  clickIndex = 0;
	
	/// <summary>
	/// True from a one-key or break request until the animation that follows ends. It makes
	/// DisabledInput true and changes what Init shows.
	/// </summary>
	private bool oneKeyLight = false;
	
	/// <summary>
	/// Set when a break request is sent and cleared only at the end of PlayLevelUpEffect, so input
	/// stays locked through the whole level-up sequence.
	/// </summary>
	private bool _InBreak = false;

    /// <summary>
    /// 初始化所有的球Effect的状态。
    /// </summary>
    /// <param name="beginIndex"></param>
	private void InitralationDic(uint beginIndex)
	{
		// Rebuilds the map with one false entry per index from beginIndex up to 5. For example,
		// beginIndex 2 gives keys 2, 3, 4 and 5, and beginIndex 6 or more leaves it empty.
		_ralationballDic.Clear();
		if (beginIndex < 6)
		{
			for (int i = (int)beginIndex; i < 6; ++i)
			{	
				_ralationballDic.Add(i, false);
			}
		}
	}
	
    /// <summary>
    /// 初始化
    /// </summary>
	public void Init(int id, LevelUpSkillCallBack callback = null)
	{
        // After a reconnect, pending request and animation flags are cleared so a lost server
        // reply cannot leave input locked. IsReconnect is consumed here.
        if (this.IsReconnect)
        {
            oneKeyLight = false;
            RalationCenterComponent.IsSendMsg = false;
            _InBreak = false;
            this.CurrentRalationState = RalationState.RALATION_STATE_NULL;
            IsReconnect = false;
        }

        int OldFriendID = (int)this.mProperty.IntimateID;

		//每次进来都会重新初始化mProperty
		mProperty = LocalPlayerControler.Instance.GetFriendByid(id);
        
        //按钮一键完成时制定点击的个数
        if (oneKeyLight)
        {
            // While a one-key run is still animating, the display is forced to show balls up to
            // clickIndex as lit rather than the server's final value. For example, clickIndex 2
            // shows IntimateExp 3; a break's clickIndex of -1 shows 0.
            mProperty.IntimateExp = (uint)(clickIndex + 1);
        }
        
		// The order matters: Addreferance fills itemRoot before RegisterListen and the ball loop
		// index into it, and mSkillLevel must be set before RegisterListen reads its break item.
		mStruct = ViSealedDB<FriendshipStruct>.Data(id);
		Addreferance();
        
        mSkillLevel = GetCurrentLevelItem((uint)id);
        
        RegisterListen();
        
        // A null callback keeps the previously stored one, so repeated Init calls without a
        // callback do not drop it.
        if (callback != null)
        {
            LevelUpCallBack = callback;
        }

        //对特效进行颜色上的染色
        if (mSkillLevel != null)
        {
            // Colors the panel's background effect from the level's quality tag. It is skipped
            // when no level row matched.
            this.InitEffectColor(mSkillLevel.ColorStr);
        }

        // With no friend bound, the buttons are already set up but the balls keep whatever text
        // and state they had.
        if (mProperty.IntimateID == 0)
        {
            return;
        }
        
        // Fills each ball's hover panel with the attribute gain and cost of the matching level-up
        // node, then sets its lit or grey look.
        for (int i = 0; i < this.itemRoot.Length; ++i)
        {
			Transform selectView = this.itemRoot[i].transform.Find("selectView");
            
			AttributeNameStruct attribute = ViSealedDB<AttributeNameStruct>.Data(mSkillLevel.LevelUpNodeList[i].PropertyID.Value);
			// IsPercent 0 means a flat bonus shown as "+value". Otherwise the stored value is
			// divided by 100 for display, so 500 shows as 5 between the percent text pieces.
			if (attribute.IsPercent.Value == 0)
			{
                selectView.Find("ProperDes").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.GetData(104030).Name + ViSealedDB<AttributeNameStruct>.Data(mSkillLevel.LevelUpNodeList[i].PropertyID.Value).Name + "+" + mSkillLevel.LevelUpNodeList[i].PropertyValue.ToString();
			}
			else
			{
                selectView.Find("ProperDes").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.GetData(104040).Name + ViSealedDB<AttributeNameStruct>.Data(mSkillLevel.LevelUpNodeList[i].PropertyID.Value).Name + ViSealedDB<UITextStruct>.GetData(104041).Name + mSkillLevel.LevelUpNodeList[i].PropertyValue / 100 + ViSealedDB<UITextStruct>.GetData(104042).Name;
			}
            selectView.Find("GouyuCos").GetComponent<UILabel>().text = mSkillLevel.LevelUpNodeList[i].NeedGouYu.ToString();
            initItem(this.itemRoot[i], i);
        }
        

    }

    public bool DisabledInput
    {
        // Any one of the three flags blocks ball presses and both buttons. Callers must clear the
        // flag they set, or input stays locked.
        get { return this.oneKeyLight || this._DisableInput || this._InBreak; }
    }

    /// <summary>
    /// 激活Effect
    /// </summary>
    public void ShowQingYuanEffect(int qulity)
    {
        // Picks one background effect by quality position: 0 to 2 show the green one, then 3 to 6
        // map to the other four. Values outside 0 to 6 change nothing.
        switch (qulity)
        {
            case 0:
                transform.parent.Find("Effect_qingxuan_lv").gameObject.SetActive(true);
                transform.parent.Find("Effect_qingxuan_Lan").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_jin").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_zi").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Cheng").gameObject.SetActive(false);
                break;
            case 1:
                transform.parent.Find("Effect_qingxuan_lv").gameObject.SetActive(true);
                transform.parent.Find("Effect_qingxuan_Lan").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_jin").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_zi").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Cheng").gameObject.SetActive(false);
                break;
            case 2:
                transform.parent.Find("Effect_qingxuan_lv").gameObject.SetActive(true);
                transform.parent.Find("Effect_qingxuan_Lan").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_jin").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_zi").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Cheng").gameObject.SetActive(false);
                break;
            case 3:
                transform.parent.Find("Effect_qingxuan_lv").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Lan").gameObject.SetActive(true);
                transform.parent.Find("Effect_qingxuan_jin").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_zi").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Cheng").gameObject.SetActive(false);
                break;
            case 4:
                transform.parent.Find("Effect_qingxuan_lv").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Lan").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_jin").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_zi").gameObject.SetActive(true);
                transform.parent.Find("Effect_qingxuan_Cheng").gameObject.SetActive(false);
                break;
            case 5:
                transform.parent.Find("Effect_qingxuan_lv").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Lan").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_jin").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_zi").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Cheng").gameObject.SetActive(true);
                break;
            case 6:
                transform.parent.Find("Effect_qingxuan_lv").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Lan").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_jin").gameObject.SetActive(true);
                transform.parent.Find("Effect_qingxuan_zi").gameObject.SetActive(false);
                transform.parent.Find("Effect_qingxuan_Cheng").gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 清空5种Effect
    /// </summary>
    public void DisableAllEffect()
    {
        // Lets this run before Init by loading the ball references on demand.
        if (this.itemRoot[0] == null)
        {
            this.Addreferance();
        }
        for (int i = 0; i < this.itemRoot.Length; i++)
        {
            // Turns off the lit smoke, next-ball glow and both sparkle children on every ball,
            // then hides the level-up effect.
            this.itemRoot[i].transform.Find("Effect_qingyuan_weidianliang").gameObject.SetActive(false);
            this.itemRoot[i].transform.Find("Effect_qingyuan_smoke").gameObject.SetActive(false);
            this.itemRoot[i].transform.Find("lizi1").gameObject.SetActive(false);
            this.itemRoot[i].transform.Find("1").gameObject.SetActive(false);
        }

        this.transform.Find("Effect_qingyuan_shengji").gameObject.SetActive(false);
    }

    /// <summary>
    /// 仅仅图标的资源引用
    /// </summary>
    /// <param name="colorStr"></param>
    /// <returns></returns>
    public static string GetColorIcon(string colorStr = null)
    {
        // The loop has no early exit, so the last matching entry wins. It returns null when the
        // tag matches nothing.
        string temp = colorStr;

        string ret = null;

        for (int i = 0; i < FontColorIndex.Length; ++i)
        {
            if (FontColorIndex[i] == temp)
            {
                ret = RalationCenterComponent.ColorIndex[i];
            }
        }

        return ret;
    }

    /// <summary>
    /// 一共有7种品阶
    /// </summary>
    public void InitEffectColor(string colorStr = null)
    {
        string temp = colorStr;
        // Triggers ShowQingYuanEffect once for each matching position. An unknown tag changes no
        // effect.
        for (int i = 0; i < FontColorIndex.Length; ++i)
        {
            if (FontColorIndex[i] == temp)
            {
                ShowQingYuanEffect(i);
            }
        }

    }

    public static string GetColorHead(string colorStr = null)
    {
        string temp = colorStr;
        // Returns the frame sprite at the first matching position, or "BaiKuang" when nothing
        // matches.
        for (int i = 0; i < FontColorIndex.Length; ++i)
        {
            if (FontColorIndex[i] == temp)
            {
                return RalationCenterComponent.HeadIndex[i];
            }
        }

        return "BaiKuang";
    }

    /// <summary>
    /// 得到当前的Effect
    /// </summary>
    /// <param name="colorStr"></param>
    /// <returns></returns>
    public static string GetEffectByString(string colorStr = null)
    {
        string temp = colorStr;
        // Falls back to the first effect name when the tag is not found, so callers always receive
        // a child name to look up.
        for (int i = 0; i < FontColorIndex.Length; ++i)
        {
            if (FontColorIndex[i] == temp)
            {
                return RalationCenterComponent.EffectColorIndex[i];
            }
        }
        return EffectColorIndex[0];
    }


    /// <summary>
    /// 显示特定资源
    /// </summary>
    /// <param name="Maintrans"></param>
    /// <param name="ShowObj"></param>
    public static void ShowEffectDisableOther(GameObject Maintrans, string ShowObj)
    {
        // Activates the child named ShowObj and deactivates every other listed effect child.
        // Positions 0 and 1 share a name, so that child is set twice with the same result.
        for (int i = 0; i < RalationCenterComponent.EffectColorIndex.Length; ++i)
        {
            if (RalationCenterComponent.EffectColorIndex[i] != ShowObj)
            {
                Maintrans.transform.Find(RalationCenterComponent.EffectColorIndex[i]).gameObject.SetActive(false);
            }
            else
            {
                Maintrans.transform.Find(RalationCenterComponent.EffectColorIndex[i]).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 所有的都关闭~
    /// </summary>
    /// <param name="Maintrans"></param>
    public static void DisAbleEffectAll(GameObject Maintrans)
    {
        // Only children that are active are touched, so inactive ones receive no SetActive call.
        for (int i = 0; i < RalationCenterComponent.EffectColorIndex.Length; ++i)
        {
            if (Maintrans.transform.Find(RalationCenterComponent.EffectColorIndex[i]).gameObject.activeSelf)
            {
                Maintrans.transform.Find(RalationCenterComponent.EffectColorIndex[i]).gameObject.SetActive(false);
            }
        }
    }


	/// <summary>
	///载入5个小球 
	/// </summary>
	private void Addreferance()
	{
        // Expects children named "item0" to "item4" under this object. A missing one throws here,
        // because Find returns null.
        for (int i = 0; i < 5; i++)
		{
            this.itemRoot[i] = this.transform.Find("item" + i).gameObject;
		}
	}
	
    /// <summary>
    /// 向点击小球注册监听
    /// </summary>
	private void RegisterListen()
	{
        for (int i = 0; i < 5; i++)
		{
            // Each ball's "Box" child receives the press handler. onPress recovers the ball index
            // from the parent's name.
            UIEventListener.Get(this.itemRoot[i].transform.Find("Box").gameObject).onPress = onPress;
		}
		//一键照亮
        OnekeyLight = this.transform.parent.parent.Find("AnchorCenter/OnekeyLight").gameObject;
        PopSkill = this.transform.parent.parent.Find("AnchorCenter/PopSkill").gameObject;
        
        // An IntimateExp of 5 means all five balls are lit, so the break button replaces the
        // one-key button. Otherwise one-key is offered only when a friend is bound.
        if (mProperty.IntimateExp == 5)
        {
            OnekeyLight.SetActive(false);
            PopSkill.SetActive(true);
        }
        else
        {
            if (mProperty.IntimateID == 0)
            {
                OnekeyLight.SetActive(false);
            }
            else
            {
                OnekeyLight.SetActive(true);
            }
            PopSkill.SetActive(false);
        }
        /*****************PopSkill的点击事件*************************/
        
        
        if (PopSkill.activeSelf)
        {
            PopSkill.transform.Find("Label").gameObject.SetActive(true);
            PopSkill.transform.Find("LblBtnGet").gameObject.SetActive(false);

            // The break button is drawn active or grey from the same three conditions the click
            // handler checks: enough break items, team level, and an existing next level.
            if (CheckCanBreak((int)mProperty.IntimateID))
            {
                PopSkill.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuangSeAnNiu166";

                UILabel lbl = PopSkill.transform.Find("Label").GetComponent<UILabel>();
                lbl.gradientTop = new Color32(89, 12, 7, 255);
                lbl.gradientBottom = new Color32(133, 20, 8, 255);
                lbl.effectColor = new Color32(249, 214, 85, 255);
            }
            else
            {
                PopSkill.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";

                UILabel lbl = PopSkill.transform.Find("Label").GetComponent<UILabel>();
                lbl.gradientTop = new Color32(255, 255, 255, 255);
                lbl.gradientBottom = new Color32(223, 207, 134, 255);
                lbl.effectColor = new Color32(32, 49, 66, 255);
            }


            GameObject itemGo = PopSkill.transform.Find("item").gameObject;

            // Earlier item heads are destroyed before a new one is created, so repeated Init calls
            // do not stack icons.
            UICommonItemHeadComponent[] oldItems = itemGo.GetComponentsInChildren<UICommonItemHeadComponent>();

            foreach (UICommonItemHeadComponent someItem in oldItems)
            {
                if (someItem != null)
                {
                    GameObject.Destroy(someItem.gameObject);
                }
            }

            GameObject itemragetIcon = UICommonItemHeadComponent.CreateItemGameObject(itemGo.transform);
            itemragetIcon.SetActive(true);

            int itemcount = LocalPlayerControler.Instance.GetItemCount((uint)mSkillLevel.BreakItemID, GameItemType.GAME_ITEM_TYPE_ITEM);

            // Both branches keep the collider and open the item-track window on click. Only the
            // tips flag differs, and it is on only when enough items are held.
            if (itemcount >= mSkillLevel.BreakItemCount)
            {
                itemragetIcon.GetComponent<UICommonItemHeadComponent>().SetEnableTips(true);
                itemragetIcon.GetComponent<BoxCollider>().enabled = true;
                //不需要点击按钮，只需要开启Item
                UIEventListener.Get(itemragetIcon).onClick = ItemClick;
            }
            else 
            {
                itemragetIcon.GetComponent<UICommonItemHeadComponent>().SetEnableTips(false);
                itemragetIcon.GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(itemragetIcon).onPress = null;
                //不需要点击按钮，只需要开启Item
                UIEventListener.Get(itemragetIcon).onClick = ItemClick;
            }

            itemragetIcon.GetComponent<UICommonItemHeadComponent>().SetData(GameItemType.GAME_ITEM_TYPE_ITEM, mSkillLevel.BreakItemID, true);

            //按钮文字
            UILabel LblBtnGet = PopSkill.transform.Find("item/Label").gameObject.GetComponent<UILabel>();

            // Shows the held and needed counts of the break item, for example "3/5" in red.
            LblBtnGet.text = getItemDes(mSkillLevel.BreakItemID,mSkillLevel.BreakItemCount);
        }

        //一键升级按钮的状态定位

        if (OnekeyLight.activeSelf)
        {
            Transform Background = OnekeyLight.transform.Find("Background");
            if (mProperty.IntimateID == 0)
            {
                Background.GetComponent<UISprite>().spriteName = "HuiSeAnNiu166";

                UILabel lbl = PopSkill.transform.Find("Label").GetComponent<UILabel>();
                lbl.gradientTop = new Color32(89, 12, 7, 255);
                lbl.gradientBottom = new Color32(133, 20, 8, 255);
                lbl.effectColor = new Color32(249, 214, 85, 255);
            }
            else
            {
                Background.GetComponent<UISprite>().spriteName = "HuangSeAnNiu166";

                UILabel lbl = PopSkill.transform.Find("Label").GetComponent<UILabel>();
                lbl.gradientTop = new Color32(255, 255, 255, 255);
                lbl.gradientBottom = new Color32(223, 207, 134, 255);
                lbl.effectColor = new Color32(32, 49, 66, 255);
            }

        }

        // Both buttons share one handler, which tells them apart by GameObject name, so the
        // objects must stay named "OnekeyLight" and "PopSkill".
        UIEventListener.Get(OnekeyLight).onClick = HandwidgetClick;
        UIEventListener.Get(PopSkill).onClick = HandwidgetClick;
		TipLabel = this.transform.Find("AttributeAdd").gameObject;

	}

    string getItemDes(int itemID, int cost)
    {
        int itemcount = LocalPlayerControler.Instance.GetItemCount((uint)itemID, GameItemType.GAME_ITEM_TYPE_ITEM);

        string itemDes = null;
        

        // Green when the stock covers the cost and red otherwise. For example, 3 held against a
        // cost of 5 gives "[ff0000]3[ffffff]/5".
        if (itemcount >= cost)
        {
            itemDes = "[00ff00]" + itemcount + "[ffffff]/" + cost + "";
        }
        else 
        {
            itemDes = "[ff0000]" + itemcount + "[ffffff]/" + cost + "";
        }

        return itemDes;
    }

    void ItemClick(GameObject go)
    {
        // Opens the item-track window for the break item and count. HandwidgetClick also calls it
        // with a null object when break items run short.
        if (this.DisabledInput) return;

        AllWndInstance.Instance.RalationShipInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        RewardItems items = new RewardItems();
        items.ItemID = (uint)mSkillLevel.BreakItemID;
        items.ItemCount = (uint)mSkillLevel.BreakItemCount;
        items.ItemType = 1;

        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(items);
    }

    void HandwidgetClick(GameObject go)
    {
        if (this.DisabledInput) return;

        string name = go.name;
        switch (name)
        {
            case "OnekeyLight":
                {
                    //主角等级不足
                    if (mProperty.IntimateLevel == 0)
                    {
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104050).Name);
                        return;
                    }

                    //限制条件
                    {
                        // Only the next ball's cost, node IntimateExp, is checked against XianYu,
                        // not the total for every remaining ball.
                        int mNeedXianyu = 0;
                        //计算最大升级的值，并且检测里面的仙玉够不够，不够的话，就提示啦。
                        mNeedXianyu = mSkillLevel.LevelUpNodeList[(int)this.mProperty.IntimateExp].NeedGouYu;

                        if (mNeedXianyu <= Player.LocalPlayer.Property.XianYu)
                        {
                            // Checks run in order: the team level limit applies only at
                            // IntimateExp 5, then a missing next level is reported, and only then
                            // is the request sent.
                            if (mSkillLevel.TeamLevelLimit > Player.LocalPlayer.Property.Level.Value && mProperty.IntimateExp == 5)
                            {
                                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104060).Name + mSkillLevel.TeamLevelLimit.ToString() + ViSealedDB<UITextStruct>.GetData(104061).Name);
                            }
                            else if (mProperty.IntimateExp == 5 && GetNextLevelItem((int)mProperty.IntimateID) == null)
                            {
                                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104070).Name);
                            }
                            else
                            {
                                // Fight power and watched properties are recorded before sending,
                                // so the power-up window can show the difference once the reply
                                // arrives.
                                AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
                                RalationCenterComponent.IsSendMsg = true;
                                // Animation starts from the first unlit ball. Update later
                                // advances it once per newly lit ball.
                                this.clickIndex = (int)mProperty.IntimateExp;
                                                                
                                // Locks input until OneKeyShowItemEffect, or the single-step
                                // branch in Update, clears it.
                                this.oneKeyLight = true;

                                DelayShowWindow.Instance.FlushWindow();
                                                                
                                this.oldFightPower = (int)Player.LocalPlayer.Property.FightPower.Value;

                                PlayerCellInvoker.PlayerRequestOneKeyUpgrade(Player.LocalPlayer, this.mProperty.IntimateID);

                                //设置缘分中心的状态。
                                CurrentRalationState = RalationState.RALATION_STATE_ONEKEY;
                            }
                        }
                        else
                        {
                            
                            // Not enough XianYu for even the next ball opens the purchase prompt
                            // instead of sending anything.
                            LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_XIANYU, AllWndInstance.Instance.RalationShipInstance);
                        }
                    }
                }
                break;
            case "PopSkill":
                {
                    //可以进入突破
                    if (LocalPlayerControler.Instance.GetItemCount((uint)mSkillLevel.BreakItemID, GameItemType.GAME_ITEM_TYPE_ITEM) >= mSkillLevel.BreakItemCount
                        && mSkillLevel.TeamLevelLimit <= Player.LocalPlayer.Property.Level.Value && GetNextLevelItem((int)mProperty.IntimateID) != null)
                    {
                        // A break uses clickIndex -1, so the effect coroutines skip per-ball
                        // sparkles and LevelUpCallBack receives true.
                        AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
                        RalationCenterComponent.IsSendMsg = true;
                        this.clickIndex = -1;

                        this.oneKeyLight = true;

                        this.oldFightPower = (int)Player.LocalPlayer.Property.FightPower.Value;

                        // Kept set until PlayLevelUpEffect ends, which holds input locked through
                        // the level-up tips.
                        this._InBreak = true;

                        PlayerCellInvoker.PlayerRequestBreakNextSpecialSkill(Player.LocalPlayer, this.mProperty.IntimateID);

                        //设置缘分中心的状态。
                        CurrentRalationState = RalationState.RALATION_STATE_BREAK;
                    }
                    else
                    {
                        //没有下一级
                        if (GetNextLevelItem((int)mProperty.IntimateID) == null)
                        {
                            // The three failure checks are independent, so one click can show
                            // several notices.
                            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104080).Name);
                        }

                        //主角等级不足
                        if (mSkillLevel.TeamLevelLimit > Player.LocalPlayer.Property.Level.Value)
                        {
                            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104090).Name + mSkillLevel.TeamLevelLimit.ToString() + ViSealedDB<UITextStruct>.GetData(104061).Name);
                        }

                        //魂石不足而已~
                        if (LocalPlayerControler.Instance.GetItemCount((uint)mSkillLevel.BreakItemID, GameItemType.GAME_ITEM_TYPE_ITEM) < mSkillLevel.BreakItemCount)
                        {
                            // An item shortfall opens the item-track window. The handler's guard
                            // has already passed, so ItemClick does not return early here.
                            ItemClick(null);
                        }
                    }
                }
                break;
        }
    }

    private static bool CheckCanBreak(int intimateID)
    {
        FriendSkillLevelStruct mSkillLevel = GetCurrentLevelItem((uint)intimateID);
        // Re-reads the friend's current level row by id, then requires enough break items, a high
        // enough team level, and an existing next level.
        return LocalPlayerControler.Instance.GetItemCount((uint)mSkillLevel.BreakItemID, GameItemType.GAME_ITEM_TYPE_ITEM) >= mSkillLevel.BreakItemCount
                        && mSkillLevel.TeamLevelLimit <= Player.LocalPlayer.Property.Level.Value && GetNextLevelItem(intimateID) != null;
    }

    private void Update () 
	{
		// Polling runs only while a request is outstanding.
		if (!RalationCenterComponent.IsSendMsg)
		{
			return;
		}
		
		FriendshipProperty mNewProperty = LocalPlayerControler.Instance.GetFriendByid((int)mProperty.IntimateID);
		
		// Any change in level, progress or talent counts as the server's reply. Clearing IsSendMsg
		// makes the reply handled exactly once.
		if (mNewProperty.IntimateLevel != mProperty.IntimateLevel
			|| mProperty.IntimateExp != mNewProperty.IntimateExp
			|| mNewProperty.TalentLevel != mProperty.TalentLevel)
		{
			IsSendMsg = false;

			// The talent tip is queued with the skill from the talent node at the new talent
			// level.
			if (mNewProperty.TalentLevel != mProperty.TalentLevel)
			{				
				//天赋技能提示
				DelayShowWindow.Instance.AddCallBackWindow(typeof(FateTipWnd), onCloseSkillTipsCallback, mStruct.FriendTalentSkillNodeList[mNewProperty.TalentLevel].FriendSkill.Data);
			}

            //仙子技能进阶
			if (!this.DisabledInput || mNewProperty.IntimateLevel != mProperty.IntimateLevel)
			{
                // The power-up window is queued for single clicks and for any level change, but
                // not for a one-key run that stays on the same level.
                DelayShowWindow.Instance.AddCallBackWindow(typeof(FightPowerUpWnd), onEndItemEffect);
			}

			// This is the number of balls lit by the reply. From 1 to 4 gives 3. A drop such as 4
			// to 0 after a level rollover is negative, so it falls into the single-step branch.
			int loop = (int)(mNewProperty.IntimateExp - mProperty.IntimateExp);
			
			if (loop <= 1)
			{
				if (mNewProperty.IntimateLevel == mProperty.IntimateLevel)
				{
					// Progress back at 0 on the same level plays no ball sparkle, only the
					// follow-up effects.
					if (mNewProperty.IntimateExp == 0)
					{
						StartCoroutine(ShowItemEffect(false));
					}
					else
					{
						StartCoroutine(ShowItemEffect());
					}
                    Invoke("_PlayItemEffectSound", 0.3f);

				}
				else
				{
					// A level change plays the level-up sound at 0.5 s, along with the item sound
					// at 0.3 s.
					this.Invoke("_PlayEffectSound", 0.5f);
					StartCoroutine(ShowItemEffect(false));
                    //主角等级不够的情况下，界面也会播放魂石点击的音乐
					this.Invoke("_PlayItemEffectSound", 0.3f);
				}
				// mProperty is not replaced here, and Init reloads it. Clearing oneKeyLight here
				// unlocks input after a single step.
				oneKeyLight = false;
			}
			else if (loop > 1)
			{
				// Marks the balls from the old progress onward as pending, then animates loop of
				// them one after another. For example, from 1 with loop 3, balls 1, 2 and 3 are
				// animated.
				this.clickIndex = (int)mProperty.IntimateExp;
                DelayShowWindow.Instance.AddCallBackWindow(typeof(FightPowerUpWnd), onEndItemEffect);
				this.InitralationDic((uint)this.clickIndex);
				StartCoroutine(OneKeyShowItemEffect(loop));
				
                //设置缘分中心的状态。
                CurrentRalationState = RalationState.RALATION_STATE_NULL;
			}
		}
	}
	
	private IEnumerator OneKeyShowItemEffect(int levelUpLevel)
	{
		
		int count = 0;
		while (count < levelUpLevel)
		{
			this.Invoke("_PlayEffectSound", 0.5f);
			// Each ball is marked before its effect starts. The mark lets EndEffect's delayed
			// cleanup find this ball after clickIndex has moved on.
			this._ralationballDic[this.clickIndex] = true;
			StartCoroutine(ShowItemEffect());
			this.Invoke("_PlayItemEffectSound", 0.3f);
			// The 0.3 s wait is longer than the 0.1 s and 0.2 s delays inside ShowItemEffect and
			// EndEffect, so their first reads of clickIndex still see this ball.
			yield return new WaitForSeconds(0.3f);
			
			this.clickIndex++;
			count++;
		}
		// Input unlocks only after the last ball has started its effect.
		oneKeyLight = false;
		
		yield return null;
	}
	
	private uint PopUsedClickIndex()
	{
		// Returns and removes the lowest-ordered marked ball, or 0 when none is marked. Returning
		// right after Remove avoids continuing the enumeration over a changed dictionary.
		foreach (KeyValuePair<int, bool> elem in this._ralationballDic)
		{
			if (elem.Value == true)
			{
				int tmp = elem.Key;
				this._ralationballDic.Remove(tmp);
				return (uint)tmp;
			}
		}
		
		return 0;
	}
	
	private void onCloseSkillTipsCallback(object p1, object p2)
	{
		// p1 is cast to SpellStruct3. A non-zero talent level on the stored property shows the
		// talent level-up view; otherwise the skill view is shown.
		SpellStruct3 talentSkill = (SpellStruct3)p1;
		
		if (mProperty.TalentLevel != 0)
		{
			TelentStruct mTest = new TelentStruct();

			mTest.TelentName = mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].TalentName;

			mTest.TelentIcon = mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].TalentIconName;

			AllWndInstance.Instance.FateTipWnd.ShowTelentLevelUp(mTest);
		}
		else
		{
			AllWndInstance.Instance.FateTipWnd.ShowSkill(talentSkill);
		}
	}
	
	private void onEndItemEffect(object p1, object p2)
	{
        // The power-up window is destroyed and reactivated, so it is rebuilt before CheckShowing
        // runs.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_FightPowerUp);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_FightPowerUp);

        ServantInPlayerProperty mServantPro;
        mServantPro = new ServantInPlayerProperty();

        AllWndInstance.Instance.FightPowerUpWnd.CheckShowing();
    }
	
    void _PlayItemEffectSound()
    {
        // Plays UI sound entry 23 from the shared name table. The per-ball effects use it.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[23], 150);
    }

    void _PlayEffectSound()
    {
        // Plays UI sound entry 32, which goes with level changes and one-key steps.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[32], 150);
    }

	private IEnumerator PlayLevelUpEffect()
	{
		// Waits for the level-up effect to play, then hides it.
		yield return new WaitForSeconds(1.5f);
		this.transform.Find("Effect_qingyuan_shengji").gameObject.SetActive(false);

        // Ball 4 is the last one lit before a rollover, so its sparkle and color effects are
        // cleared here.
        GameObject Lizi1 = this.itemRoot[4].transform.Find("lizi1").gameObject;
        GameObject li1 = this.itemRoot[4].transform.Find("1").gameObject;

        if (Lizi1.activeSelf)
        {
            Lizi1.SetActive(false);
        }
        if (li1.activeSelf)
        {
            li1.SetActive(false);
        }
        RalationCenterComponent.DisAbleEffectAll(this.itemRoot[4]);
        //开启项目的部分

        for (int i = 0; i < this.itemRoot.Length; ++i)
        {
            // Stops each ball's position tween and snaps its Box back to its origin.
            TweenPosition temp = this.itemRoot[i].transform.Find("Box").GetComponent<TweenPosition>();
            temp.enabled = false;
            this.itemRoot[i].transform.Find("Box").localPosition = Vector3.zero;
        }
        AllWndInstance.Instance.RalationShipInstance.PopChild(WndModuleDefine.WNDMODULE.WND_RALATIONLEVELUPTIPS);

        // Fills the tips window from the friend record as it is now, after the server's reply.
        AllWndInstance.Instance.RalationLevelUpTips.SetDate((int)LocalPlayerControler.Instance.GetFriendByid((int)mProperty.IntimateID).IntimateID);

        // Clearing _InBreak and marking the level-up finished releases the input lock set by a
        // break.
        this._InBreak = false;

        //数据通知界面升级
        this.levelUpFinished = true;

        this.CurrentRalationState = RalationState.RALATION_STATE_NULL;
    }


	private IEnumerator ShowItemEffect(bool ShowEffects = true)
	{
		// The short delay lets the frame that started the request finish before effects change.
		yield return new WaitForSeconds(0.1f);
		if (ShowEffects)
		{
            if (this.clickIndex >= 0 && this.clickIndex < this.itemRoot.Length)
            {
                GameObject lizi1 = this.itemRoot[this.clickIndex].transform.Find("lizi1").gameObject;
                GameObject zi1 = this.itemRoot[this.clickIndex].transform.Find("1").gameObject;
                lizi1.SetActive(false);
                // Turning each sparkle off then on restarts its effect even if it is still
                // playing. Index -1 from a break skips this.
                lizi1.SetActive(true);
                zi1.SetActive(false);
                zi1.SetActive(true);
            }
		}
		// The follow-up runs in every case, including when no sparkle was shown.
		StartCoroutine(EndEffect());
	}
	
	private IEnumerator EndEffect()
	{
		yield return new WaitForSeconds(0.1f);
		// The attribute label floats only for a real ball index, not for a break.
		if (this.clickIndex >= 0 && this.clickIndex < this.itemRoot.Length)
		{
			TipLabel.SetActive(true);
			AttributeNameStruct attribute = ViSealedDB<AttributeNameStruct>.Data(mSkillLevel.LevelUpNodeList[clickIndex].PropertyID.Value);
			
			if (attribute.IsPercent.Value == 0)
			{
				TipLabel.GetComponent<UILabel>().text = ViSealedDB<AttributeNameStruct>.Data(mSkillLevel.LevelUpNodeList[clickIndex].PropertyID.Value).Name + "+" + mSkillLevel.LevelUpNodeList[clickIndex].PropertyValue.ToString();
			}
			else
			{
				TipLabel.GetComponent<UILabel>().text = ViSealedDB<AttributeNameStruct>.Data(mSkillLevel.LevelUpNodeList[clickIndex].PropertyID.Value).Name + "+" + mSkillLevel.LevelUpNodeList[clickIndex].PropertyValue / 100 + "%";
			}

            TipLabel.transform.localPosition = this.itemRoot[this.clickIndex].transform.localPosition;

            TweenPosition posTween = TipLabel.GetComponent<TweenPosition>();
            // The label starts 50 units above the ball and rises another 50. A ball at y 20 tweens
            // from 70 to 120, then the label hides itself.
            posTween.from = new Vector3(TipLabel.transform.localPosition.x, TipLabel.transform.localPosition.y + 50, TipLabel.transform.localPosition.z);
            Vector3 fromVec = posTween.from;
            posTween.to = new Vector3(fromVec.x, fromVec.y + 50, fromVec.z);

            posTween.ResetToBeginning();//重置拖动的方法
            posTween.PlayForward();//play方法
            
            //动画播放完毕后方法
			posTween.onFinished.Clear();
                // Handlers are cleared before this one is added, so repeated effects do not stack
                // hide callbacks.
                posTween.onFinished.Add(new EventDelegate(delegate()
            {
                posTween.enabled = false;
                posTween.gameObject.SetActive(false);
            }));
		}
		
		if (LevelUpCallBack != null)
		{
			// True marks a break (clickIndex -1); any ball index passes false.
			LevelUpCallBack(this.clickIndex == -1);
		}
		// _DisableInput is cleared here regardless of which action ran.
		this._DisableInput = false;
		
		//如果升级了的话，就播放升级效果
		if (LocalPlayerControler.Instance.GetFriendByid((int)mProperty.IntimateID).IntimateExp == 0)
		{
			// A fresh progress value of 0 means the level rolled over. The effect is toggled off
			// and on to restart it, and the tips sequence follows.
			this.transform.Find("Effect_qingyuan_shengji").gameObject.SetActive(false);
			this.transform.Find("Effect_qingyuan_shengji").gameObject.SetActive(true);
			StartCoroutine("PlayLevelUpEffect");
		}
		//灯光消失
		yield return new WaitForSeconds(2f);
        // After the 2 s wait, the ball to turn off comes from the marked map rather than
        // clickIndex, which a one-key run may have advanced.
        if (this.clickIndex != -1)
        {
            uint usedIndex = this.PopUsedClickIndex();
            GameObject Lizi1 = this.itemRoot[usedIndex].transform.Find("lizi1").gameObject;
            GameObject li1 = this.itemRoot[usedIndex].transform.Find("1").gameObject;
            if (Lizi1.activeSelf)
            {
                Lizi1.SetActive(false);
            }
            if (li1.activeSelf)
            {
                li1.SetActive(false);
            }
        }
        
		// This reduces to "the tips window is visible, or this was not a one-key step", which
		// decides when the queued power-up window is shown.
		if ((!this.oneKeyLight && (AllWndInstance.Instance.RalationLevelUpTips.WndRootGameobject == null || !AllWndInstance.Instance.RalationLevelUpTips.WndRootGameobject.activeSelf)) 
			|| (AllWndInstance.Instance.RalationLevelUpTips.WndRootGameobject != null && AllWndInstance.Instance.RalationLevelUpTips.WndRootGameobject.activeSelf))
		{
            DelayShowWindow.Instance.PopWindow(typeof(FightPowerUpWnd));
		}
        
	}
	
	
	/// <summary>
	/// Scans every level row for the friend's current level under the friendship row of the
	/// friend's id. It returns the first match, or null when none exists.
	/// </summary>
	public static FriendSkillLevelStruct GetCurrentLevelItem(uint intimateID)
	{
		FriendshipProperty mProperty = LocalPlayerControler.Instance.GetFriendByid((int)intimateID);
		FriendshipStruct mStruct = ViSealedDB<FriendshipStruct>.Data(mProperty.IntimateID);
		List<FriendSkillLevelStruct> mSkillList = ViSealedDB<FriendSkillLevelStruct>.Datas;
		for (int i = 0; i < mSkillList.Count; ++i)
		{
			FriendSkillLevelStruct mTmp = ViSealedDB<FriendSkillLevelStruct>.Datas[i];
			if (mTmp.FriendLevel == mProperty.IntimateLevel && mTmp.FriendshipID.Value == mStruct.ID)
			{					
				return mTmp;
			}
		}
		
		return null;
	}
	
	public static FriendSkillLevelStruct GetNextLevelItem(int intimateID)
	{
		FriendshipProperty mProperty = LocalPlayerControler.Instance.GetFriendByid(intimateID);
		// Same scan at level + 1, but the friendship row is looked up directly by the argument.
		// Null means the friend is at its top level.
		FriendshipStruct mStruct = ViSealedDB<FriendshipStruct>.Data(intimateID);
		List<FriendSkillLevelStruct> mSkillList = ViSealedDB<FriendSkillLevelStruct>.Datas;
		for (int i = 0; i < mSkillList.Count; ++i)
		{
			FriendSkillLevelStruct mTmp = ViSealedDB<FriendSkillLevelStruct>.Datas[i];
			if (mTmp.FriendLevel == mProperty.IntimateLevel + 1 && mTmp.FriendshipID.Value == mStruct.ID)
			{					
				return mTmp;
			}
		}

		return null;
	}
	
	public FriendSkillLevelStruct GetSkillLevelItem(int FriendShipID)
	{
		// Re-fetches each row by its ID and compares FriendshipID to the friend's IntimateID
		// directly, returning the first match at the current level.
		List<FriendSkillLevelStruct> tempStructs = ViSealedDB<FriendSkillLevelStruct>.Datas;
		FriendshipProperty tempProp = LocalPlayerControler.Instance.GetFriendByid(FriendShipID);
		for (int i = 0; i < tempStructs.Count; ++i)
		{
			FriendSkillLevelStruct temp = ViSealedDB<FriendSkillLevelStruct>.Data(tempStructs[i].ID);
			if (temp.FriendLevel == tempProp.IntimateLevel && temp.FriendshipID.Value == tempProp.IntimateID)
			{
				return temp;
			}
			
		}
		
		return null;
	}
	
	/// <summary>
	/// 初始化小球
	/// </summary>
	/// <param name="rootItem"></param>
	/// <param name="index"></param>
	private void initItem(GameObject rootItem, int index)
	{
        // Hover panel and both glow effects are reset first, so only the branches below turn them
        // on again.
        rootItem.transform.Find("selectView").gameObject.SetActive(false);
        rootItem.transform.Find("Effect_qingyuan_smoke").gameObject.SetActive(false);
        rootItem.transform.Find("Effect_qingyuan_weidianliang").gameObject.SetActive(false);

        string icoiColor = GetColorIcon(mSkillLevel.ColorStr);

        string effectColor = GetEffectByString(mSkillLevel.ColorStr);


        // Balls below IntimateExp are lit. With IntimateExp 3, balls 0 to 2 are lit, ball 3 is the
        // next one with its panel and glow shown, and ball 4 is grey.
        if (mProperty.IntimateExp > index)
        {
            //已点亮状态

            rootItem.GetComponent<UISprite>().spriteName = "QuanDianLiang";
            rootItem.transform.Find("Box").GetComponent<UITexture>().mainTexture = ResourceModule.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(icoiColor), ResType.T_UIDynamicTexture);
            rootItem.transform.Find("Box").GetComponent<UITexture>().color = new Color(1, 1, 1, 1);
            rootItem.transform.Find("Effect_qingyuan_smoke").gameObject.SetActive(true);
            
        }
        else

        {
            if (mProperty.IntimateExp == index)
            {
                rootItem.transform.Find("selectView").gameObject.SetActive(true);
                rootItem.transform.Find("Effect_qingyuan_weidianliang").gameObject.SetActive(true);
            }
            //基本完成状态
            rootItem.GetComponent<UISprite>().spriteName = "QuanHuiSe";
            rootItem.transform.Find("Box").GetComponent<UITexture>().mainTexture = ResourceModule.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("UIITEMTEXTURE_01"), ResType.T_UIDynamicTexture);
            // Unlit balls use the base texture tinted to about 59 percent brightness (150/255).
            rootItem.transform.Find("Box").GetComponent<UITexture>().color = new Color(150.0f / 255.0f, 150.0f / 255.0f, 150.0f / 255.0f, 1);
        }



        // The smoke child is active only on lit balls, so only they get their quality effect; all
        // others have every effect hidden.
        if (rootItem.transform.Find("Effect_qingyuan_smoke").gameObject.activeSelf)
        {
            ShowEffectDisableOther(rootItem, effectColor);
        }
        else
        {
            DisAbleEffectAll(rootItem);
        }

        //针对设备进行优化。
        if (index == 4)
        {
            // Ball 4's hover panel moves by aspect ratio. For example, 4:3 (1.33) and 16:10 (1.6)
            // are below 1.66, while 16:9 (1.78) takes the other layout.
            if (Screen.width / (float)Screen.height < 1.66)
            {
                rootItem.transform.Find("selectView").localPosition = new Vector3(0, -6, 0);
                rootItem.transform.Find("selectView/line").localScale = new Vector3(-1, 1, 1);
            }
            else
            {//16:9
                rootItem.transform.Find("selectView").localPosition = new Vector3(129, 0, 0);
                rootItem.transform.Find("selectView/line").localScale = new Vector3(1, 1, 1);
            }
        }
    }
	
	/// <summary>
    /// 加上动画的特效
	/// </summary>
	/// <param name="item"></param>
	/// <param name="pressed"></param>
	private void onPress(GameObject item, bool pressed)
	{
        
		// Presses do nothing while locked or for a friend at level 0.
		if (this.DisabledInput || mProperty.IntimateLevel == 0) return;
		
		// Takes the ball index from the last character of the parent's name, so "item3" gives 3.
		// Indexes above 9 would not parse correctly.
		int ItemIndex = int.Parse(item.transform.parent.name.Substring(item.transform.parent.name.Length - 1));
		
        Transform selectView = this.itemRoot[ItemIndex].transform.Find("selectView");
		if (pressed)
		{
            selectView.gameObject.SetActive(true);
		}
		else
		{
			// Releasing hides the panel, except on the next ball, whose panel stays visible as in
			// initItem.
			if (mProperty.IntimateExp != ItemIndex)
			{
				selectView.gameObject.SetActive(false);
			}
		}

		// Only releasing the next ball to light sends a request. Lit and grey balls only preview
		// their panel.
		if (!pressed && mProperty.IntimateExp == ItemIndex)
		{
			int mNeedXianyu = 0;
            //计算最大升级的值，并且检测里面的仙玉够不够，不够的话，就提示啦。
            mNeedXianyu = mSkillLevel.LevelUpNodeList[ItemIndex].NeedGouYu;

            if (mNeedXianyu <= Player.LocalPlayer.Property.XianYu)
            {
                // Same order of checks as the one-key button: the level limit applies at
                // IntimateExp 5, then a missing next level, then the request.
                if (mSkillLevel.TeamLevelLimit > Player.LocalPlayer.Property.Level.Value && mProperty.IntimateExp == 5)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104110).Name + mSkillLevel.TeamLevelLimit.ToString() + ViSealedDB<UITextStruct>.GetData(104061).Name);
                }
                else if (mProperty.IntimateExp == 5 && GetNextLevelItem((int)mProperty.IntimateID) == null)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104120).Name);
                }
                else
                {
                    this.clickIndex = ItemIndex;
                    RalationCenterComponent.IsSendMsg = true;
                    this.oldFightPower = (int)Player.LocalPlayer.Property.FightPower.Value;
                    // The node number sent is 1-based, so pressing ball 0 requests node 1.
                    // oneKeyLight is not set, so input stays open during this request.
                    PlayerCellInvoker.PlayerRequestLevelUpSpecialSkill(Player.LocalPlayer, this.mProperty.IntimateID, (byte)(ItemIndex + 1));
                }
            }
            else
            {
                // The notice window is activated before the shortfall message is shown.
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                if (mNeedXianyu > Player.LocalPlayer.Property.XianYu)
                {
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104130).Name);
                }
            }
		}
	}
	
    public static bool checkCanLevelUp(uint intimateId)
    {


        FriendSkillLevelStruct tempSkill = RalationCenterComponent.GetCurrentLevelItem(intimateId);
        FriendshipProperty mPro = LocalPlayerControler.Instance.GetFriendByid((int)intimateId);

        // While unlit nodes remain, the check is whether the next node's cost is covered. For
        // example, IntimateExp 2 checks node 2's cost.
        if (mPro.IntimateExp < tempSkill.LevelUpNodeList.Length)
        {
            if (tempSkill.LevelUpNodeList[(int)mPro.IntimateExp].NeedGouYu <= Player.LocalPlayer.Property.XianYu.Value)
            {
                return true;
            }
        }
        else
        {
            // Once progress reaches the node count, the check becomes whether a break is possible.
            if (RalationCenterComponent.CheckCanBreak((int)intimateId))
            {
                return true;
            }
        }

        return false;

    }

    #region ---------------     缘分中心状态--------------

    /// <summary>
    /// 用来记录现在的状态。
    /// </summary>
    public enum RalationState
    {
        /// <summary>
        /// Set by the one-key and break handlers. It returns to NULL when a multi-step reply is
        /// handled, when the level-up effect ends, or on reconnect.
        /// </summary>
        RALATION_STATE_NULL = 0,   // 缘分中心普通状态
        RALATION_STATE_ONEKEY = 1, // 缘分中心升级状态
        RALATION_STATE_BREAK = 2,  // 缘分中心突破状态
    }

    


    /// <summary>
    /// 升级前的战斗力
    /// </summary>
    public int oldFightPower = 0;

    /// <summary>
    /// 升级是否结束
    /// </summary>
    public bool levelUpFinished = false;

    /// <summary>
    /// 用来判断网络是否断开链接。
    /// </summary>
    public bool IsReconnect = false;

    /// <summary>
    /// 当前缘分状态。
    /// </summary>
    public RalationState CurrentRalationState = RalationState.RALATION_STATE_NULL;
    #endregion
}
