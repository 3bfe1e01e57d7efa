/*
 * Controls the arena window and builds local arena data for a guide battle against a table robot.
 * The ArenaRankPropertyList setter pushes each new list to UIPvpComponent once both exist.
 * CreateArenaRankProperty and CreateArenaDefencePropertyList build a rank entry with up to three
 * stored defenders, either for the local player or for a ClientRobotStruct row.
 * CreateArenaBattleList turns a robot's heroes into servants, with stats taken from
 * RobotPropertyStruct. CreateArenaBattleResultProperty builds a result whose opponent is the
 * GUIDE_ROBOTID robot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPvpWnd : ViewController {
    /// <summary>
    /// ID of the ClientRobotStruct row that CreateArenaBattleResultProperty uses as the opponent.
    /// </summary>
    public const int GUIDE_ROBOTID = 999999;

    //是否打自己？
    public bool battleSelf;

    //刷新列表协议回来要置一下
    public List<ArenaRankProperty> serverRefeshPropertyList;

    public UIPvpWnd(WndModuleDefine.WNDMODULE model,string wndName,string prefabName)
        : base(model,wndName,prefabName) {

    }


    List<ArenaRankProperty> arenaRankPropertyList;


    public List<ArenaRankProperty> ArenaRankPropertyList {
        get {
            return this.arenaRankPropertyList;
        }
        // A null list is stored but not forwarded. A list set before AddReference is held here and
        // reaches the component only on a later set.
        set {
            this.arenaRankPropertyList = value;
            if(this._comp != null && this.arenaRankPropertyList != null) {
                this._comp.UpdateArenaInfo(this.arenaRankPropertyList);
            }
        }
    }

    /// <summary>
    /// Null until AddReference has run.
    /// </summary>
    public UIPvpComponent Comp {
        get {

            return _comp;
        }
    }
    private UIPvpComponent _comp;

    public override void Open() {
        // Registers with the bottom bar, passing code 1231 and the close callback, before the base
        // open.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack,1231,null);
        base.Open();
    }

    public override void Show() {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack,1231,null);
        base.Show();
    }

    public override void Close() {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void Back() {
        base.Back();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type) {
        base.PopChild(type);
        // Keeps the bottom bar one depth above this window after a child other than the bottom bar
        // is popped.
        if(type != WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM)
            AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }

    public override void SwitchToChild(WndModuleDefine.WNDMODULE type) {
        base.SwitchToChild(type);
    }

    public void _OnCloseCallBack() {
        _comp._BackBtnOnClick(null);
    }

    /// <summary>
    /// Finds UIPvpComponent on "Anchors" or adds one; the setter, Comp and _OnCloseCallBack all
    /// depend on this having run.
    /// </summary>
    public override void AddReference() {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPvpComponent>();
        if(_comp == null) {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPvpComponent>();
        }

        AddSubPanel(_comp);
    }

    public void OnShowTeamMembers(List<ServantInPlayerProperty> heroList) {
        // Switches to the servant view first, then feeds it the heroes and Comp's template ID, so
        // Comp must already be set.
        this.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);

        AllWndInstance.Instance.UIServantViewWndInstance.SetData(heroList,Comp.ExpectedServantViewTemplateID);
    }

    /// <summary>
    /// A RobotId of 0 means the local player. For a robot, the rank and fight power still come from
    /// the local player, and ServantTemplateID keeps its default.
    /// </summary>
    public ArenaRankProperty CreateArenaRankProperty(int RobotId = 0) {
        ArenaRankProperty property;
        property = new ArenaRankProperty();
        if(RobotId == 0) {
            property.ArenaRank = Player.LocalPlayer.Property.ArenaRank.Value;
            property.PlayerLevel = Player.LocalPlayer.Property.Level.Value;
            property.PlayerID = Player.LocalPlayerID;
            property.PlayerName = Player.LocalPlayer.Name;
            property.ServantTemplateID = Player.LocalPlayer.Property.FollowServantId.Value;
            // Fight power is the total of the local battle queue for the arena defence config.
            property.FightPower = LocalPlayerControler.Instance.CalculateBattleQueueTotalFight(ConstValue.ArenaSpaceDefenceConfigID.Value);
        } else {
            ClientRobotStruct robot = ViSealedDB<ClientRobotStruct>.Data(RobotId);
            property.ArenaRank = Player.LocalPlayer.Property.ArenaRank.Value;
            property.PlayerLevel = robot.RobotLevel;
            property.PlayerID = (ulong)robot.ID;
            property.PlayerName = robot.RobotName;
            property.FightPower = LocalPlayerControler.Instance.CalculateBattleQueueTotalFight(ConstValue.ArenaSpaceDefenceConfigID.Value);
        }

        property.DefenceList = CreateArenaDefencePropertyList(RobotId);
        return property;
    }

    /// <summary>
    /// Fills Element0 to Element2 in the order nonzero hero IDs appear. Example: slots [0, 12, 0,
    /// 7] set Element0 to 12 and Element1 to 7, and Element2 stays unset. A fourth hero is counted
    /// but not stored.
    /// </summary>
    private ArenaDefencePropertyList CreateArenaDefencePropertyList(int RobotId = 0) {
        ArenaDefencePropertyList arenaDefencePropertyList;
        arenaDefencePropertyList = new ArenaDefencePropertyList();
        int ArenaServentNum = 0;
        if(RobotId == 0) {
            // Only the first dictionary entry whose key equals the defence config ID is read; with
            // no match the list comes back empty.
            foreach(KeyValuePair<ViStreamUInt32,ViReceiveDataDictionaryNode<ViStreamUInt32,ReceiveDataSpaceServantProperty>> pair1 in LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.Array) {
                if((long)(ulong)pair1.Key.Value == (int)ConstValue.ArenaSpaceDefenceConfigID) {
                    // Walks ReceiveDataServantList.Count slots of that entry's Servants array.
                    for(int i = 0;i < ReceiveDataServantList.Count;i++) {
                        uint uHeroID = pair1.Value.Property.Servants[i].Value;
                        if(uHeroID > 0) {
                            ArenaDefenceProperty arenaDefenceProperty;
                            arenaDefenceProperty = new ArenaDefenceProperty();
                            // Level, rank, star and power come from the owned servant with the
                            // same template ID.
                            ServantInPlayerProperty _heroProperty = (ServantInPlayerProperty)LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)uHeroID);
                            arenaDefenceProperty.TemplateID = uHeroID;
                            arenaDefenceProperty.Level = _heroProperty.HeroLevel;
                            arenaDefenceProperty.Rank = _heroProperty.HeroRank;
                            arenaDefenceProperty.Star = _heroProperty.HeroStar;
                            arenaDefenceProperty.FightPower = (uint)_heroProperty.FightPower;
                            if(ArenaServentNum == 0)
                                arenaDefencePropertyList.Element0 = arenaDefenceProperty;
                            else if(ArenaServentNum == 1)
                                arenaDefencePropertyList.Element1 = arenaDefenceProperty;
                            else if(ArenaServentNum == 2)
                                arenaDefencePropertyList.Element2 = arenaDefenceProperty;
                            ArenaServentNum++;
                        }
                    }
                    break;
                }
            }
        } else {
            ClientRobotStruct robot = ViSealedDB<ClientRobotStruct>.Data(RobotId);
            for(int i = 0;i < robot.HeroNodeArray.Length;++i) {
                HeroNode data = robot.HeroNodeArray[i];
                uint uHeroID = (uint)data.RobotHero.Value;
                if(uHeroID > 0) {
                    ArenaDefenceProperty arenaDefenceProperty;
                    arenaDefenceProperty = new ArenaDefenceProperty();
                    arenaDefenceProperty.TemplateID = uHeroID;
                    arenaDefenceProperty.Level = (ushort)data.HeroLevel;
                    arenaDefenceProperty.Rank = (ushort)data.HeroRank;
                    arenaDefenceProperty.Star = (ushort)data.HeroStar;
                    // Robot defenders carry a fight power of 0.
                    arenaDefenceProperty.FightPower = 0;
                    if(ArenaServentNum == 0)
                        arenaDefencePropertyList.Element0 = arenaDefenceProperty;
                    else if(ArenaServentNum == 1)
                        arenaDefencePropertyList.Element1 = arenaDefenceProperty;
                    else if(ArenaServentNum == 2)
                        arenaDefencePropertyList.Element2 = arenaDefenceProperty;
                    ArenaServentNum++;
                }
            }
        }
        return arenaDefencePropertyList;
    }

    /// <summary>
    /// Each nonzero robot hero becomes a servant. Its stats are copied from the first
    /// RobotPropertyStruct row, searched from index 1, whose DefineType and level both match; with
    /// no match, BattleProperty keeps its defaults.
    /// </summary>
    public List<ServantInPlayerProperty> CreateArenaBattleList(int RobotId) {
        List<ServantInPlayerProperty> battleList = new List<ServantInPlayerProperty>();
        ClientRobotStruct robot = ViSealedDB<ClientRobotStruct>.Data(RobotId);
        for(int i = 0;i < robot.HeroNodeArray.Length;i++) {
            HeroNode data = robot.HeroNodeArray[i];
            uint uHeroID = (uint)data.RobotHero.Value;
            if(uHeroID > 0) {
                ServantInPlayerProperty serventProperty;
                serventProperty = new ServantInPlayerProperty();
                // In C#, int minus uint is computed as long; for example, 999999 - 1001 gives
                // 998998.
                serventProperty.ID = RobotId - uHeroID;
                serventProperty.TemplateID = uHeroID;
                serventProperty.HeroLevel = (ushort)data.HeroLevel;
                serventProperty.HeroRank = (ushort)data.HeroRank;
                serventProperty.HeroStar = (ushort)data.HeroStar;
                // Fight power is fixed at 294, and both spell levels are set to 1.
                serventProperty.FightPower = 294;
                serventProperty.SpellPropertyList.Element0 = 1;
                serventProperty.SpellPropertyList.Element1 = 1;
                for(int j = 1;j < ViSealedDB<RobotPropertyStruct>.Datas.Count;j++) {
                    RobotPropertyStruct robotData = ViSealedDB<RobotPropertyStruct>.Datas[j];
                    if(robotData.DefineType.Value == data.DefineType.Value && robotData.RobotLevel == data.HeroLevel) {
                        serventProperty.BattleProperty.HPMax = robotData.HeroProperty.HPMax;
                        serventProperty.BattleProperty.PhyAttack = robotData.HeroProperty.PhyAttack;
                        serventProperty.BattleProperty.PhyDefence = robotData.HeroProperty.PhyDefense;
                        serventProperty.BattleProperty.MagicAttack = robotData.HeroProperty.MagicAttcak;
                        serventProperty.BattleProperty.MagicDefence = robotData.HeroProperty.MagicDefense;
                        serventProperty.BattleProperty.HitRate = robotData.HeroProperty.HitRate;
                        serventProperty.BattleProperty.HitDefenseRate = robotData.HeroProperty.HitDefenseRate;
                        serventProperty.BattleProperty.CriticalRate = robotData.HeroProperty.CriticalRate;
                        serventProperty.BattleProperty.CriticalDefenseRate = robotData.HeroProperty.CriticalDefenseRate;
                        serventProperty.BattleProperty.PhyDefenseBroken = robotData.HeroProperty.PhyDefenseBroken;
                        serventProperty.BattleProperty.MagicDefenseBroken = robotData.HeroProperty.MagicDefenseBroken;
                        serventProperty.BattleProperty.PhysicAntiHitScale = robotData.HeroProperty.PhysicAntiHitScale;
                        serventProperty.BattleProperty.MagicAntiHitScale = robotData.HeroProperty.MagicAntiHitScale;
                        serventProperty.BattleProperty.BreakDefense = robotData.HeroProperty.BreakDefense;
                        break;
                    }
                }
                battleList.Add(serventProperty);
            }
        }
        return battleList;
    }

    /// <summary>
    /// Example with local rank 50: a win gives Ret 1, FromRank 51 and ToRank 50; a loss gives Ret 2
    /// with both ranks at 51.
    /// </summary>
    public ArenaBattleResultProperty CreateArenaBattleResultProperty(bool isWin) {
        ArenaBattleResultProperty property;
        property = new ArenaBattleResultProperty();
        if(isWin) {
            property.Ret = 1;
            property.FromRank = Player.LocalPlayer.Property.ArenaRank.Value + 1;
            property.ToRank = Player.LocalPlayer.Property.ArenaRank.Value;
        } else {
            property.Ret = 2;
            property.FromRank = Player.LocalPlayer.Property.ArenaRank.Value + 1;
            property.ToRank = Player.LocalPlayer.Property.ArenaRank.Value + 1;
        }
        property.FightDropItemList = new List<FightDropItem>();
        property.ArenaExtraMessgeList = new List<ArenaExtraMessge>();
        ArenaExtraMessge message;
        message = new ArenaExtraMessge();
        // The first message describes the local player at ToRank with template 1001; the second
        // describes the guide robot at FromRank.
        message.ArenaRank = property.ToRank;
        message.PlayerLevel = Player.LocalPlayer.Level;
        message.RoleName = Player.LocalPlayer.Name;
        message.TemplateID = 1001;
        property.ArenaExtraMessgeList.Add(message);
        ClientRobotStruct robot = ViSealedDB<ClientRobotStruct>.Data(GUIDE_ROBOTID);
        ArenaExtraMessge extraMessage;
        extraMessage = new ArenaExtraMessge();
        extraMessage.ArenaRank = property.FromRank;
        extraMessage.PlayerLevel = robot.RobotLevel;
        extraMessage.RoleName = robot.RobotName;
        // Shows the robot's first hero, so its HeroNodeArray must not be empty.
        extraMessage.TemplateID = (uint)robot.HeroNodeArray[0].RobotHero.Value;
        property.ArenaExtraMessgeList.Add(extraMessage);
        // FromBestRank copies FromRank, and the honour reward comes from ArenaGuidRewardHonour.
        property.FromBestRank = property.FromRank;
        property.RewardMoney = ConstValue.ArenaGuidRewardHonour.Value;
        return property;
    }
}
