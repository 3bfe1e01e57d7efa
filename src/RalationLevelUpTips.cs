/*
 * Displays a popup that compares a friendship pairing at its previous intimacy level (left) and
 * its new level (right). RalationLevelUpTips is the window controller: AddReference binds a
 * RalationLevelUpTipsComponent on the "Anchors" child, and SetDate passes a friendship id on to
 * it. The component looks up the player's friendship property and the static FriendshipStruct for
 * that id. It then finds the skill-level rows for the current and previous level and fills in the
 * icons, coloured names and skill descriptions. Closing the popup backs out of the parent window
 * and then pops one queued window, trying FateTipWnd before FightPowerUpWnd.
 */
using UnityEngine;
using System.Collections.Generic;

public class RalationLevelUpTips : ViewController
{
    RalationLevelUpTipsComponent _comp;
    public RalationLevelUpTips(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }
    public RalationLevelUpTipsComponent Comp
    {
        get
        {
            return _comp;
        }
    }
    public override void Open()
    {
        base.Open();
    }
    public override void AddReference()
    {
        // The prefab's own component is reused if it has one, and a new one is added only when it
        // does not, so one instance is registered as the sub panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<RalationLevelUpTipsComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<RalationLevelUpTipsComponent>();
        }
        AddSubPanel(_comp);

    }
    /// <summary>
    /// Does nothing until AddReference has set _comp, so call it only after the window references
    /// are bound.
    /// </summary>
    public void SetDate(int id)
    {
        if (_comp != null)
        {
            _comp.SetDate(id);
        }
    }
}

public class RalationLevelUpTipsComponent : BaseWinPanel
{
    private UILabel friendL;//好友度
    private UILabel friendR;//好友度
    private UILabel NameL;//名称
    private UILabel NameR;//名称

