/*
 * Runs the battle-result panel from setup to exit. AddReference resolves the child objects and
 * section components by hierarchy path, hides them, and records each section's starting position
 * once. initView resets the panel and starts two coroutines: one switches the background and
 * victory or settle effects, and ShowAnimator reveals the title, avatar, stars, experience,
 * rewards and buttons in timed steps. Every choice in that timeline comes from the result type and
 * flags on the shared BattleResultWndWndInstance. Sections are placed by adding an accumulated
 * offset vector to their restored base positions. The button callbacks at the end either leave the
 * result screen, replay the level, start the next level or send a friend request.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using BattleResultType = UIBattleResultWnd.BattleResultType;

/// <summary>
/// Panel behaviour for the battle result window. Its fields are filled in AddReference, so any
/// method that touches them needs AddReference to have run first.
/// </summary>
public class UIBattleResultWndComponent : BaseWinPanel 
{
    /// <summary>
    /// The objects below are found by fixed paths under this transform. Transform.Find returns null
    /// when a path is missing, and reading .gameObject or GetComponent on that null throws, so the
    /// prefab hierarchy must keep these names.
    /// </summary>
    private GameObject _cover;
    private UIGrid BtnsGrid;
    private GameObject ButtonPrefab;
    private GameObject AvatarContainer;
    private GameObject ActivityBattle;
    private GameObject TowerTitle;
    private GameObject CommonTitle;
    /// <summary>
    /// Shown by ShowAnimator only for a BATTLE_JUDIAN result whose JuDianResult flag is false.
    /// </summary>
    private GameObject QiYuFailTitle;
    private GameObject ChallengeBossTitle;
    private GameObject Effect;
    private UILabel LabJiangHuJuDianNotice;
    private UISprite LabJiangHuJuDianNoticeBg;
    
    
    /// <summary>
    /// Id of the pending avatar load, where 0 means none is pending. avatarAnimation sets it,
    /// OnAsynLoadCompleted clears it, and RemoveEventListener and OnDestroy cancel the load while
    /// it is nonzero.
    /// </summary>
    private uint                                                asynLoadAvatarID = 0;
    /// <summary>
    /// Set by avatarAnimation before the load starts and read later by showAvatar for the scale and
    /// weapon suite effect.
    /// </summary>
    private HeroStruct                                          showHeroStruct = null;
    /// <summary>
    /// Assigned only when a servant in the player's list has the chosen template id, so with no
    /// match it keeps whatever value it already held.
    /// </summary>
    private ServantInPlayerProperty                             showPlayerProperty = null;
    
    /// <summary>
    /// Each section component is fetched from its container, or added and given init when absent,
    /// so init runs only for a newly added component.
    /// </summary>
    private UIBattleResultStarComponent                         StarContainerComponent;
    private UIBattleResultTeamExpContainerComponent             TeamExpContainerComponent;
    private UIBattleResultServantExpContainerComponent          ServantExpContainerComponent;
    private UIBattleResultAssetRewardContainerComponent         AssetRewardContainerComponent;
    private UIBattleResultItemRewardContainerComponent          ItemRewardContainerComponent;

    /// <summary>
    /// The dual-result section, shown only for BATTLE_DUAL with a line of text that depends on
    /// whether the opponent is already a friend.
    /// </summary>
    private GameObject                                          DualResultContainer;
    private UILabel                                             DualResultContentLabel;
    /// <summary>
    /// Created under the button grid in the dual branch of ShowAnimator. Its own click handler
    /// hides it.
    /// </summary>
    private GameObject                                          addFriendBtn;
    private GameObject                                          showOffBtn;
    private GameObject ButtonContinue;
    private GameObject ConditionContainer;
    private UISprite ExpBottomBg;
    GameObject bg_Effect1;
    GameObject bg_Effect2;
    GameObject victory_Effect;
    GameObject settle_Effect;
    GameObject bg_Black;
    private GameObject BossBattle;
    private GameObject JuDianBattle;
    private GameObject WuDaoHuiBattle;
    private GameObject StoreBattle;
    /// <summary>
    /// Local positions the sections start from. clearView writes them back before each showing, so
    /// the offsets ShowAnimator adds do not build up from one showing to the next.
    /// </summary>
    private Vector3 teamExpBasePos;
    private Vector3 servantExpBasePos;
    private Vector3 assetRewardBasePos;
    private Vector3 itemRewardBasePos;
    private Vector3 expBottomBgBasePos;
    private bool basePosSaved = false;

    public UIBattleResultWndComponent()
    {
    }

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
        
        bg_Effect1 = transform.Find("AnchorCenter/Effect_jiesuan_BJ/BJ1").gameObject;
        bg_Effect2 = transform.Find("AnchorCenter/Effect_jiesuan_BJ/BJ2").gameObject;
        victory_Effect = transform.Find("AnchorCenter/Effect_shengli_saoguang").gameObject;
        settle_Effect = transform.Find("AnchorCenter/Effect_jiesuan_saoguang").gameObject;
        bg_Black = transform.Find("AnchorCenter/Bg/diban").gameObject;
        // The black base starts fully transparent, and ShowBgLightEffect later deactivates it when
        // the background effects come on.
        bg_Black.gameObject.GetComponent<UIWidget>().alpha = 0;
		this._cover = this.transform.Find("Cover/Background").gameObject;
		this.AvatarContainer = transform.Find("AnchorCenter/AvatarContainer").gameObject;
		this.ActivityBattle = transform.Find("AnchorCenter/ActivityBattle").gameObject;
        this.BossBattle = transform.Find("AnchorCenter/BossBattle").gameObject;
        this.JuDianBattle = transform.Find("AnchorCenter/JuDianBattle").gameObject;
		this.ButtonPrefab = transform.Find("AnchorCenter/ButtonPrefab").gameObject;
        this.BtnsGrid = transform.Find("AnchorBottomRight/Btns").GetComponent<UIGrid>();
		this.TowerTitle = transform.Find("AnchorCenter/TitleContainer/Title/TowerTitle").gameObject;
		this.CommonTitle = transform.Find("AnchorCenter/TitleContainer/Title/CommonTitle").gameObject;
        this.QiYuFailTitle = transform.Find("AnchorCenter/TitleContainer/Title/QiYuFailTitle").gameObject;
        this.ChallengeBossTitle = transform.Find("AnchorCenter/TitleContainer/Title/ChallengeBossTitle").gameObject;

        // All four titles start hidden, and ShowAnimator activates exactly one of them for the
        // current result type.
        TowerTitle.SetActive(false);
        CommonTitle.SetActive(false);
        QiYuFailTitle.SetActive(false);
        ChallengeBossTitle.SetActive(false);

        this.LabJiangHuJuDianNotice = transform.Find("AnchorCenter/GONoctice/LabJiangHuJuDianNotice").GetComponent<UILabel>();

        // The notice label and its background are only hidden here.
        this.LabJiangHuJuDianNotice.gameObject.SetActive(false);
        this.LabJiangHuJuDianNoticeBg = transform.Find("AnchorCenter/GONoctice/bg").GetComponent<UISprite>();
        this.LabJiangHuJuDianNoticeBg.gameObject.SetActive(false);
        this.ButtonContinue = transform.Find("AnchorCenter/ButtonContinue").gameObject;
        ButtonContinue.gameObject.SetActive(false);
        GameObject TitleBG = transform.Find("AnchorCenter/TitleContainer/TitleBG").gameObject;
        // The title background is made fully transparent through its widget alpha.
        TitleBG.GetComponent<UIWidget>().alpha = 0;

        this.WuDaoHuiBattle = transform.Find("AnchorCenter/WuDaoHuiBattle").gameObject;
        this.WuDaoHuiBattle.SetActive(false);
        this.StoreBattle = transform.Find("AnchorCenter/StoreBattle").gameObject;
        this.StoreBattle.SetActive(false);
        
        GameObject StarContainer = transform.Find("AnchorCenter/StarContainer").gameObject;
        ConditionContainer = transform.Find("AnchorCenter/StarContainer/ConditionContainer").gameObject;
        // A missing component is added and given init. An existing one is reused without init, so
        // calling this again does not initialise twice.
        this.StarContainerComponent = StarContainer.GetComponent<UIBattleResultStarComponent>();
        if (StarContainerComponent == null)
        {
            StarContainerComponent = StarContainer.AddComponent<UIBattleResultStarComponent>();
            StarContainerComponent.init();
        }
        // Each section container is hidden after setup, and ShowAnimator turns on only the ones
        // the result type needs.
        StarContainer.SetActive(false);

        GameObject TeamExpContainer = transform.Find("AnchorCenter/TeamExpContainer").gameObject;
        // ExpBottomBg sits under the team experience container, and the activity branch resizes
        // and shifts it.
        this.ExpBottomBg = transform.Find("AnchorCenter/TeamExpContainer/BottomIcon").GetComponent<UISprite>();
        this.TeamExpContainerComponent = TeamExpContainer.GetComponent<UIBattleResultTeamExpContainerComponent>();
        if (TeamExpContainerComponent == null)
        {
            TeamExpContainerComponent = TeamExpContainer.AddComponent<UIBattleResultTeamExpContainerComponent>();
            TeamExpContainerComponent.init();
        }
        TeamExpContainer.SetActive(false);

        GameObject ServantExpContainer = transform.Find("AnchorCenter/ServantExpContainer").gameObject;
        this.ServantExpContainerComponent = ServantExpContainer.GetComponent<UIBattleResultServantExpContainerComponent>();
        if (ServantExpContainerComponent == null)
        {
            ServantExpContainerComponent = ServantExpContainer.AddComponent<UIBattleResultServantExpContainerComponent>();
            ServantExpContainerComponent.init();
        }
        ServantExpContainer.SetActive(false);

        GameObject AssetRewardContainer = transform.Find("AnchorCenter/AssetRewardContainer").gameObject;
        this.AssetRewardContainerComponent = AssetRewardContainer.GetComponent<UIBattleResultAssetRewardContainerComponent>();
        if (AssetRewardContainerComponent == null)
        {
            AssetRewardContainerComponent = AssetRewardContainer.AddComponent<UIBattleResultAssetRewardContainerComponent>();
            AssetRewardContainerComponent.init();
        }
        AssetRewardContainer.SetActive(false);

        GameObject ItemRewardContainer = transform.Find("AnchorCenter/ItemRewardContainer").gameObject;
        this.ItemRewardContainerComponent = ItemRewardContainer.GetComponent<UIBattleResultItemRewardContainerComponent>();
        if (ItemRewardContainerComponent == null)
        {
            ItemRewardContainerComponent = ItemRewardContainer.AddComponent<UIBattleResultItemRewardContainerComponent>();
            ItemRewardContainerComponent.init();
        }
        ItemRewardContainer.SetActive(false);
        // AddReference runs on every Show, so the positions are taken once, before any showing
        // has shifted them.
        if (!basePosSaved)
        {
            basePosSaved = true;
            teamExpBasePos = TeamExpContainer.transform.localPosition;
            servantExpBasePos = ServantExpContainer.transform.localPosition;
            assetRewardBasePos = AssetRewardContainer.transform.localPosition;
            itemRewardBasePos = ItemRewardContainer.transform.localPosition;
            expBottomBgBasePos = ExpBottomBg.transform.localPosition;
        }
        
        this.DualResultContainer = transform.Find("AnchorCenter/DualResultContainer").gameObject;
        // The label is found under the dual container and later filled by string.Format with the
        // opponent's name.
        DualResultContentLabel = DualResultContainer.transform.Find("DualResultContent").GetComponent<UILabel>();
        DualResultContainer.SetActive(false);
        
        // Moves the whole panel to z = -1000 in its parent's local space.
        this.transform.localPosition = new Vector3(0, 0, -1000);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        // Cancels an avatar load that is still pending before the base listeners are removed, so
        // no completion callback arrives for a panel that is going away.
        if(asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
        }
        base.RemoveEventListener();
    }

    /// <summary>
    /// Order matters here. clearView must restore positions and destroy old buttons and avatars
    /// before the coroutines add offsets and children. timeScale is forced to 1 because
    /// WaitForSeconds counts scaled time, and at a timeScale of 0 every timed step would stall.
    /// </summary>
    public void initView()
    {
        clearView();
        Time.timeScale = 1.0f;
        StartCoroutine(ShowAnimator());
        StartCoroutine(ShowBgLightEffect());
    }

    /// <summary>
    /// Switches the background effects after 0.55 s and picks the sweep effect.
    /// BATTLE_CHALLENGE_BOSS gets settle only. A failed BATTLE_JUDIAN and every BATTLE_TOWER get
    /// neither. A failed BATTLE_CHALLENGE_NPC gets settle. Everything else, including a successful
    /// JUDIAN or NPC result, gets victory.
    /// </summary>
    private IEnumerator ShowBgLightEffect()
    {
        yield return new WaitForSeconds(0.55f);
        bg_Effect1.SetActive(true);
        bg_Effect2.SetActive(true);
        bg_Black.SetActive(false);

        // The result type is read after the wait, so it reflects the shared instance 0.55 s after
        // initView.
        BattleResultType resultType = AllWndInstance.Instance.BattleResultWndWndInstance.resultType;

        if (resultType == BattleResultType.BATTLE_CHALLENGE_BOSS) {
             settle_Effect.SetActive(true);
             victory_Effect.SetActive(false);
        }else  if (resultType == BattleResultType.BATTLE_JUDIAN && !AllWndInstance.Instance.BattleResultWndWndInstance.JuDianResult) {
            victory_Effect.SetActive(false);
            settle_Effect.SetActive(false);
        } else if (resultType == BattleResultType.BATTLE_TOWER) {
            victory_Effect.SetActive(false);
            settle_Effect.SetActive(false);
        } else if (resultType == BattleResultType.BATTLE_CHALLENGE_NPC && !AllWndInstance.Instance.BattleResultWndWndInstance.ChallengeNPCResult) {
            victory_Effect.SetActive(false);
            settle_Effect.SetActive(true);
        }else{
            victory_Effect.SetActive(true);
            settle_Effect.SetActive(false);
        }

        yield return null;
    }

    /// <summary>
    /// Main reveal timeline. The grid is hidden while buttons are built and is shown again only
    /// after Reposition at the end. The title choice matches the branches in ShowBgLightEffect,
    /// except that a failed NPC challenge reuses ChallengeBossTitle.
    /// </summary>
    private IEnumerator ShowAnimator()
    {
        BtnsGrid.gameObject.SetActive(false);

        BattleResultType resultType = AllWndInstance.Instance.BattleResultWndWndInstance.resultType;

        if (resultType == BattleResultType.BATTLE_TOWER)
        {
            TowerTitle.SetActive(true);
        }
        else if (resultType == BattleResultType.BATTLE_CHALLENGE_BOSS)
        {
            ChallengeBossTitle.SetActive(true);
        }
        else if (resultType == BattleResultType.BATTLE_JUDIAN && !AllWndInstance.Instance.BattleResultWndWndInstance.JuDianResult) {
            QiYuFailTitle.SetActive(true);
        } else if (resultType == BattleResultType.BATTLE_CHALLENGE_NPC && !AllWndInstance.Instance.BattleResultWndWndInstance.ChallengeNPCResult) {
            ChallengeBossTitle.SetActive(true);
        } else
        {
            CommonTitle.SetActive(true);
        }

        // The avatar load starts 0.1 s in, and the title effect follows 0.4 s after that.
        float starEffectTime = 0.1f;
        yield return new WaitForSeconds(starEffectTime);

        avatarAnimation();
        starEffectTime = 0.4f;

        yield return new WaitForSeconds(starEffectTime);
        ShowTitleEffect();
        // Shared vertical and horizontal offset that each section adds to its base position when
        // shown. It starts at (0,105,0) and the result type adjusts it. NORMAL brings it to
        // (0,0,0). ACTIVITY turns it into (0,105,0) minus (-75,200,0), which is (75,-95,0). JUDIAN
        // makes it (0,75,0). Every other type keeps (0,105,0).
        Vector3 offsetPos = new Vector3(0, 105, 0);
        // Row for the current space, which supplies IsBigSpace, TiliCost and RewardServantExp for
        // the steps below.
        SpaceStruct _sceneStruct = ViSealedDB<SpaceStruct>.Data(GameWorld.Instance.SpaceID);
        if (resultType == BattleResultType.BATTLE_NORMAL || resultType == BattleResultType.BATTLE_STORE)
        {
            if (resultType == BattleResultType.BATTLE_NORMAL)
            {
                // For NORMAL the offset is zeroed, and team experience and asset rewards are
                // instead tweened to fixed local positions over 0.3 s.
                offsetPos -= new Vector3(0, 105, 0);
                iTween.MoveTo(TeamExpContainerComponent.gameObject, iTween.Hash("position", new Vector3(-18, 60, 0),
                                                                                 "delay", 0.0f,
                                                                                 "time", 0.3f,
                                                                                 "easetype", iTween.EaseType.easeInCubic,
                                                                                 "islocal", true));
                iTween.MoveTo(AssetRewardContainerComponent.gameObject, iTween.Hash("position", new Vector3(210, 54, 0),
                                                                                 "delay", 0.0f,
                                                                                 "time", 0.3f,
                                                                                 "easetype", iTween.EaseType.easeInCubic,
                                                                                 "islocal", true));
            }
            
            // In a big space the star and condition panels are filled from levelBatlleResult, and
            // the timeline then waits 1.5 s for them before the experience steps.
            if (_sceneStruct.IsBigSpace == 1)
            {
                StarContainerComponent.gameObject.SetActive(true);
                ConditionContainer.SetActive(true);

                StarContainerComponent.SetData(AllWndInstance.Instance.BattleResultWndWndInstance.levelBatlleResult.SpaceID, AllWndInstance.Instance.BattleResultWndWndInstance.levelBatlleResult);
                starEffectTime = 1.5f;
                yield return new WaitForSeconds(starEffectTime);
            }
        }
        else if (resultType == BattleResultType.BATTLE_ACTIVITY)
        {
            // Activity results tween the two sections to other fixed positions than NORMAL uses.
            iTween.MoveTo(TeamExpContainerComponent.gameObject, iTween.Hash("position", new Vector3(50, -18, 0),
                                                                 "delay", 0.0f,
                                                                 "time", 0.3f,
                                                                 "easetype", iTween.EaseType.easeInCubic,
                                                                 "islocal", true));
            iTween.MoveTo(AssetRewardContainerComponent.gameObject, iTween.Hash("position", new Vector3(280, -22, 0),
                                                                             "delay", 0.0f,
                                                                             "time", 0.3f,
                                                                             "easetype", iTween.EaseType.easeInCubic,
                                                                             "islocal", true));

            // The activity panel is visible only for activity types 1 and 7, yet its component is
            // still created and given data for every activity type.
            if (GameWorld.Instance.activitySpace.ActivityType.Value == 1
                || GameWorld.Instance.activitySpace.ActivityType.Value == 7)
            {
                ActivityBattle.SetActive(true);
            }
            else
            {
                ActivityBattle.SetActive(false);
            }
            UIBattleResultActivityComponent tips = ActivityBattle.GetComponent<UIBattleResultActivityComponent>();
            if (tips == null)
            {
                tips = ActivityBattle.AddComponent<UIBattleResultActivityComponent>();
                tips.init();
            }
            tips.SetData(GameWorld.Instance.activitySpace);
            // Worked value: (0,105,0) minus (-75,200,0) leaves (75,-95,0). This shifts the later
            // sections right and below their base positions.
            offsetPos -= new Vector3(-75, 200, 0);
            // The background is widened to 500 and moved 98 left of its current spot. clearView
            // restores its base position, so the shift does not repeat across showings.
            ExpBottomBg.gameObject.GetComponent<UIWidget>().width = 500;
            ExpBottomBg.transform.localPosition -= new Vector3(98, 0, 0);
        }else if (resultType == BattleResultType.BATTLE_CHALLENGE_BOSS) {
            // Boss results drop the team experience and asset sections and show the boss panel in
            // their place.
            TeamExpContainerComponent.gameObject.SetActive(false);
            AssetRewardContainerComponent.gameObject.SetActive(false);
            BossBattle.SetActive(true);
            UIBattleResultBossComponent tips = BossBattle.GetComponent<UIBattleResultBossComponent>();
            if (tips == null)
            {
                tips = BossBattle.AddComponent<UIBattleResultBossComponent>();
                tips.init();
            }
            tips.SetData();
        } else if (resultType == BattleResultType.BATTLE_JUDIAN) {
            // JUDIAN lowers the shared offset by 30, to (0,75,0).
            offsetPos -= new Vector3(0, 30, 0);

            JuDianBattle.SetActive(true);
            UIBattleResultJuDianComponent tips = JuDianBattle.GetComponent<UIBattleResultJuDianComponent>();
            if (tips == null)
            {
                tips = JuDianBattle.AddComponent<UIBattleResultJuDianComponent>();
                tips.init();
            }
            tips.SetData(AllWndInstance.Instance.BattleResultWndWndInstance.JuDianResult);
        }

        // Team experience is shown only for types outside this list, such as NORMAL and ACTIVITY,
        // and only when the space costs Tili. With a TiliCost of 0 the whole step, including its
        // wait, is skipped.
        if (resultType != BattleResultType.BATTLE_JUDIAN 
            && resultType != BattleResultType.BATTLE_WUDAOHUI
            && resultType != BattleResultType.BATTLE_DUAL 
            && resultType != BattleResultType.BATTLE_CHALLENGE_NPC
            && resultType != BattleResultType.BATTLE_CHALLENGE_BOSS
            && resultType != BattleResultType.BATTLE_STORE 
			&& resultType != BattleResultType.BATTLE_TOWER
            && _sceneStruct.TiliCost > 0)
        {
            if (resultType == BattleResultType.BATTLE_ACTIVITY)
            {
                // Activity types other than 0 and 6 take the 0.5 s branch; types 0 and 6 wait
                // 1 s as other battles do.
                if (GameWorld.Instance.activitySpace.ActivityType.Value != 0
                    && GameWorld.Instance.activitySpace.ActivityType.Value != 6)
                {
                    yield return new WaitForSeconds(0.5f);
                }
                else
                {
                    yield return new WaitForSeconds(1.0f);
                }
            }
            else
            {
                yield return new WaitForSeconds(1.0f);
            }

            int _addExp = 0;

            // Experience is the space's Tili cost times a constant multiple. For example, a cost
            // of 6 with a multiple of 10 gives 60.
            _addExp = _sceneStruct.TiliCost * ConstValue.MultipleTeam.Value;

            TeamExpContainerComponent.gameObject.SetActive(true);
            // For NORMAL the offset is zero here, so the container keeps the spot it was tweened
            // to.
            TeamExpContainerComponent.transform.localPosition += offsetPos; //活动加经验条位置顶上去
            TeamExpContainerComponent.SetData(_addExp);


        }

        // The dual text is one of two text-table entries chosen by friendship, with the opponent's
        // name put into its format placeholder.
        if (resultType == BattleResultType.BATTLE_DUAL)
        {
            DualResultContainer.SetActive(true);
            string dualTargetName = AllWndInstance.Instance.FormationWndInstance.dualFriendProperty.Value.PlayerName;
            bool isFriend = LocalPlayerControler.Instance.IsFriend(AllWndInstance.Instance.FormationWndInstance.dualFriendProperty.Value.PlayerID);
            if (isFriend)
            {
                DualResultContentLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(1592).Name, dualTargetName);
            }
            else
            {
                DualResultContentLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(1593).Name, dualTargetName);
            }
        }
        else if (resultType != BattleResultType.BATTLE_CHALLENGE_NPC && resultType != BattleResultType.BATTLE_CHALLENGE_BOSS && resultType !=BattleResultType.BATTLE_TOWER)
        {
            // Asset rewards are shown for every type except DUAL, CHALLENGE_NPC, CHALLENGE_BOSS
            // and TOWER, at the current offset.
            AssetRewardContainerComponent.gameObject.SetActive(true);
            AssetRewardContainerComponent.transform.localPosition += offsetPos;   //活动加经验条位置顶上去
            AssetRewardContainerComponent.SetData();
        }
        // Servant experience uses the same exclusion list as team experience but does not check
        // TiliCost. It appears only when the space rewards servant experience, after a further 1 s
        // wait.
        if (resultType != BattleResultType.BATTLE_JUDIAN 
            && resultType != BattleResultType.BATTLE_WUDAOHUI 
            && resultType != BattleResultType.BATTLE_DUAL 
            && resultType != BattleResultType.BATTLE_CHALLENGE_NPC
            && resultType != BattleResultType.BATTLE_CHALLENGE_BOSS
            && resultType != BattleResultType.BATTLE_STORE
            && resultType != BattleResultType.BATTLE_TOWER)
        {
            if (resultType == BattleResultType.BATTLE_ACTIVITY)
            {
                // The braceless if nests the RewardServantExp check under this type test. As a
                // result, activity types other than 0 and 6 never show servant experience and also
                // skip the 1 s wait.
                if(GameWorld.Instance.activitySpace.ActivityType.Value == 0
                    || GameWorld.Instance.activitySpace.ActivityType.Value == 6)
                if (_sceneStruct.RewardServantExp > 0)
                {
                    yield return new WaitForSeconds(1.0f);

                    ServantExpContainerComponent.gameObject.SetActive(true);
                    ServantExpContainerComponent.transform.localPosition += offsetPos;    //活动加经验条位置顶上去
                    ServantExpContainerComponent.SetData();
                }
            }
            else
            {
                if (_sceneStruct.RewardServantExp > 0)
                {
                    yield return new WaitForSeconds(1.0f);

                    ServantExpContainerComponent.gameObject.SetActive(true);
                    ServantExpContainerComponent.transform.localPosition += offsetPos;   //活动加经验条位置顶上去
                    ServantExpContainerComponent.SetData();
                }
            }
        }
        // Item rewards are shown for every type except DUAL and CHALLENGE_BOSS, after 1 s.
        if (resultType != BattleResultType.BATTLE_DUAL && resultType != BattleResultType.BATTLE_CHALLENGE_BOSS)
        {
            yield return new WaitForSeconds(1.0f);

            if (resultType == BattleResultType.BATTLE_ACTIVITY)
            {
                // Activity types other than 0 and 6 show no servant experience, so they add the 153
                // upward shift to fill its row before the -75 horizontal shift.
                if (GameWorld.Instance.activitySpace.ActivityType.Value != 0
                    && GameWorld.Instance.activitySpace.ActivityType.Value != 6)
                {
                    offsetPos += new Vector3(0, 153, 0);
                }
            }
            // WUDAOHUI and STORE lower the item row by 30. STORE also shows its own panel.
            if (resultType == BattleResultType.BATTLE_WUDAOHUI)
            {
                offsetPos += new Vector3(0, -30, 0);
            }
            else if (resultType == BattleResultType.BATTLE_ACTIVITY)
            {
                offsetPos += new Vector3(-75, 0, 0);
            }
            else if (resultType == BattleResultType.BATTLE_STORE)
            {
                offsetPos += new Vector3(0, -30, 0);
                StoreBattle.SetActive(true);
            }

            // For non-NORMAL results with one to three drops, the item row is shifted right, and
            // each extra drop reduces the shift by 60. For example, STORE with two drops gives
            // (0,105,0) + (0,-30,0) + (145,0,0) = (145,75,0). An activity of type 1 with one drop
            // gives (75,-95,0) + (0,153,0) + (-75,0,0) + (205,0,0) = (205,58,0).
            if (resultType != BattleResultType.BATTLE_NORMAL)
            {
                if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.BattleDropPropertyList.Count == 1)
                {
                    offsetPos += new Vector3(205, 0, 0);
                }
                else if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.BattleDropPropertyList.Count == 2)
                {
                    offsetPos += new Vector3(145, 0, 0);
                }
                else if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.BattleDropPropertyList.Count == 3)
                {
                    offsetPos += new Vector3(85, 0, 0);
                }
            }
            ItemRewardContainerComponent.gameObject.SetActive(true);
            ItemRewardContainerComponent.transform.localPosition += offsetPos;   //活动加经验条位置顶上去
            ItemRewardContainerComponent.SetData();
        }

        // This panel depends on the current space being a WuDaoHui space, not on the result type.
        if (GameWorld.Instance.IsWuDaoHuiSpace())
        {
            WuDaoHuiBattle.SetActive(true);
            UILabel BattleLabel = WuDaoHuiBattle.transform.Find("BattleLabel").GetComponent<UILabel>();
            BattleLabel.text = ViSealedDB<UITextStruct>.Data(43010).Name;
        }
        else
        {
            WuDaoHuiBattle.SetActive(false);
        }

        yield return new WaitForSeconds(0.5f);
        // Cleared when the collect-hero window is shown, so the team level-up check does not run
        // in the same showing.
        bool IsShowTeamLevelUp = true;

        if (AllWndInstance.Instance.BattleResultWndWndInstance.IsShowCollectHeroWnd())
        {
            yield return new WaitForSeconds(0.3f);

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COLLECTHERO);
            AllWndInstance.Instance.UICollectHeroWndInstance.SetData();

            // When the hero clip count is below its maximum, a notice reports the difference. For
            // example, a maximum of 10 and a current count of 7 sends "3" as the first parameter.
            if (AllWndInstance.Instance.UICollectHeroWndInstance.CurrentHeroClipCount < AllWndInstance.Instance.UICollectHeroWndInstance.servantClipMaxCount)
            {
                NoticeMessage msg = new NoticeMessage();
                int numServant = AllWndInstance.Instance.UICollectHeroWndInstance.servantClipMaxCount - AllWndInstance.Instance.UICollectHeroWndInstance.CurrentHeroClipCount;
                msg.NoticeID = 6000;
                msg.Parameter1 = numServant.ToString();
                msg.Parameter2 = null;
                msg.Parameter3 = null;
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_NOTIFICATION_WND);
                AllWndInstance.Instance.NotificationWndInstance.ShowNotification(msg);
            }

            IsShowTeamLevelUp = false;
        }

        if (IsShowTeamLevelUp && AllWndInstance.Instance.MainWndInstance.CanTeamLevelUp())
        {
            yield return new WaitForSeconds(0.3f);

            AllWndInstance.Instance.MainWndInstance.CheckTeamLevelUp();
        }

        // The continue button is the default exit and calls _BackBtnOnClick. The branches below
        // replace it with grid buttons.
        ButtonContinue.gameObject.SetActive(true);
        UIEventListener.Get(ButtonContinue).onClick = _BackBtnOnClick;

        // NORMAL results in a story space with the fight-again function open get a confirm button
        // plus either a next or an again button. Next is offered only when the following battle
        // level exists (id above 0), is open and has zero stars. Otherwise, including outside a
        // battle space where the id stays 0, the again button is added.
        if (resultType == BattleResultType.BATTLE_NORMAL && GameWorld.Instance.IsStorySpace()
                    && AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FIGHT_AGAIN, false))
        {
            ButtonContinue.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            ShowConfirmButton();

            int nextLevelId = 0;
            if(GameWorld.Instance.IsBattleSpace())
            {
                nextLevelId = AllWndInstance.Instance.LevelChapterWndInstance.GetNextBattleLevelId((int)GameWorld.Instance.SpaceID);
            }
            if(nextLevelId > 0 && LocalPlayerControler.Instance.IsSpaceOpen((uint)nextLevelId, false) && LocalPlayerControler.Instance.GetStars((uint)nextLevelId, false) == 0)
            {
                // Buttons are children of BtnsGrid, so clearView destroys them at the start of the
                // next showing.
                GameObject nextBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
                nextBtn.SetActive(true);
                nextBtn.name = "nextBtn";
                nextBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(101350).Name;
                UIEventListener.Get(nextBtn).onClick = _NextBattleBtnOnClick;
            }else{
                GameObject againBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
                againBtn.SetActive(true);
                againBtn.name = "againBtn";
                againBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(101360).Name;
                UIEventListener.Get(againBtn).onClick = _AgainBtnOnClick;
            }
        }
        else if (resultType == BattleResultType.BATTLE_DUAL)
        {
            // Dual results get a confirm button, and an add-friend button only when the opponent
            // is not yet a friend.
            ButtonContinue.gameObject.SetActive(false);
            ShowConfirmButton();
            if (!LocalPlayerControler.Instance.IsFriend(AllWndInstance.Instance.FormationWndInstance.dualFriendProperty.Value.PlayerID))
            {
                addFriendBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
                addFriendBtn.SetActive(true);
                addFriendBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(101380).Name;
                UIEventListener.Get(addFriendBtn).onClick = _AddFriendBtnOnClick;
            }
        }

       

        // The grid is repositioned only after all buttons are added, then made visible again after
        // being hidden at the start of the timeline.
        BtnsGrid.repositionNow = true;
        BtnsGrid.Reposition();
        BtnsGrid.gameObject.SetActive(true);
		// Runs last, after the buttons are in place.
		AddInviteFriend ();

        yield return null;
    }

    //inviteFriend窗口
	private void AddInviteFriend(){
		// Only in an activity space. It requires a selected invite friend (PlayerID not 0) and a
		// friend list below the AddFriendMax of the player's VIP level. It returns early when the
		// selected player is already a friend. The invite window is opened and filled only when
		// the scene's friend servant has a nonzero ID.
		if (GameWorld.Instance.IsActivitySpace ()) {
			if (AllWndInstance.Instance.InviteAidWndInstance.SelectFriend.PlayerID != 0&&
			    Player.LocalPlayer.Property.FriendRelationPropertyList.Array.Count < ViSealedDB<VipRewardStruct>.Datas [Player.LocalPlayer.Property.VIPLevel.Value].AddFriendMax)
            {
                foreach (var item in Player.LocalPlayer.Property.FriendRelationPropertyList.Array)
                {
                    FriendRelationProperty friendRelationProperty = (FriendRelationProperty)item.Value.Property;
                    if (friendRelationProperty.PlayerID == AllWndInstance.Instance.InviteAidWndInstance.SelectFriend.PlayerID)
                        return;
                }

                ServantInPlayerProperty servantInPlayerPropert = GameWorld.Instance.Scene.GetFriend();
                if (servantInPlayerPropert.ID != 0)
                {
                    AllWndInstance.Instance.SportSettleAccountInstance.PopChild(
                        WndModuleDefine.WNDMODULE.WND_InviteFriendWND);
                    FriendRelationProperty FriendProperty =
                        AllWndInstance.Instance.InviteAidWndInstance.SelectFriend;
                    AllWndInstance.Instance.InviteFriendWndInstance.SetData(FriendProperty);
                }
            }
        }
	}

	/// <summary>
	/// This resets the state left by a previous showing, including the section positions.
	/// QiYuFailTitle is not hidden here.
	/// </summary>
	private void clearView()
    {
        // Hides the titles, the activity and boss panels and both sweep effects, and puts every
        // section and the experience background back on the saved base positions.
        this.TowerTitle.SetActive(false);
        this.CommonTitle.SetActive(false);
        this.ChallengeBossTitle.SetActive(false);
        ActivityBattle.SetActive(false);
        BossBattle.SetActive(false);
        TeamExpContainerComponent.transform.localPosition = teamExpBasePos;
        ServantExpContainerComponent.transform.localPosition = servantExpBasePos;
        AssetRewardContainerComponent.transform.localPosition = assetRewardBasePos;
        ItemRewardContainerComponent.transform.localPosition = itemRewardBasePos;
        ExpBottomBg.transform.localPosition = expBottomBgBasePos;
        victory_Effect.SetActive(false);
        settle_Effect.SetActive(false);

        // Goes from the last child index down to 0 so that each GetChild(i) still points at an
        // existing child even if destroying one detaches it at once.
        int childCount = BtnsGrid.transform.childCount;
        for (int i = childCount - 1; i > -1; --i)
        {
            GameObject child = BtnsGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(child);
        }

        // Removes the avatar from the previous showing before avatarAnimation loads a new one.
        childCount = AvatarContainer.transform.childCount;
        for (int i = childCount - 1; i > -1; --i)
        {
            GameObject child = AvatarContainer.transform.GetChild(i).gameObject;
            NGUITools.Destroy(child);
        }

    }

    private void avatarAnimation()
    {
        // Uses template 1001 unless a Manual character exists. Its hero row supplies the prefab
        // and scale, and a matching servant in the player's list supplies the ranks. If several
        // servants match, the last one wins.
        uint templateId = 1001;
        if (cCharacterManager.Instance.Manual != null)
        {
            templateId = cCharacterManager.Instance.Manual.TemplateID;
        }
        showHeroStruct = ViSealedDB<HeroStruct>.Data(templateId);

        foreach (var item in Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            if(item.Property.TemplateID == templateId)
            {
                showPlayerProperty = (ServantInPlayerProperty)item.Property;
            }
        }

        // The returned id is kept so that RemoveEventListener or OnDestroy can cancel the load
        // before OnAsynLoadCompleted runs.
        asynLoadAvatarID = ResourceModule.AsynLoadGameObject(showHeroStruct.PrefabName, ResType.T_NPC, OnAsynLoadCompleted);

       
    }

    void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        // The id is cleared first, so later cancel checks skip a load that has already finished.
        asynLoadAvatarID = 0;
        GameObject avatarObj = _instance;

        StartCoroutine(showAvatar(avatarObj));
    }

    void OnDestroy()
    {
        if(asynLoadAvatarID > 0)
        {
            ResourceModule.CancleAsynLoad(asynLoadAvatarID);
        }
    }

    private IEnumerator showAvatar(GameObject avatarObj)
    {
        // Waits 0.3 s, then does nothing if the loaded instance is null.
        yield return new WaitForSeconds(0.3f);

        if (avatarObj != null)
        {
            avatarObj.SetActive(true);
            // Parenting under AvatarContainer makes the avatar one of the children clearView
            // destroys.
            avatarObj.transform.parent = AvatarContainer.transform;
            avatarObj.transform.localPosition = new Vector3(-152, -168, -400);
            avatarObj.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
            // Uniform scale is 2.7 times the hero's Scale. For example, a Scale of 1.2 gives 3.24.
            avatarObj.transform.localScale = Vector3.one * 2.7f * showHeroStruct.Scale;
            // The layer is set on the root and on every object with a SkinnedMeshRenderer,
            // including inactive ones, and not on other children.
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            SkinnedMeshRenderer[] cmpList = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer cmp in cmpList)
            {
                cmp.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            }
            WeaponEffectController.CheckWeaponSuiteEffect(avatarObj, showHeroStruct,
                PropertyExtend.ConverMagicStarRank(showPlayerProperty),
                PropertyExtend.GetSuiteRank(showPlayerProperty), true);
            

            Animator animator = avatarObj.GetComponent<Animator>();
            // AlwaysAnimate keeps the animator updating even when the avatar is culled, so "Show"
            // plays while it starts off to the left.
            animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            animator.Play("Show");

            // Overrides the earlier position. The avatar starts at x = -800 and is tweened to
            // (-308,-244,-500) over 0.3 s.
            avatarObj.transform.localPosition = new Vector3(-800, -225, -500);
            iTween.MoveTo(avatarObj, iTween.Hash("position", new Vector3(-308, -244, -500),
                                                        "delay", 0.0f,
                                                        "time", 0.3f,
                                                        "easetype", iTween.EaseType.easeInCubic,
                                                        "islocal", true));
        }

        yield return null;
    }

    #region CallBacks
    /// <summary>
    /// Bound by ShowConfirmButton when the scene type is 600. In a big space it closes the panel
    /// and goes back. Otherwise it acts only for non-tower results or a tower FightResult of 3. It
    /// requests the hang items when a receive time is recorded and the time since then exceeds the
    /// interval. Otherwise it travels to the current hang's ShowSpace.
    /// </summary>
    public void _BackBtnHangOnClick(GameObject go)
    {
        if (GameWorld.Instance.IsInBigSpace())
        {
            _ClientClose();
            this._GetController().GetParent().Back();
        }
        else
        {
            if ((AllWndInstance.Instance.BattleResultWndWndInstance.resultType != BattleResultType.BATTLE_TOWER) || 
                (AllWndInstance.Instance.BattleResultWndWndInstance.towerBatlleResult.FightResult == 3))
            {
                // Worked check: an interval constant of 5 gives 5 × 60 × 100 = 30000 added to the
                // last receive time. The request is sent only when that sum is below the current
                // Time1970. A last receive time of 0 always goes to the space instead.
                long curTime = ViTimerInstance.Time1970;
                if (Player.LocalPlayer.Property.HangLastReceiveTime != 0 &&
                    (ConstValue.MinHangReveiveInterval.Value) * 60 * 100 + (long)Player.LocalPlayer.Property.HangLastReceiveTime < curTime)
                {
                    //点推出后，直接挂机领取
                    PlayerCellInvoker.PlayerRequestReceiveHangItems(Player.LocalPlayer);

                    return;
                }

                //点推出后，直接挂机
                PlayerCellInvoker.GotoSpace(Player.LocalPlayer, (uint)ViSealedDB<HangStruct>.Data((int)Player.LocalPlayer.Property.CurrentHangID).ShowSpace);
            }
        }

        
    }

    /// <summary>
    /// Exit handler. When the previous space was the JiangHu lobby, the result and sport-settle
    /// windows are destroyed and the dispatcher returns to the lobby. Otherwise the space reward is
    /// cleared, and outside the challenge-settle state the settle exit is forced first.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        if (GameWorld.Instance.LastSpaceIsJiangHuLobby())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
            cGameChiefDispatcher.Instance.BackToJiangHuLobby(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_SELLTE_SKIP);
        }
        else
        {
            if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE)
            {
                LocalPlayerControler.Instance.OnClickClearSpaceRewardBt();
            }
            else
            {
                HayDebug.LogError("非结算模式强行退出");
                cGameChiefDispatcher.Instance.ChallengeSettleExit();
                LocalPlayerControler.Instance.OnClickClearSpaceRewardBt();
            }
        }
    }

    /// <summary>
    /// The button is hidden before the request, so it cannot send the same request twice.
    /// </summary>
    public void _AddFriendBtnOnClick(GameObject go)
    {
        addFriendBtn.SetActive(false);
        ulong friendID = AllWndInstance.Instance.FormationWndInstance.dualFriendProperty.Value.PlayerID;
        PlayerCellInvoker.PlayerRequestAddFriend(Player.LocalPlayer, friendID);
    }

    /// <summary>
    /// Replays the current space only when fight-again is open, the dispatcher is in
    /// challenge-settle state and the result is NORMAL. It stops with a notice when the space's
    /// Tili cost exceeds the player's Tili.
    /// </summary>
    public void _AgainBtnOnClick(GameObject go)
    {
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FIGHT_AGAIN, true) == false)
        {
            return;
        }
        if (cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE) return;
        if (AllWndInstance.Instance.BattleResultWndWndInstance.resultType == BattleResultType.BATTLE_NORMAL)
        { 
            //体力够？
            SpaceStruct _struct = ViSealedDB<SpaceStruct>.Data(GameWorld.Instance.SpaceID);
            if (_struct.TiliCost > Player.LocalPlayer.Property.Tili.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(1252));
                return;
            }
            PlayerCellInvoker.SpaceFightAgain(Player.LocalPlayer, GameWorld.Instance.SpaceID);
        }
    }

    /// <summary>
    /// Follows the same guards as the again handler but recomputes the next level id and checks the
    /// Tili cost of that level. It stores the level's current stars and id on the level chapter
    /// window before sending the fight request for that level.
    /// </summary>
    public void _NextBattleBtnOnClick(GameObject go)
    {
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FIGHT_AGAIN, true) == false)
        {
            return;
        }
        if (cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGESETTLESTATE) return;
        if (AllWndInstance.Instance.BattleResultWndWndInstance.resultType == BattleResultType.BATTLE_NORMAL)
        { 
            int nextLevelId = AllWndInstance.Instance.LevelChapterWndInstance.GetNextBattleLevelId((int)GameWorld.Instance.SpaceID);
            SpaceStruct _struct = ViSealedDB<SpaceStruct>.Data(nextLevelId);
            //体力够？
            if (_struct.TiliCost > Player.LocalPlayer.Property.Tili.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(1252));
                return;
            }
            int lastLevelStar = LocalPlayerControler.Instance.GetStars((uint)_struct.ID, false);
            AllWndInstance.Instance.LevelChapterWndInstance.LastLevelStar = lastLevelStar;
            AllWndInstance.Instance.LevelChapterWndInstance.LastLevelId = _struct.ID;
            PlayerCellInvoker.SpaceFightAgain(Player.LocalPlayer,(uint) _struct.ID);
        }
    }

    /// <summary>
    /// Adds the exit button to the grid. It uses the hang exit handler when the scene type is 600
    /// and the normal exit handler otherwise.
    /// </summary>
    public void ShowConfirmButton()
    {
        GameObject exitBtn = NGUITools.AddChild(BtnsGrid.gameObject, ButtonPrefab);
        exitBtn.SetActive(true);

        bool isInOctopusMap = false;
        if (GameWorld.Instance.Scene.GetSenceType() == 600)
            isInOctopusMap = true;

        exitBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(101390).Name;

        if (!isInOctopusMap)
        {
            UIEventListener.Get(exitBtn).onClick = _BackBtnOnClick;
        }else
        {
            UIEventListener.Get(exitBtn).onClick = _BackBtnHangOnClick;
        }
    }

    /// <summary>
    /// Activates the title effect object, and nothing here deactivates it again.
    /// </summary>
    private void ShowTitleEffect()
    {
        var effectGo = transform.Find("AnchorCenter/TitleEffect/guangci").gameObject;
        effectGo.SetActive(true);
    }
    #endregion
}
