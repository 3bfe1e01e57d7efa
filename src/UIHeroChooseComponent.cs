/*
 * Shows the local player's heroes in a scrolling list, lets the user pick one and hands the pick
 * to a callback. AddReference must run first to bind the scene nodes, the drag panel and the model
 * viewer. init then stores the callback and rebuilds heroList through GetTypeHeroCount. It sorts
 * the list so that heroes without a value-1 entry in ActivityFightBossList come first and feeds it
 * to the drag panel, then fills the lower detail panel with the first hero. The drag panel draws
 * cells through _OnRefreshItemCallback, and clicks on cells go to ItemClick. Both maintain
 * _selectedHeroTempleteID, which the confirm button reads before calling the callback and closing
 * the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIHeroChooseComponent : BaseWinPanel
{
    private UITabContainerComponent tabContainerComponent;
    private UIScrollViewExt _scroll;
    private UIDragPanelOptimise _dragPanel;
    private GameObject ScrollNode;
    private GameObject SureBtn;
    /// <summary>
    /// Holds the tab's SortIndex; together with IndexCount it identifies the current tab, so
    /// UpDateHeadView can skip a rebuild when the same tab is picked again.
    /// </summary>
    private int currentIndex = 0;
    /// <summary>
    /// Holds the tab's TabIndex and is the filter code read by GetTypeHeroCount: 0 keeps every
    /// hero, 100 to 105 filter by attack or defence type, and any other value yields an empty list.
    /// </summary>
    private int IndexCount = 0;
    /// <summary>
    /// Index into heroList shown in the lower panel; every path here resets it to 0, so the panel
    /// always shows the first hero after sorting.
    /// </summary>
    private int ChooseHeroIcon = 0;
    private GameObject HeroHead;
    private UILabel LevelName;
    private UILabel AttackType;
    private UILabel Des;

    private int _visibleSize = 2;
    private string ItemName = "P_UIRoleHead";
    private List<ReceiveDataServantInPlayerProperty> heroList = new List<ReceiveDataServantInPlayerProperty>();
    private ChooseHeroCallback ChooseCallback = null;
    /// <summary>
    /// Cell that currently shows the highlight, kept so ItemClick can clear it. Because the drag
    /// panel reuses cells, it is captured on the first refresh that draws the selected hero.
    /// </summary>
    private GameObject _selectedObj;
    /// <summary>
    /// Template ID of the chosen hero, shared by the list highlight, the lower panel and the
    /// confirm button; 0 means nothing is chosen.
    /// </summary>
    private int _selectedHeroTempleteID;

    private UIHeroShowComponent _heroScript;
    private GameObject _roleRoot;

    private bool AlreadyChanllenged = false;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        // Closing here destroys the window without calling the callback.
        UIEventListener.Get(transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject).onClick = BackClick;

        ScrollNode = transform.Find("AnchorCenter/ScrollView").gameObject;
        SureBtn = transform.Find("AnchorCenter/DownSize/SureBtn").gameObject;
        UIEventListener.Get(SureBtn).onClick = BtnSureOnclick;
        
        HeroHead = transform.Find("AnchorCenter/DownSize/HeroHead/Icon").gameObject;
        LevelName = transform.Find("AnchorCenter/DownSize/LevelName").GetComponent<UILabel>();
        AttackType = transform.Find("AnchorCenter/DownSize/AttackType").GetComponent<UILabel>();
        Des = transform.Find("AnchorCenter/DownSize/Des").GetComponent<UILabel>();

        // Must be bound before init, because _InitStrangerList calls Begin on it.
        _dragPanel = ScrollNode.GetComponent<UIDragPanelOptimise>();

        _roleRoot = transform.Find("AnchorCenter/Role").gameObject;
        _heroScript = UIHeroShowComponent.Get(_roleRoot);
        // The model viewer gets its references here, before ItemClick or InitDownSize call SetData
        // on it.
        _heroScript.AddReference();
    }

    public void BackClick(GameObject go)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_HEROCHOOSE);
    }

    public void init(ChooseHeroCallback heroCallBack)
    {
        // Requires AddReference to have run. The list is rebuilt for the current tab first, so
        // that InitDownSize can index into it.
        ChooseCallback = heroCallBack;

        initScrollView();
        InitDownSize(ChooseHeroIcon);
    }
    
    /// <summary>
    /// 设置属性列表
    /// </summary>
    protected virtual void _SetAttrList()
    {
        _InitStrangerList(heroList);
    }

    /// <summary>
    /// 设置属性列表
    /// </summary>
    /// <param name="list"></param>
    private void _InitStrangerList(List<ReceiveDataServantInPlayerProperty> list)
    {
        // sort replaces heroList through ref with a newly built ordered list. Its first entry
        // becomes the default selection, or 0 when the list is empty.
        sort(ref heroList);
        _selectedHeroTempleteID = heroList.Count > 0 ? (int)heroList[0].TemplateID : 0;
        list = heroList;
        // From here on the panel calls _OnRefreshItemCallback for each cell it shows, passing the
        // matching list element.
        _dragPanel.Begin<ReceiveDataServantInPlayerProperty>(list, _OnRefreshItemCallback, _visibleSize);
    }
    
    /// <summary>
    /// UGUI滑动框的刷新回调
    /// </summary>
    /// <param name="dragPanel"></param>
    /// <param name="index"></param>
    /// <param name="go"></param>
    /// <param name="dataElement"></param>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ReceiveDataServantInPlayerProperty hero = (ReceiveDataServantInPlayerProperty)dataElement;
        UICommonItemHeadComponent Item = null;

        // A fresh cell has a single child. The head item is created under it once and named Root,
        // so later refreshes of the reused cell find it instead of adding another.
        if (go.transform.childCount == 1)
        {
            Item = UICommonItemHeadComponent.CreateItemGameObject(go.transform).GetComponent<UICommonItemHeadComponent>();
            Item.name = "Root";
            Item.transform.localPosition = Vector3.zero;
            Item.transform.localScale = Vector3.one;
        }
        else
        {
            Item = go.transform.Find("Root").gameObject.GetComponent<UICommonItemHeadComponent>();
        }

        ReceiveDataInt8Property outBuffStruct = new ReceiveDataInt8Property();
        // An entry with Value 1 for this hero shows the AlreadyChoose marker; any other value, or
        // no entry, hides it. It is the same test used by isCanChallenge and BtnSureOnclick.
        if (Player.LocalPlayer.Property.ActivityFightBossList.TryGetValue(new ViStreamUInt32((uint)hero.TemplateID), out outBuffStruct))
        {
            if (outBuffStruct.Value == 1)
            {
                Item.m_AlreadyChoose.gameObject.SetActive(true);
            }
            else
            {
                Item.m_AlreadyChoose.gameObject.SetActive(false);
            }
        }
        else
        {
            Item.transform.Find("AlreadyChoose").gameObject.SetActive(false);
        }

        UIEventListener.Get(go).onClick = ItemClick;
        // ItemClick reads this back with ToString and int.Parse, so the stored value must print as
        // a plain integer.
        UIEventListener.Get(go).parameter = hero.TemplateID.Value;

        Item.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)hero.TemplateID.Value, true, -1, 1, hero.HeroStar.Value, 0);

        UIChooseItem script = UIChooseItem.Get(go);
        script.AddReference();

        // Cells are reused while scrolling, so the highlight is worked out again from the ID on
        // each refresh rather than kept on the cell.
        bool select = _selectedHeroTempleteID == hero.TemplateID.Value;
        script.SetSelect(select);

        // Only the first cell drawn for the selected hero is remembered. UpDateHeadView clears
        // _selectedObj before a rebuild, so a new cell can be captured.
        if (_selectedObj == null && select)
        {
            _selectedObj = go;
        }
    }



    /// <summary>
    /// 获取类型武将
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetTypeHeroCount(int type)
    {
        // Refills heroList from the player's servant list and returns how many entries were added.
        // Example: under tab code 101, three heroes with ATKType 1, 0, 1 give a count of 2.
        int count = 0;
        heroList.Clear();
        for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++i)
        {
            ReceiveDataServantInPlayerProperty serSv = Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property;

            // Slots whose ID is 0 are skipped and never counted.
            if (serSv.ID.Value == 0)
            {
                continue;
            }

            // Looked up for every entry, but code 0 adds the entry before any field of it is read.
            HeroStruct hero = ViSealedDB<HeroStruct>.Data((int)Player.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.TemplateID);

            //全部
            if (IndexCount == 0)
            {
                count++;
                heroList.Add(serSv);
                continue;
            }

            //攻击类型-近战
            if (IndexCount == 100)
            {
                if (hero.ATKType == 0)
                {
                    count++;
                    heroList.Add(serSv);
                }
                continue;
            }

            //攻击类型-远程
            if (IndexCount == 101)
            {
                if (hero.ATKType == 1)
                {
                    count++;
                    heroList.Add(serSv);
                }
                continue;
            }

            //防御类型-骑兵
            if (IndexCount == 102)
            {
                // Defence filters map tab codes 102, 103, 104 and 105 to DefinitionType 3, 1, 2
                // and 0, not in numeric order.
                if (hero.DefinitionType == 3)
                {
                    count++;
                    heroList.Add(serSv);
                }
                continue;
            }

            //防御类型-枪兵
            if (IndexCount == 103)
            {
                if (hero.DefinitionType == 1)
                {
                    count++;
                    heroList.Add(serSv);
                }
                continue;
            }

            //防御类型-刀兵
            if (IndexCount == 104)
            {
                if (hero.DefinitionType == 2)
                {
                    count++;
                    heroList.Add(serSv);
                }
                continue;
            }

            //防御类型-弓兵
            if (IndexCount == 105)
            {
                if (hero.DefinitionType == 0)
                {
                    count++;
                    heroList.Add(serSv);
                }
                continue;
            }
        }
        return count;
    }
    /// <summary>
    /// 初始化滑动框
    /// </summary>
    public void initScrollView()
    {
        // Rebuilds heroList for the current tab, then _SetAttrList sorts it and hands it to the
        // drag panel.
        int count = GetTypeHeroCount(currentIndex);

        _SetAttrList();
    }
    private void InitStars(Transform trans, ReceiveDataServantInPlayerProperty hero)
    {
        UIGrid StarGrid = trans.Find("StarGrid").GetComponent<UIGrid>();
        UISprite[] AllFilledSprite = StarGrid.GetComponentsInChildren<UISprite>();//星星星星

        //前清除已实例化的对象
        for (int i = 0; i < AllFilledSprite.Length; ++i)
        {
            // Existing star sprites are destroyed first, so repeated calls do not pile up stars
            // under the grid.
            GameObject.Destroy(AllFilledSprite[i].gameObject);
        }

        int nowStar = 0;
        if (nowStar > 0)
        {
            GameObject starPrefab = trans.Find("StarPrefab").gameObject;

            StarGrid.gameObject.SetActive(true);
            for (int s = 0; s < (int)hero.HeroStar; ++s)
            {
                GameObject star = NGUITools.AddChild(StarGrid.gameObject, starPrefab);
                UISprite starSprite = star.GetComponent<UISprite>();
                starSprite.spriteName = "Xing";
                starSprite.MakePixelPerfect();
                star.SetActive(true);
            }

            StarGrid.enabled = true;
        }
        else
        {
            StarGrid.gameObject.SetActive(false);
        }
    }

    private void ItemClick(GameObject obj)
    {
        // Clears the highlight on the previously chosen cell before the new one is marked.
        if (_selectedObj != null)
        {
            UIChooseItem lastItem = UIChooseItem.Get(_selectedObj);
            lastItem.AddReference();
            lastItem.SetSelect(false);
        }

        _selectedObj = obj;
        ChooseHeroIcon = 0;
        // Reads the template ID stored on the cell by _OnRefreshItemCallback.
        _selectedHeroTempleteID = int.Parse(UIEventListener.Get(obj).parameter.ToString().Trim());
      
        // Only the model and the text labels change here; the head icon and stars keep what
        // InitDownSize last set.
        _heroScript.SetData(_selectedHeroTempleteID, 1.5f, "Skill24", false);
        _SetHeroInfo(_selectedHeroTempleteID);
        UIChooseItem script = UIChooseItem.Get(obj);
        script.SetSelect(true);
    }

    private void UpDateHeadView(UITabContainerComponent.TabDataStruct herohead)
    {
        // Picking the tab that is already shown returns early, keeping the scroll list and the
        // selection.
        if (currentIndex == herohead.SortIndex && IndexCount == herohead.TabIndex)
            return;

        // Resets to the first hero and forgets the remembered cell, so after the rebuild both the
        // highlight and the lower panel follow the new list's first entry.
        ChooseHeroIcon = 0;
        _selectedObj = null;
        currentIndex = herohead.SortIndex;
        IndexCount = herohead.TabIndex;
        initScrollView();
        InitDownSize(ChooseHeroIcon);
    }

    private void _SetHeroInfo(int heroID)
    {
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(heroID);

        LevelName.text = hero.Name;

        // DistanceType 1 picks text 102740 and any other value picks 102741; text 102742 is
        // appended in both cases.
        AttackType.text = (hero.DistanceType == 1 ? _GetTextName(102740) : _GetTextName(102741)) + _GetTextName(102742);

        Des.text = hero.Note;
    }
    private void InitDownSize(int index)
    {
        // When the index is past the end, the detail panel is hidden. Example: an empty list with
        // index 0 gives 0 <= 0, so it is hidden.
        if (heroList.Count <= index)
        {
            transform.Find("AnchorCenter/DownSize").gameObject.SetActive(false);
            return;
        }

        transform.Find("AnchorCenter/DownSize").gameObject.SetActive(true);
        // Sets the selection to the shown hero; at index 0 this matches the default chosen in
        // _InitStrangerList.
        _selectedHeroTempleteID = (int)heroList[index].TemplateID;
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(_selectedHeroTempleteID);// 更改为武将头像

        HeroHead.GetComponent<UISprite>().spriteName = hero.IconName;

        _SetHeroInfo(_selectedHeroTempleteID);
        _heroScript.SetData(_selectedHeroTempleteID, 1.5f, "Skill24", false);
        InitStars(transform.Find("AnchorCenter/DownSize/HeroHead"), heroList[index]);
    }

    private void sort(ref List<ReceiveDataServantInPlayerProperty> list)
    {
        // Heroes that can still be chosen go into one bucket per HeroQulity value 1 to 6. Heroes
        // with a value-1 entry go to moChallengeHero whatever their quality. A choosable hero
        // whose quality is outside 1 to 6 lands in no bucket and leaves the list.
        List<ReceiveDataServantInPlayerProperty> orangeHero = new List<ReceiveDataServantInPlayerProperty>();
        List<ReceiveDataServantInPlayerProperty> redHero = new List<ReceiveDataServantInPlayerProperty>();
        List<ReceiveDataServantInPlayerProperty> purpleHero = new List<ReceiveDataServantInPlayerProperty>();
        List<ReceiveDataServantInPlayerProperty> blueHero = new List<ReceiveDataServantInPlayerProperty>();
        List<ReceiveDataServantInPlayerProperty> greenHero = new List<ReceiveDataServantInPlayerProperty>();
        List<ReceiveDataServantInPlayerProperty> whiteHero = new List<ReceiveDataServantInPlayerProperty>();

        List<ReceiveDataServantInPlayerProperty> moChallengeHero = new List<ReceiveDataServantInPlayerProperty>();

        for (int i = 0; i < list.Count; i++)
        {
            HeroStruct hero = ViSealedDB<HeroStruct>.Data((int)list[i].TemplateID);
            if (hero.HeroQulity == 1 && isCanChallenge((int)list[i].TemplateID))
            {
                orangeHero.Add(list[i]);
            }
            if (hero.HeroQulity == 2 && isCanChallenge((int)list[i].TemplateID))
            {
                redHero.Add(list[i]);
            }
            if (hero.HeroQulity == 3 && isCanChallenge((int)list[i].TemplateID))
            {
                purpleHero.Add(list[i]);
            }
            if (hero.HeroQulity == 4 && isCanChallenge((int)list[i].TemplateID))
            {
                blueHero.Add(list[i]);
            }
            if (hero.HeroQulity == 5 && isCanChallenge((int)list[i].TemplateID))
            {
                greenHero.Add(list[i]);
            }
            if (hero.HeroQulity == 6 && isCanChallenge((int)list[i].TemplateID))
            {
                whiteHero.Add(list[i]);
            }

            if (!isCanChallenge((int)list[i].TemplateID))
            {
                moChallengeHero.Add(list[i]);
            }
        }

        // Within each bucket, heroes end up in ascending TemplateID order.
        sortByID(ref orangeHero);
        sortByID(ref redHero);
        sortByID(ref purpleHero);
        sortByID(ref blueHero);
        sortByID(ref greenHero);
        sortByID(ref whiteHero);

        sortByID(ref moChallengeHero);

        // greenHero becomes the result, in bucket order of qualities 5, 6, 4, 3, 2, 1 and then the
        // marked heroes. Example: quality 1 with ID 9, quality 5 with IDs 4 and 2, and a marked ID
        // 1 give the order 2, 4, 9, 1.
        LinkList(ref greenHero, whiteHero);
        LinkList(ref greenHero, blueHero);
        LinkList(ref greenHero, purpleHero);
        LinkList(ref greenHero, redHero);
        LinkList(ref greenHero, orangeHero);
        LinkList(ref greenHero, moChallengeHero);

        list = greenHero;
    }

    private void sortByID(ref List<ReceiveDataServantInPlayerProperty> list)
    {
        // Works as an insertion sort made of swaps. Once element i meets a larger entry in the
        // sorted prefix, every later prefix entry is larger too, so the following swaps rotate it
        // into place. Example: [5,3,4] becomes [3,5,4], then [3,4,5].
        for (int i = 0; i < list.Count; i++)
        {
            ReceiveDataServantInPlayerProperty temp = list[i];
            for (int j = 0; j < i; j++)
            {
                if ((int)temp.TemplateID < (int)list[j].TemplateID)
                {
                    ReceiveDataServantInPlayerProperty temp2 = list[i];
                    list[i] = list[j];
                    list[j] = temp2;
                }
            }
        }
    }

    private void LinkList(ref List<ReceiveDataServantInPlayerProperty> list, List<ReceiveDataServantInPlayerProperty> inlist)
    {
        // Appends the entries of inlist to list in their order; inlist itself is not changed.
        for (int i = 0; i < inlist.Count; i++)
        {
            list.Add(inlist[i]);
        }
    }


    private bool isCanChallenge(int heroid)
    {
        ReceiveDataInt8Property outBuffStruct = new ReceiveDataInt8Property();
        // Returns false only when an entry exists with Value 1; a hero with no entry counts as
        // choosable.
        if (Player.LocalPlayer.Property.ActivityFightBossList.TryGetValue(new ViStreamUInt32((uint)heroid), out outBuffStruct))
        {
            if (outBuffStruct.Value == 1)
            {
                return false;
            }
        }
        return true;
    }

    private void BtnSureOnclick(GameObject obj)
    {
        //已挑战的！

        {
            ReceiveDataInt8Property outBuffStruct = new ReceiveDataInt8Property();
            // Repeats the isCanChallenge test for the selected hero. A marked hero gets notice
            // text 102810, and the window stays open.
            if (Player.LocalPlayer.Property.ActivityFightBossList.TryGetValue(new ViStreamUInt32((uint)_selectedHeroTempleteID), out outBuffStruct))
            {
                if (outBuffStruct.Value == 1)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    string message = _GetTextName(102810);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, message);

                    return;
                }
            }
        }
            


        // With an empty list the selection is 0, so the callback is skipped but the window still
        // closes below.
        if (ChooseCallback != null && _selectedHeroTempleteID > 0)
        {
            HeroStruct hero = ViSealedDB<HeroStruct>.Data(_selectedHeroTempleteID);
            ChooseCallback(hero);
        }

        // Both the callback path and the no-selection path end by destroying this window.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_HEROCHOOSE);

    }
}