    private UILabel DesL;
    private UILabel DesR;
    private UITexture IconL;
    private UITexture IconR;
    private UISprite IconBgL;
    private UISprite IconBgR;
    private UILabel OpenTalent;//解锁秘技
    private GameObject BackBtn;
    private GameObject TipCloseContainer;
    private FriendshipProperty mProperty;
    private FriendshipStruct mStructs;
    private UIRalationComponent ParentComponent;
    public RalationLevelUpTipsComponent() { }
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
        friendL = transform.Find("Board/TemLeft/SkillLabelFriend").GetComponent<UILabel>();
        friendR = transform.Find("Board/Temright/SkillLabelFriend").GetComponent<UILabel>();
        NameL = transform.Find("Board/TemLeft/SkillLabelName").GetComponent<UILabel>();
        NameR = transform.Find("Board/Temright/SkillLabelName").GetComponent<UILabel>();
        DesL = transform.Find("Board/TemLeft/SkillLabelDes").GetComponent<UILabel>();
        DesR = transform.Find("Board/Temright/SkillLabelDes").GetComponent<UILabel>();
        IconL = transform.Find("Board/TemLeft/RalationItem/Icon").GetComponent<UITexture>();
        IconR = transform.Find("Board/Temright/RalationItem/Icon").GetComponent<UITexture>();
        IconBgL = transform.Find("Board/TemLeft/RalationItem/RankBg").GetComponent<UISprite>();
        IconBgR = transform.Find("Board/Temright/RalationItem/RankBg").GetComponent<UISprite>();
        OpenTalent = transform.Find("Board/OpenTalent").GetComponent<UILabel>();
        BackBtn = transform.Find("Cover/Close").gameObject;
        TipCloseContainer = transform.Find("Board/Rewards/TipCloseContainer").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(BackBtn).onClick = HandwidgetClick;
        UIEventListener.Get(TipCloseContainer).onClick =HandwidgetClick;
    }

    /// <summary>
    /// The two buttons are told apart by GameObject name, so the prefab objects must stay named
    /// "TipCloseContainer" and "Close". Either one backs out of the parent and then shows at most
    /// one delayed window.
    /// </summary>
    void HandwidgetClick(GameObject go)
    {
        switch (go.name)
        {
            case "TipCloseContainer":
                    _GetController().GetParent().Back();
                    // FightPowerUpWnd is tried only when PopWindow returns false for FateTipWnd.
                    if (!DelayShowWindow.Instance.PopWindow(typeof(FateTipWnd)))
                    {
                        DelayShowWindow.Instance.PopWindow(typeof(FightPowerUpWnd));
                    }
                    break;
            case "Close":
                    _GetController().GetParent().Back();
                    if (!DelayShowWindow.Instance.PopWindow(typeof(FateTipWnd)))
                    {
                        DelayShowWindow.Instance.PopWindow(typeof(FightPowerUpWnd));
                    }
                    break;
        }
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    public void SetDate(int id)
    {
        // Rebinds every widget reference before filling them, so each call works on freshly found
        // children.
        AddReference();
        mProperty = LocalPlayerControler.Instance.GetFriendByid(id);
        mStructs = ViSealedDB<FriendshipStruct>.Data(id);
        initView();
    }
    /// <summary>
    /// Scans every FriendSkillLevelStruct row and returns the first whose FriendLevel equals the
    /// player's current intimacy level for this friendship, or null if none matches.
    /// </summary>
    FriendSkillLevelStruct GetCurrentLevelItem()
    {
        List<FriendSkillLevelStruct> tempList = ViSealedDB<FriendSkillLevelStruct>.Datas;
        for (int i = 0; i < tempList.Count; i++)
        {
            var Temp = ViSealedDB<FriendSkillLevelStruct>.Data(tempList[i].ID);
            if (Temp.FriendLevel == mProperty.IntimateLevel && Temp.FriendshipID.Value == mStructs.ID)
            {
                return Temp;
            }
        }
        return null;
    }
    /// <summary>
    /// Matches the level one below the current one, the level before the upgrade; for example,
    /// IntimateLevel 4 selects the row with FriendLevel 3.
    /// </summary>
    FriendSkillLevelStruct GetUpLevelItem()
    {
        List<FriendSkillLevelStruct> tempList = ViSealedDB<FriendSkillLevelStruct>.Datas;
        for (int i = 0; i < tempList.Count; i++)
        {
            var Temp = ViSealedDB<FriendSkillLevelStruct>.Data(tempList[i].ID);
            if (Temp.FriendLevel == mProperty.IntimateLevel - 1 && Temp.FriendshipID.Value == mStructs.ID)
            {
                return Temp;
            }
        }
        return null;
    }
    void initView()
    {
        // Both rows must exist because their ColorStr is read directly. The left side uses the
        // previous level's colour and the right side uses the current one.
        FriendSkillLevelStruct _current = GetCurrentLevelItem();
        FriendSkillLevelStruct _upItem = GetUpLevelItem();
        string _LcurrentColor = _current.ColorStr;
        string _LupColor = _upItem.ColorStr;

        UICommonItemHeadComponent.SetSkillIconTexture(IconL,mStructs.FriendIconName, true);
        IconBgL.spriteName = RalationCenterComponent.GetColorHead(_LupColor);
        IconBgL.color = Color.white;
        UICommonItemHeadComponent.SetSkillIconTexture(IconR, mStructs.FriendIconName, true);
        IconBgR.spriteName = RalationCenterComponent.GetColorHead(_LcurrentColor);
        IconBgR.color = Color.white;

        // The text is the colour prefix, the first two heroes of the pairing joined by "·", then
        // the level. With IntimateLevel 3 the left reads "+2" and the right "+3".
        // FriendHeroNodeList needs at least two entries.
        friendL.text = _LupColor + mStructs.FriendHeroNodeList[0].FriendHero.Data.Name + "·" + mStructs.FriendHeroNodeList[1].FriendHero.Data.Name + "+" + (mProperty.IntimateLevel - 1);
        friendR.text = _LcurrentColor + mStructs.FriendHeroNodeList[0].FriendHero.Data.Name + "·" + mStructs.FriendHeroNodeList[1].FriendHero.Data.Name + "+" + mProperty.IntimateLevel;
        NameL.text = _LupColor + mStructs.Name + (mProperty.IntimateLevel - 1);
        NameR.text = _LcurrentColor + mStructs.Name + mProperty.IntimateLevel;
        // The talent skill is picked using TalentLevel as the index, and its damage text is
        // rendered at both levels; the trailing "[-]" ends the colour started by the prefix.
        var E = mStructs.FriendTalentSkillNodeList[mProperty.TalentLevel].FriendSkill.Data;
        DesL.text = AllWndInstance.Instance.UIServantWndInstance.GetSkillDamgDesc(E, (int)mProperty.IntimateLevel - 1, default(ServantInPlayerProperty)) + "[-]\n";
        DesR.text = AllWndInstance.Instance.UIServantWndInstance.GetSkillDamgDesc(E, (int)mProperty.IntimateLevel, default(ServantInPlayerProperty)) + "[-]\n";
       
        // Hidden first so that it stays hidden when nothing unlocks at this level.
        OpenTalent.gameObject.SetActive(false);
        // A story unlock takes precedence over a talent unlock, and checkOpenStrory is evaluated
        // again to build the text.
        if (checkOpenStrory() != null)
        {
            OpenTalent.gameObject.SetActive(true);
            OpenTalent.text = ViSealedDB<UITextStruct>.GetData(104140).Name + checkOpenStrory() + ViSealedDB<UITextStruct>.GetData(104141).Name;
        }else if (checkOpenTelent() != null)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[7], 150, 1);
            OpenTalent.gameObject.SetActive(true);
            OpenTalent.text = ViSealedDB<UITextStruct>.GetData(104150).Name + checkOpenTelent() + ViSealedDB<UITextStruct>.GetData(104151).Name;
        }
    }

    /// <summary>
    /// Returns the name of the first store space whose NeedLevel equals the current intimacy level
    /// exactly, so the notice appears only on the level that unlocks it; otherwise returns null.
    /// </summary>
    string checkOpenStrory()
    {
        for (int i = 0; i < mStructs.StoreSpaceNodeList.Length; i++)
        {
            if (mStructs.StoreSpaceNodeList[i].NeedLevel == mProperty.IntimateLevel)
            {
                return mStructs.StoreSpaceNodeList[i].StoreSpace.Data.Name;
            }
        }
        return null;
    }
    string checkOpenTelent()
    {
        return null;
    }

}
