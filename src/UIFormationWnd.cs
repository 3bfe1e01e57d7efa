/*
 * Holds the setup for the battle formation window. Before opening, callers choose a SetData
 * overload for the battle kind: level, arena, activity space, duel, story or fixed queue. Each
 * overload stores the formation type and target data, and most read the servant queue id from the
 * level's SpaceStruct. AddReference attaches the UIFormationComponent under "Anchors", which the
 * child-window hooks use to hide and restore the battle button around the invite-aid child. On
 * destroy, servant models are moved under a hidden cache root outside the window root. OnDual
 * loads the duel map with the opponents, and a one-shot back callback can be stored and fired.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFormationWnd : ViewController
{
    public enum HeroSpecialType
    {
        All = 0,
        SpecialType1,
        SpecialType2,
        SpecialType3,
        SpecialType4,
    }

    public FormationType formationType;
    public ServantInPlayerProperty FriendServantInPlayerProperty;
    public uint levelId;
    public ulong arenaPlayId;
    public int arenaRank;
    public uint stroryID;
    public FriendshipStruct friendStruct;
    public ActivitySpace space;
    private UIFormationComponent _comp;

    /// <summary>
    /// Queue 1 is used until a SetData overload replaces it.
    /// </summary>
    private int _iBattleQueueID = 1;

    public int IBattleQueueID
    {
        get { return _iBattleQueueID; }
        set { _iBattleQueueID = value; }
    }


    public UIFormationComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public Dictionary<int, ServantInPlayerProperty> BattleFormationRoleDic;
    public Dictionary<string, GameObject> ServantGameObjects = new Dictionary<string, GameObject>();

    public UIFormationWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }
    
    public override void Open()
    {
        base.Open();
        // Every open starts with an empty friend servant property on the shared formation window
        // instance.
        AllWndInstance.Instance.FormationWndInstance.FriendServantInPlayerProperty = new ServantInPlayerProperty();
		// Only activity-space formations keep the space set by SetData(FormationType,
		// ActivitySpace); for any other type it is cleared, so an old space never leaks into a
		// later battle kind.
		if (formationType != FormationType.FORMATION_LEVEL_ACTIVITY)
		{
			this.space = null;
		}
    }

    public override void Close()
    {
        // Close resets the type to FORMATION_NONE, so a SetData overload must run again before the
        // next open.
        formationType = FormationType.FORMATION_NONE;
        base.Close();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);

        // While the invite-aid child is on top the battle button is hidden; Back shows it again
        // when that child is the one being left.
        if (type == WndModuleDefine.WNDMODULE.WND_InviteAIDWND)
        {
            _comp.ShowBattleBtn(false);
        }
    }

    public override void CloseChild()
    {
        // Leaving the item-track child also tears down the resident servant tip window if it is
        // still open.
        if (Child == WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND && AllWndInstance.Instance.UIServantTipWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_TIP);
        }

        base.CloseChild();
    }

    public override void Back()
    {
        if (Child == WndModuleDefine.WNDMODULE.WND_InviteAIDWND)
        {
            _comp.ShowBattleBtn(true);
        }

        base.Back();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Reuses a UIFormationComponent already on "Anchors" or adds one; either way it is
        // registered as a sub panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFormationComponent>();

        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFormationComponent>();

        AddSubPanel(_comp);
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
		_comp.DeleteEventListener();
    }

    /// <summary>
    /// True only for the three FORMATION_JUDIAN_* types.
    /// </summary>
    public bool IsJudianFormation()
    {
        return formationType == FormationType.FORMATION_JUDIAN_ATTACK
            || formationType == FormationType.FORMATION_JUDIAN_CHANGETEAM
            || formationType == FormationType.FORMATION_JUDIAN_ROB;
    }

    #region Private
    /// <summary>
    /// arenaPlayId defaults to 0, so a plain level setup clears any arena target left from an
    /// earlier call.
    /// </summary>
    public void SetData(FormationType formationType, uint levelId, ulong arenaPlayId = 0)
    {
        this.formationType = formationType;
        this.levelId = levelId;
        this.arenaPlayId = arenaPlayId;

        _iBattleQueueID = ViSealedDB<SpaceStruct>.Data(this.levelId).ServantQueueType.Value;
        dualFriendProperty = null;
    
    }
	
	/// <summary>
	/// Same as the level overload but leaves arenaPlayId untouched.
	/// </summary>
	public void SetFactionCopySpaceData(FormationType formationType, uint levelId)
    {
        this.formationType = formationType;
        this.levelId = levelId;

        _iBattleQueueID = ViSealedDB<SpaceStruct>.Data(this.levelId).ServantQueueType.Value;
	    dualFriendProperty = null;
	}

    public int RecommondPower { get; set; }
    
    /// <summary>
    /// Duel setup: keeps the friend's relation data in dualFriendProperty and stores the friend's
    /// player id in arenaPlayId.
    /// </summary>
    public void SetData(FormationType formationType, uint levelId, FriendRelationProperty friendProperty)
    {
        this.formationType = formationType;
        this.levelId = levelId;
        this.dualFriendProperty = friendProperty;
        this.arenaPlayId = friendProperty.PlayerID;

        // 编队要对应阵型
        _iBattleQueueID = ViSealedDB<SpaceStruct>.Data(this.levelId).ServantQueueType.Value;
    }

	/// <summary>
	/// The activity space's SpaceID becomes levelId, so the queue id is read from that space's
	/// record.
	/// </summary>
	public void SetData(FormationType formationType, ActivitySpace value)
	{
		this.formationType = formationType;
		this.space = value;
		this.levelId = (uint)space.SpaceID.Value;

		// 编队要对应阵型
		_iBattleQueueID = ViSealedDB<SpaceStruct>.Data(this.levelId).ServantQueueType.Value;
		dualFriendProperty = null;
	}

    public void SetData(FormationType formationType, uint levelId, ulong arenaPlayId, int arenaRank)
    {
        this.formationType = formationType;
        this.levelId = levelId;
        this.arenaPlayId = arenaPlayId;
        this.arenaRank = arenaRank;

        // 编队要对应阵型
        _iBattleQueueID = ViSealedDB<SpaceStruct>.Data(this.levelId).ServantQueueType.Value;
        dualFriendProperty = null;
    }

    /// <summary>
    /// Takes the queue id directly and leaves levelId as it was.
    /// </summary>
    public void SetData(FormationType formationType, int iBattleQueueID)
    {
        this.formationType = formationType;

        _iBattleQueueID = iBattleQueueID;
        dualFriendProperty = null;
    }

    /// <summary>
    /// With no arguments it sets the grab-defend type and queue 15.
    /// </summary>
    public void SetGrabDeffendData(FormationType formationType = FormationType.FORMATION_GRAB_DEFFEND, int iBattleQueueID = 15)
    {
        this.formationType = formationType;

        _iBattleQueueID = iBattleQueueID;
        dualFriendProperty = null;
    }

    /// <summary>
    /// Sets no queue id, so _iBattleQueueID keeps whatever an earlier setup left.
    /// </summary>
    public void SetData(FormationType formationType, uint levelId, FriendshipStruct friendStruct, uint stroryID)
    {
        this.formationType = formationType;
        this.levelId = levelId;
        this.stroryID = stroryID;
        this.friendStruct = friendStruct;

        dualFriendProperty = null;
    }

    public void SetData(FormationType formationType)
    {
        this.formationType = formationType;
        // The NPC-challenge type keeps a previously set duel friend; every other type clears it.
        if (this.formationType != FormationType.FORMATION_QUYU_CHALLENGENPC)
        {
            dualFriendProperty = null;
        }
    }

    /// <summary>
    /// Reads the queue from SpaceId without storing SpaceId in levelId.
    /// </summary>
    public void SetData(int type, uint SpaceId, FormationType formationType)
    {
        this.formationType = formationType;
        // 编队要对应阵型

        _iBattleQueueID = ViSealedDB<SpaceStruct>.Data(SpaceId).ServantQueueType.Value;

        dualFriendProperty = null;
    }

    /// <summary>
    /// Builds BattleFormationRoleDic from a slot-to-template map. For each positive template id it
    /// finds the local player's servant with that TemplateID and stores a new property holding only
    /// its level and exp, keyed by template id. Slots holding 0 and templates the player doesn't
    /// own are skipped, and repeated template ids collapse into one entry. Example: {1: 2001, 2: 0}
    /// yields one entry keyed 2001 if servant 2001 is owned.
    /// </summary>
    public void setBattleFormationRoleList(Dictionary<int, int> _formationDic)
    {
        BattleFormationRoleDic = new Dictionary<int, ServantInPlayerProperty>();
        foreach (KeyValuePair<int, int> item in _formationDic)
        {
            int tempID = item.Value;
            if (tempID > 0)
            {
                ReceiveDataServantInPlayerProperty packedData = null;
                for (int i = 0; i < LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Count; ++i)
                {
                    if (LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.TemplateID.Value == tempID)
                    {
                        packedData = LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property;
                        break;
                    }
                }

                if (packedData !=null)
                {
                    ServantInPlayerProperty tempProperty = new ServantInPlayerProperty();
                    tempProperty.HeroLevel = packedData.HeroLevel.Value;
                    tempProperty.HeroExp = packedData.HeroExp.Value;
                    BattleFormationRoleDic[tempID] = tempProperty;
                }
            }
        }
    }
    /// <summary>
    /// Turns a space id into its servant queue type and returns the formation
    /// BattleFormationManager holds for that queue.
    /// </summary>
    public Dictionary<int, int> FormationDicBySpaceId(int spaceId)
    {
        int queueID = ViSealedDB<SpaceStruct>.Data(spaceId).ServantQueueType.Value;
        return Assets.Script.Game.BattleFormationManager.Instance.FormationDic(queueID);
    }

    #endregion
    

    public override void CallbackDestoryWnd()
    {
        foreach (GameObject item in ServantGameObjects.Values)
        {
            // Models are moved before base teardown runs, so they are no longer under the window
            // root.
            if (item != null && cachedServantGoParent != null)
            {
                item.transform.parent = cachedServantGoParent.transform;
            }
        }

        base.CallbackDestoryWnd();
    }

    private GameObject mCachedGoParent;

    /// <summary>
    /// Created on first use, inactive, and placed under the window root's parent, so parked models
    /// are hidden and sit outside the window hierarchy. With no window root it sits at the scene
    /// root.
    /// </summary>
    private GameObject cachedServantGoParent
    {
        get
        {
            if (mCachedGoParent == null)
            {
                mCachedGoParent = new GameObject("CachedServantGoRoot");
                mCachedGoParent.gameObject.SetActive(false);
                mCachedGoParent.transform.parent = WndRootGameobject != null ? WndRootGameobject.transform.parent : null;
            }
            return mCachedGoParent;
        }
    }

    /// <summary>
    /// Non-null only after the duel SetData overload; most other overloads reset it.
    /// </summary>
    public FriendRelationProperty? dualFriendProperty = null;

    /// <summary>
    /// Does nothing unless the type is FORMATION_DUAL. Otherwise it loads levelId's map in NOTREADY
    /// state, adds every opponent servant as an enemy and sets the level's total enemy count to
    /// their number.
    /// </summary>
    public void OnDual(List<ServantInPlayerProperty> oppoList)
    {
        if (formationType != FormationType.FORMATION_DUAL)
        {
            return;
        }

        GameWorld.Instance.LoadMap(levelId, cGameChiefDispatcher.MainState.NOTREADY);
        oppoList.ForEach(servant => GameWorld.Instance.Scene.AddEnemy(servant));
        LevelConditionManager.mTotalEnemyCount = (uint)oppoList.Count;
    }

    UIDelegate.Dele _onFormationBackDele;

    /// <summary>
    /// Any previously stored callback is replaced.
    /// </summary>
    public void SetBackDelegate(UIDelegate.Dele callback)
    {
        _onFormationBackDele = null;
        _onFormationBackDele = callback;
    }

    /// <summary>
    /// Fires the callback at most once, then clears it, so further calls do nothing until
    /// SetBackDelegate stores a new one.
    /// </summary>
    public void DoFormationBackDelegate()
    {
        if (_onFormationBackDele != null)
        {
            _onFormationBackDele();
            _onFormationBackDele = null;
        }
    }
}
