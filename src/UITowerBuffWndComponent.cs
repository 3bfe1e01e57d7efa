/*
 * Runs the tower buff window: it shows the player's gold and remaining stars, lists the buffs held
 * in CraftBuyBufferList, and shows an animated hero avatar. AddReference finds the child widgets
 * once, paints the labels through initView and starts the avatar load. AddEventListener wires the
 * buttons and property callbacks, and RemoveEventListener undoes both. A refresh click attaches a
 * one-shot callback and sends the refresh request. When the buff list then changes, the grid is
 * rebuilt and the FreeRefreshCount shared on the window instance drops by one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITowerBuffWndComponent : BaseWinPanel
{
    private GameObject RefreshBtn;          
    private GameObject CloseBtn;            
    private UILabel AssetStarLabel;         
    private UILabel AssetGoldLabel;         

    private UIGrid Grid;                    
    private GameObject BuffPrefab;          

    private GameObject FreeContainer;       
    private GameObject CostContainer;       
    private UILabel RefreshCostLabel;       
    private UILabel FreeCountLabel;         

    private GameObject AvatarContainer;     
    private GameObject avatarObj;           
    private HeroStruct heroStruct;          
    /// <summary>
    /// Handle of the pending avatar load, zero when none is pending; kept so that
    /// RemoveEventListener and initAvatar can cancel it.
    /// </summary>
    private uint asynLoadAvatarID;          
    private Animator animator;              

    ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	ViAsynCallback<ViReceiveDataNode, object> _leftStarCountUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
	/// <summary>
	/// Attached only by a refresh click and ended by its own handler, so each request rebuilds the
	/// grid once.
	/// </summary>
	ViAsynCallback<ViReceiveDataNode, object> _CraftBuyBufferListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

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
         
        // Returns early once the controller is initialized, so the lookups, the avatar load and
        // the view setup run only on the first call.
        if (_GetController() != null && _GetController().IsInit)
        {
            return;
        }

        base.AddReference();

         
        RefreshBtn = transform.Find("AnchorRight/RefreshContainer/RefreshBtn").gameObject;
        CloseBtn = transform.Find("AnchorTopLeft/BackBtn").gameObject;
        AssetStarLabel = transform.Find("AnchorRight/AssetContainer/AssetStarLabel").GetComponent<UILabel>();
        AssetGoldLabel = transform.Find("AnchorRight/AssetContainer/AssetGoldLabel").GetComponent<UILabel>();
        Grid = transform.Find("AnchorRight/Grid").GetComponent<UIGrid>();
        BuffPrefab = transform.Find("AnchorRight/BuffPrefab").gameObject;
        transform.localPosition = new Vector3(0, 0f, -1000);
        AvatarContainer = transform.Find("AnchorLeft/AvatarContainer").gameObject;
        FreeContainer = transform.Find("AnchorRight/RefreshContainer/FreeContainer").gameObject;
        CostContainer = transform.Find("AnchorRight/RefreshContainer/CostContainer").gameObject;
        RefreshCostLabel = transform.Find("AnchorRight/RefreshContainer/CostContainer/RefreshCostLabel").GetComponent<UILabel>();
        FreeCountLabel = transform.Find("AnchorRight/RefreshContainer/FreeContainer/FreeCountLabel").GetComponent<UILabel>();
        
        // initView writes to the labels found above, so it has to come after the lookups;
        // initAvatar only needs AvatarContainer once the load completes.
        initView();
        initAvatar();

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(RefreshBtn).onClick = _RefreshBtnOnClick;
        UIEventListener.Get(CloseBtn).onClick = _BackBtnOnClick;

        addPropertyListener();
    }

    public override void RemoveEventListener()
    {        
        base.RemoveEventListener();

        // Cancels an avatar load still in flight; the id is nonzero only between initAvatar and
        // OnAsynLoadCompleted.
        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
        }

        removePropertyListener();
    }

    void addPropertyListener()
    {
        // Ends all three held callbacks, the buff-list one included, before attaching the gold and
        // star ones again, so repeated calls such as OnReconnectHandle's reuse the same callback
        // objects.
        removePropertyListener();

         Player.LocalPlayer.Property.YuanBao.CallbackList.Attach(_yuanBaoUpdateCallBack, _OnYuanBaoUpdateCallBack);
         AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty().LeftStarCount.CallbackList.Attach(_leftStarCountUpdateCallBack, _OnLeftStarCountUpdateCallBack);         
    }

    void removePropertyListener()
    {        
        _yuanBaoUpdateCallBack.End();
        _leftStarCountUpdateCallBack.End();
        _CraftBuyBufferListUpdateCallBack.End();
    }

    public void OnReconnectHandle()
    {
        addPropertyListener();
        initView();
    }

    /// <summary>
    /// Calls each update handler directly with event 0 and a null node to paint the current values,
    /// then sets the cost label and picks the refresh container.
    /// </summary>
    void initView()
    {
        _OnYuanBaoUpdateCallBack(0, null, null);
        _OnLeftStarCountUpdateCallBack(0, null, null);
        _OnCraftBuyBufferListUpdateCallBack(0, null, null);
        RefreshCostLabel.text = ConstValue.RefreshNeedMoney.Value.ToString();
        updateView();
    }

    void updateView()
    {
        // The free container shows only when free refreshes remain and the player is outside the
        // tower space; e.g. a count of 2 inside the tower still shows the cost.
        FreeCountLabel.text = AllWndInstance.Instance.TowerBuffWndInstance.FreeRefreshCount.ToString();

        if (AllWndInstance.Instance.TowerBuffWndInstance.FreeRefreshCount > 0 && GameWorld.Instance.IsTowerSpace() == false)
        {
            FreeContainer.SetActive(true);
            CostContainer.SetActive(false);
        }
        else 
        {
            FreeContainer.SetActive(false);
            CostContainer.SetActive(true);
        }
    
    }

    void initAvatar()
    {
        // The hero row comes from CraftFaeryId; any previous avatar is destroyed and any pending
        // load cancelled before a new load starts, so at most one avatar and one load exist.
        heroStruct = ViSealedDB<HeroStruct>.Data(ConstValue.CraftFaeryId.Value);

        if (avatarObj != null)
        {
            NGUITools.Destroy(avatarObj);
        }

        if (asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
        }

        asynLoadAvatarID = ResourceModule.AsynLoadGameObject(heroStruct.PrefabName, ResType.T_NPC, this.OnAsynLoadCompleted);
    }

    void OnAsynLoadCompleted(GameObject _instance, Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        // Clearing the id first marks no load as pending, so a later RemoveEventListener does not
        // try to cancel a finished load.
        asynLoadAvatarID = 0;

         
        avatarObj = _instance;
        showAvatar();
    }
	
    void showAvatar()
    {
		// Placement is skipped when the avatar or the container is missing or destroyed, since
		// destroyed Unity objects compare false.
		if (avatarObj && AvatarContainer && AvatarContainer.transform)
		{
			avatarObj.SetActive(true);
			avatarObj.transform.parent = AvatarContainer.transform;
			avatarObj.transform.localPosition = new Vector3(0,0,-500);
			avatarObj.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
			// Scale is three times the hero's own scale, e.g. Scale 0.5 gives 1.5 on each axis.
			avatarObj.transform.localScale = Vector3.one * 3 * heroStruct.Scale;
			avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
			
			// A layer set on the root does not carry to its children, so each skinned mesh,
			// inactive ones included, is moved to the NGUI layer as well.
			SkinnedMeshRenderer[] skinnedRenderers = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
 
			foreach (SkinnedMeshRenderer skinnedRenderer in skinnedRenderers)
			{
				skinnedRenderer.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
			}
			
            animator = avatarObj.GetComponent<Animator>();
			// AlwaysAnimate keeps the animation running even when the renderer is judged
			// off-screen.
			animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
			
            
            // The coroutine is started by name; an exception thrown while starting it is logged
            // instead of propagating.
            try
            {
                StartCoroutine("PlayComboAnimation");
            }
            catch (System.Exception e)
            {
                HayDebug.LogError(e.Message);
            }
		}
    }

    IEnumerator PlayComboAnimation()
    {
         
        if (animator != null)
        {
            animator.Play("Skill24");
        }

        
        // Waits for the clip length that cCharacterManager reports for Skill24 on this prefab,
        // then blends into Show over 0.25 s.
        float length1 = cCharacterManager.GetAnimationLenght(heroStruct.PrefabName, "Skill24");
        yield return new WaitForSeconds(length1);

        
        if (animator != null)
        {
            animator.CrossFade("Show", 0.25f);          
        }
    }

    public void _BackBtnOnClick(GameObject go)
    {
        // Destroys the resident window first; inside the tower space it then sends the NPC-over
        // event to the level state machine, shows the camp players again and refreshes the battle
        // HUD's buff view and star label.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BUFF);
        if (GameWorld.Instance.IsTowerSpace())
        {
            LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TowerNpcOver);

            cCharacterManager.Instance.ShowCampPlayer();

            AllWndInstance.Instance.BattleWndInstance.HudComp.towerBattleContainerComponent.UpdateBuffView();
            AllWndInstance.Instance.BattleWndInstance.HudComp.towerBattleContainerComponent.UpdateStarLabel(0);
        }
    }

    private void _RefreshBtnOnClick(GameObject go)
    {
        // A gold shortfall blocks the request only when no free refresh applies; with free
        // refreshes left outside the tower space, the request goes out whatever the balance.
        if (ConstValue.RefreshNeedMoney.Value > Player.LocalPlayer.Property.YuanBao.Value)
        {
            if (AllWndInstance.Instance.TowerBuffWndInstance.FreeRefreshCount <= 0 || GameWorld.Instance.IsTowerSpace() == true)
            {
                // Points the tip at the next VIP level and the missing gold; e.g. cost 50, balance
                // 20 and VIP 3 give level 4 and 30.
                int vipTargetLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;

                AllWndInstance.Instance.TowerBuffWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, vipTargetLevel, ConstValue.RefreshNeedMoney.Value - (int)Player.LocalPlayer.Property.YuanBao.Value);

                return;
            }

        }

		// Attached just before the request, so that the next buff-list change rebuilds the grid.
		Player.LocalPlayer.Property.CraftBuyBufferList.CallbackList.Attach(_CraftBuyBufferListUpdateCallBack, _OnCraftBuyBufferListUpdateCallBack);
		//发送刷新符文协议
		PlayerCellInvoker.PlayerRequestRefreshFightBuff(Player.LocalPlayer);
    }
 
    private void _OnYuanBaoUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        ulong yuanBao = Player.LocalPlayer.Property.YuanBao.Value;
        AssetGoldLabel.text = yuanBao.ToString();
    }

	private void _OnLeftStarCountUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
	{
		int leftStarCount = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty().LeftStarCount.Value;
		AssetStarLabel.text = leftStarCount.ToString();
	}    
     
    private void _OnCraftBuyBufferListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
		// Ends the one-shot subscription first, so later list changes do nothing until the next
		// refresh click.
		_CraftBuyBufferListUpdateCallBack.End();
    
         
        int childCount = Grid.transform.childCount;
        // Counts down so each GetChild index stays valid even if destroying a child removes it
        // from the parent at once; each item's listeners are removed before it is destroyed.
        for (int i = Grid.transform.childCount - 1; i > -1; i--)
        {
            GameObject go = Grid.transform.GetChild(i).gameObject;
            UITowerBuffItemComponent itemComponent = go.GetComponent<UITowerBuffItemComponent>();
            if (itemComponent != null)
            {
                itemComponent.RemoveEventListener();
            }           
            NGUITools.Destroy(go);
        }

        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataCraftBuyBuffer>> dic in LocalPlayerControler.Instance.LocalPlayer.Property.CraftBuyBufferList.Array)
        {
            uint bufferId = dic.Value.Property.BufferID.Value;

            // Entries with BufferID 0 are skipped; a prefab clone gets a UITowerBuffItemComponent
            // and init only if it lacks one, then SetData with the entry.
            if (bufferId > 0 )
            {
                GameObject go = NGUITools.AddChild(Grid.gameObject, BuffPrefab);
                go.SetActive(true);

                UITowerBuffItemComponent itemComponent = go.GetComponent<UITowerBuffItemComponent>();

                if (itemComponent == null)
                {
                    itemComponent = go.AddComponent<UITowerBuffItemComponent>();
                    itemComponent.init();
                }

                itemComponent.SetData(dic.Value.Property);
            }        
        }

        Grid.repositionNow = true;
        Grid.Reposition();

        // Only a real change carries a node; the direct call from initView passes null, so opening
        // the window does not use a free refresh. E.g. a count of 1 drops to 0 here, and
        // updateView then switches to the cost container.
        if (node != null)
        {
            AllWndInstance.Instance.TowerBuffWndInstance.FreeRefreshCount -= 1;
            updateView();
        }
    }
}
