/*
 * Window controller for the relation screen. It wraps a UIRalationComponent on the "Anchors" child
 * and forwards setup and reconnect refreshes to it. It also checks whether any of the local
 * player's friendships can show a tip, level up or be challenged, and finds the friendship record
 * that contains a given hero.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIRalationWnd : ViewController
{
    private UIRalationComponent _comp;
    /// <summary>
    /// Reconnect reads its ID, so it must be set by then.
    /// </summary>
    public HeroStruct CurrentHero;
    public bool InTips = false;

    public UIPackageWnd.PackageItemViewTypeEnum defaultTabType = UIPackageWnd.PackageItemViewTypeEnum.Servant_AtkType_YUANCHENG;

    public UIRalationWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }

    public UIRalationComponent Comp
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
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRalationComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRalationComponent>();
        }
        AddSubPanel(_comp);
    }

    public override void Back()
    {
        base.Back();
    }

    public override void Close()
    {
        // Clears the fight-power watch before the base close runs.
        AllWndInstance.Instance.FightPowerUpWnd.ClearWatchProperty();
        base.Close();
    }

    public void SetData(int RoleID)
    {
        if (_comp != null)
        {
            _comp._SetData(RoleID, true);
        }
    }

    public HeroStruct GetHero()
    {
        return CurrentHero;
    }


    public bool InTip
    {
        get
        {
            // Entries with IntimateID 0 are skipped. For each other entry, the three checks run in
            // order, and the first true result returns true.
            foreach (var item in Player.LocalPlayer.Property.FriendshipPropertyList.Array)
            {
                FriendshipProperty data = (FriendshipProperty)item.Value.Property;
                if (data.IntimateID == 0)
                	continue;
                for(int j = 0; j < 3; j++)
                {
                    if(j==0)
                    {
                        if(RalationMainComponent.CheckShowTips((int)data.IntimateID))
                            return true;
                    }
                    else if(j==1)
                    {
                        if(RalationCenterComponent.checkCanLevelUp(data.IntimateID))
                            return true;
                    }
                    else if(j==2)
                    {
                        if(RalationStoryComponent.CheckCanChanlenge((int)data.IntimateID))
                            return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Runs the component's reconnect handling, clears its atlas, then reloads it for CurrentHero.
    /// </summary>
    public override void OnReconnectHandle()
    {
        if (_comp != null)
        {
            _comp.ReconnectHandle();
            _comp.ClearAtlas();
            _comp._SetData(CurrentHero.ID, true);
        }
    }

    /// <summary>
    /// Linear scan of every friendship record, returning the first whose slot 0 or slot 1 hero has
    /// the same ID as the looked-up hero. Returns null if none matches.
    /// </summary>
    public FriendshipStruct GetHeroHasRalation(int heroID)
    {
        HeroStruct heroSet = ViSealedDB<HeroStruct>.Data(heroID);
        List<FriendshipStruct> _FriendShipList = ViSealedDB<FriendshipStruct>.Datas;
        for (int i = 0; i < _FriendShipList.Count; i++)
        {
            if (_FriendShipList[i].FriendHeroNodeList[0].FriendHero.Data.ID == heroSet.ID)
            {
                return _FriendShipList[i];
            }
            else if (_FriendShipList[i].FriendHeroNodeList[1].FriendHero.Data.ID == heroSet.ID)
            {
                return _FriendShipList[i];
            }
        }
        return null;
    }

    public bool DisableInput
    {
        // Needs _comp, which is set by AddReference.
        get { return _comp.CenterComponent.DisabledInput; }
    }
}
