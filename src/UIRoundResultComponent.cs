/*
 * Builds the result screen shown after a five-round fight and animates how it appears.
 * UIRoundResultComponent counts the player's round wins from the result window's RoundResultArr
 * and fills the player and enemy panels from UICheLunZhanWnd and the local player. It then asks
 * two ModeShow helpers to load and pose a hero model on each side. Each round gets a marker sprite
 * on the head of the side that lost it, and a repeating timer reveals these markers one by one.
 * Only after that do the score labels appear and a background click may close the screen, which
 * destroys both models and sends the player back to the lobby space.
 */
using System;
using System.Linq;

using UnityEngine;

/// <summary>
/// Loads one hero model asynchronously and then parents and poses it under AvatarContainer.
/// AvatarContainer, type and win must be set before calling showModel, since they are read only
/// when the load completes.
/// </summary>
internal class ModeShow
{
    /// <summary>
    /// 主角或者被选择的角色的模型
    /// </summary>
    private int asynLoadAvatarID;
    private GameObject avatarObj;
    private HeroStruct heroStruct;

    public GameObject AvatarContainer;
    Animator animator;
    public int type;
    public bool win;

    private GameObject Effect_chelunzhan;

    /// <summary>
    /// Destroys the current model, if any, and clears the reference so a later load starts from
    /// nothing.
    /// </summary>
    public void DestoryAvatarObj()
    {
        if (avatarObj)
        {
            UnityEngine.Object.Destroy(avatarObj);
            avatarObj = null;
        }

    }

    /// <summary>
    ///  showAvatar方法的意义在于,把加载的模型放到父类那里显示
    /// </summary>


    private void showAvatar()
    {
        // Skips posing unless both the model and its container exist; the model is then placed at
        // z -500 inside the container and scaled to three times the hero's configured Scale.
        if (avatarObj && AvatarContainer && AvatarContainer.transform)
        {
            avatarObj.SetActive(true);
            avatarObj.transform.parent = AvatarContainer.transform;
            avatarObj.transform.localPosition = new Vector3(0, 0f, -500);
            avatarObj.transform.localScale = Vector3.one * 3f * heroStruct.Scale;
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            ///// 送到nguilayer 让摄像机可以渲染出来
            SkinnedMeshRenderer[] Allskins = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            // Child skinned meshes are moved to the NGUI layer too, because setting the root's
            // layer does not change its children's layers.
            foreach (SkinnedMeshRenderer tskin in Allskins)
            {
                tskin.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            }
            animator = avatarObj.GetComponent<Animator>();
            // AlwaysAnimate keeps the animator updating even when its renderers are culled, so the
            // chosen clip still plays.
            animator.cullingMode = UnityEngine.AnimatorCullingMode.AlwaysAnimate;
            // type 0 is the player's side and type 1 the enemy's, each with its own facing. win
            // holds the player's result, so the player's model plays Show on a win while the
            // enemy's plays Show on a loss, and the other side plays Stun.
            if (type == 0)
			{
				avatarObj.transform.localEulerAngles = new Vector3(0, 120f, 0);
                if (win)
                {
                    animator.Play("Show");
                }
                else
                {
                    animator.Play("Stun");//待机动作
                }
                

			}
			
			else if (type == 1)
			{
				avatarObj.transform.localEulerAngles = new Vector3(0, -150, 0);
                if (!win)
                {
                    animator.Play("Show");
                }
                else
                {
                    animator.Play("Stun");//待机动作
                }
			}
		}
        
    }



    private void OnAsynLoadCompleted(
			GameObject _instance, 
			UnityEngine.Object _asset, 
			ResType _type, 
			string _assetName, 
			uint _asynID) {

        // Clears the pending load ID and replaces any earlier model before showing the new
        // instance, so repeated loads leave only the latest model.
        asynLoadAvatarID = 0;
        DestoryAvatarObj();
        avatarObj = _instance;
        showAvatar();
	}
   

    public void showModel(uint ServantID)
    {

        // heroStruct is set before the load starts because showAvatar reads its Scale when the
        // instance arrives.
        heroStruct = ViSealedDB<HeroStruct>.Data((int)ServantID);

        asynLoadAvatarID = (int)ResourceModule.AsynLoadGameObject(heroStruct.PrefabName, ResType.T_NPC, OnAsynLoadCompleted);
        
    }




}

public class UIRoundResultComponent :BaseWinPanel 
{

    private int mAchieveScore;


    private GameObject MyInfo;
    private UILabel JifenLabel;
    private UILabel RoleName;

    /// <summary>
    /// Number of rounds the player won, counted by CalculteWin; winState becomes true from 3 wins
    /// out of 5.
    /// </summary>
    private int win;
    /// <summary>
    /// One marker per round, filled by OnShowMyWindow and OnShowEnemyWindow and revealed in order
    /// by showZhanbaiEffect.
    /// </summary>
    private GameObject[] piedianArr = new GameObject[5];

    private GameObject EnemyInfo;

    private int avatarType;
    private GameObject Gridhead;
    private GameObject P_RoundHead;
    private GameObject mEnemyGridHead;
    private UILabel LabelJiFenName;
    private UILabel LabelJiFen;
    private GameObject CommonContainerObj;
    private GameObject jifenBgSprite;
    private UILabel LabelWinResult;
    private GameObject Effect_chelunzhan;
    private UITexture mFaillowZeZao;
    private UITexture mFailBackground;
    private UITexture mWinBg2;
    private UITexture mWinlowZeZao1;
    private ModeShow mMyModeShow = new ModeShow();
    private ModeShow mEnemyModeShow = new ModeShow();
    [Header("武道会界面的prefab")]
    public GameObject WuDaoHuiPanelPrefab;
    [Header("玩家信息提示框")]
    public UIWuDaoHuiRivalInfo RivalInfo;
    [Header("出战按钮")]
    public GameObject FightButton;
    [Header("奖励宝箱")]
    public UIWuDaoHuiRewardBox[] StageRewardBox;
    public const int OppoCount = 7;
    private bool winState = false;


    public void _BackBtnOnClick(GameObject go)
    {
        CloseWnd();
    }

    /// <summary>
    /// Destroys the resident result window and both models, then drops the ModeShow helpers, turns
    /// camera following back on and enters the lobby space given by ConstValue.JiangHuSpaceID.
    /// </summary>
    private void CloseWnd() {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CLZRESLUT);
        mMyModeShow.DestoryAvatarObj();
        mEnemyModeShow.DestoryAvatarObj();
        mMyModeShow = null;
        mEnemyModeShow = null;
        cMainCameraManager.SetFlowCharacter(true);
        Player.LocalPlayer.OnEnterJiangHuLobby((uint)ConstValue.JiangHuSpaceID.Value, null);
    }
   
    public void showEnemyModel()
    {
        // EnemyInfo must already have been found by OnShowEnemyWindow; the model uses the target
        // message's ServantID and the player's winState.
        mEnemyModeShow.AvatarContainer = EnemyInfo.transform.Find("rolePos").gameObject;
        mEnemyModeShow.type = 1;
        mEnemyModeShow.win = winState;
        mEnemyModeShow.showModel(AllWndInstance.Instance.CheLunZhanWnd.mRoundFightTargetMessage.ServantID);
    }

    public override void Show()
    {
        base.Show();
        showResultWin();
    }

    private void OnClickBackGround(GameObject go)
    {

		if (exitState == 1) {   //让动画播完，然后才可以点击，不然马上退出的话就不知道输赢了
            CloseWnd();
        }
    }

    /// <summary>
    /// Stays 0 while the reveal runs; exitWindow sets it to 1, which lets a background click close
    /// the screen.
    /// </summary>
    private int exitState = 0;

    void CalculteWin()
    {
        win = 0;
	    var thisRoundResultArr = AllWndInstance.Instance.RoundResultWnd.RoundResultArr;
	    // Example: the default list true, true, false, false, false gives win 2, so winState is
	    // false.
	    win = thisRoundResultArr.Count(r => r);

        if (win >= 3)
        {
            winState = true;
        }
        else
        {
            winState = false;

        }

    }

    private void showResultWin()
    {
        // The order matters. CalculteWin sets the win and winState that the panels and models
        // read. OnShowMyWindow finds P_RoundHead and Effect_chelunzhan, which the enemy loop and
        // the reveal use. OnShowEnemyWindow finds the EnemyInfo that showEnemyModel needs.
        CalculteWin();
        OnShowMyWindow();
        OnShowEnemyWindow();
        showEnemyModel();
        exitState = 0;
        // Resets both counters so the reveal starts at the first marker and closing stays blocked
        // until exitWindow runs.
        CallBackCount = 0;
        UIEventListener.Get(transform.Find("Cover/Background").gameObject).onClick = OnClickBackGround;
        InvokeRepeating("showZhanbaiEffect", 0.3f, 0.2f);//延迟0.3秒向下显示piedian，每个小片间隔0.2S显示
    }

    private int CallBackCount = 0;

    public void showZhanbaiEffect()
    {

        // Calls 1 to 5, at 0.3 s and then every 0.2 s, reveal markers 0 to 4. The sixth call, at
        // 1.3 s, stops the timer, shows the common container and schedules exitWindow 0.3 s later.
        // If the round produced reward items, it also activates the reward window and hands it
        // those items.
        if (CallBackCount < 5)
        {

            Effect_chelunzhan.SetActive(true);
            piedianArr[CallBackCount].SetActive(true);
            CallBackCount ++;
        }
        else
        {
            CancelInvoke("showZhanbaiEffect");
			CommonContainerObj.SetActive(true);
            Invoke("exitWindow", 0.3f);

            if (AllWndInstance.Instance.RoundResultWnd.rewardItems.Count > 0) {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
                AllWndInstance.Instance.RewardShowViewWndInstance.SetData(
                    AllWndInstance.Instance.RoundResultWnd.rewardItems, string.Empty,
                    UIRewardShowViewComponent.TipType.GotReward);
            }
        }
    
    }

    public  void exitWindow()
    {
        // The score and result labels are enabled only at this point, together with permission to
        // close.
        LabelJiFenName.enabled = true;
        LabelJiFen.enabled = true;
        jifenBgSprite.SetActive(true);
        LabelWinResult.enabled = true;
        exitState = 1;


    }
  
    public void OnShowEnemyWindow()
    {

        EnemyInfo = transform.Find("PanelContent/AnchorRight/EnemyInfo").gameObject;
        EnemyInfo.SetActive(true);
        UICheLunZhanWnd mUICheLunZhanWnd = AllWndInstance.Instance.CheLunZhanWnd;
        RoleName = EnemyInfo.transform.Find("RoleNameBg/RoleName").GetComponent<UILabel>();
        RoleName.text = AllWndInstance.Instance.CheLunZhanWnd.mRoundFightTargetMessage.PlayerName;
        EnemyInfo.transform.Find("LvSprite/LabelLv").GetComponent<UILabel>().text = mUICheLunZhanWnd.mRoundFightTargetMessage.PlayerLevel.ToString();
        EnemyInfo.transform.Find("WinSprite/LabelWin").GetComponent<UILabel>().text = mUICheLunZhanWnd.mRoundFightTargetMessage.WeekWinCount.ToString() + _GetTextName(101920) + mUICheLunZhanWnd.mRoundFightTargetMessage.WeekFailCount.ToString() + _GetTextName(101930);
		if (mUICheLunZhanWnd.mRoundFightTargetMessage.RoundFightRank > 0) {
			EnemyInfo.transform.Find("RankSprite/RankWin").GetComponent<UILabel>().text = mUICheLunZhanWnd.mRoundFightTargetMessage.RoundFightRank.ToString();
		} else {   //0表示不在排行榜内，显示200后
			EnemyInfo.transform.Find("RankSprite/RankWin").GetComponent<UILabel>().text = _GetTextName(101940);
		}
        mEnemyGridHead = EnemyInfo.transform.Find("Gridhead").gameObject;
        RoundFightStruct t = mUICheLunZhanWnd.GetRoundFightIDByScorce(mUICheLunZhanWnd.mRoundFightTargetMessage.RoundFightScore);
        // Sprite names use the tier ID minus one, so tier 3 gives paiweitubiao02; an ID of 0 stays
        // 0.
        var index = t.ID > 0 ? t.ID - 1 : t.ID;
        EnemyInfo.transform.Find("JifenSprite").GetComponent<UISprite>().spriteName = "paiweitubiao0" + index.ToString();

        EnemyInfo.transform.Find("ChapteSprite/LabelChapteName").GetComponent<UILabel>().text = _GetTextName(51902) + "：";
        EnemyInfo.transform.Find("ChapteSprite/LabelChapte").GetComponent<UILabel>().text = mUICheLunZhanWnd.mRoundFightTargetMessage.PlayerLevel.ToString();
        //历史阵容

		int i = 0;
        // Head i pairs with round i, so RoundResultArr needs at least as many entries as the enemy
        // list. For rounds the player won (true), the enemy head gets the marker, and the third
        // SetData argument is false exactly for marked heads.
        foreach (var item in mUICheLunZhanWnd.mListEnemyServantInPlayerProperty) {
            var tempObj = NGUITools.AddChild(mEnemyGridHead,P_RoundHead);

            
            tempObj.SetActive(true);
            var headobj = UICommonItemHeadComponent.CreateItemGameObject(tempObj.transform.Find("headContainer"));
            var tempHead = headobj.transform.GetComponent<UICommonItemHeadComponent>();

            mEnemyGridHead.GetComponent<UIGrid>().repositionNow = true;

			if (AllWndInstance.Instance.RoundResultWnd.RoundResultArr[i]) {
				piedianArr[i] = tempObj.transform.Find("Spritela").gameObject;
                tempHead.SetData(
                    GameItemType.GAME_ITEM_TYPE_HERO,
                    (int)item.TemplateID,                    
                    false, 
                    -1, 
                    1,
                    item.HeroStar,
                    item.HeroLevel,
                    false,
                    false,
                    0);
			}else{
                tempHead.SetData(
                    GameItemType.GAME_ITEM_TYPE_HERO,
                    (int)item.TemplateID,
                    true, 
                    -1, 
                    1,
                    item.HeroStar,
                    item.HeroLevel,
                    false,
                    false,
                    0);
            }
			++i;
        }

    }


    /// <summary>
    /// Created from the Unlit/Transparent Greyed shader on first access, then shared by every
    /// instance through the static field.
    /// </summary>
    public static Material GreyMat {
        get {
            if (_greyMat == null) {
                var shader = Shader.Find("Unlit/Transparent Greyed");
                _greyMat = new Material(shader);
            }
            return _greyMat;
        }
    }

    private static Material _greyMat = null;

    private void OnShowMyWindow()
    {


        UICheLunZhanWnd mUICheLunZhanWnd = AllWndInstance.Instance.CheLunZhanWnd;
        RoundFightStruct t = mUICheLunZhanWnd.GetRoundFightIDByScorce(Player.LocalPlayer.Property.RoundFightScore.Value);
        MyInfo = transform.Find("PanelContent/AnchorLeft/MyInfo").gameObject;
        P_RoundHead = MyInfo.transform.Find("P_RoundHead").gameObject;
        //设置自己的信息
        JifenLabel = MyInfo.transform.Find("JifenSprite/JifenLabel").GetComponent<UILabel>();
        Gridhead = MyInfo.transform.Find("Gridhead").gameObject;


        // Shows the score against the tier's next threshold: score 150 in a 100 to 199 tier reads
        // 150/200.
        JifenLabel.text = string.Format("{0}/{1}", Player.LocalPlayer.Property.RoundFightScore.Value, t.NeedScoreMax + 1);

        MyInfo.transform.Find("ChapteSprite/LabelChapteName").GetComponent<UILabel>().text = _GetTextName(51902) + "：";
        MyInfo.transform.Find("ChapteSprite/LabelChapte").GetComponent<UILabel>().text = Player.LocalPlayer.Level.ToString();
        RoleName = MyInfo.transform.Find("RoleNameBg/RoleName").GetComponent<UILabel>();
        RoleName.text = Player.LocalPlayer.Property.RoleName.Value;
        //MyRankValue是玩家自己的排名
		if (mUICheLunZhanWnd.Comp.MyRankValue > 0) {
			MyInfo.transform.Find("RankSprite/RankWin").GetComponent<UILabel>().text = mUICheLunZhanWnd.Comp.MyRankValue.ToString();
		} else {  //0表示不在排行榜内，显示200后
			MyInfo.transform.Find("RankSprite/RankWin").GetComponent<UILabel>().text = _GetTextName(101950);
		}
        
        MyInfo.transform.Find("LvSprite/LabelLv").GetComponent<UILabel>().text = Player.LocalPlayer.Property.Level.Value.ToString();
        MyInfo.transform.Find("WinSprite/LabelWin").GetComponent<UILabel>().text = Player.LocalPlayer.Property.RoundTotalWinCount.Value.ToString() + _GetTextName(101960) + Player.LocalPlayer.Property.RoundTotalFailCount.Value.ToString() + _GetTextName(101970);
        mMyModeShow.AvatarContainer = MyInfo.transform.Find("rolePos").gameObject;
        mMyModeShow.type = 0;
        mMyModeShow.win = winState;
        mMyModeShow.showModel(Player.LocalPlayer.Property.FollowServantId.Value);



        CommonContainerObj = transform.Find("PanelContent/CommonContainer").gameObject;
        var ResultContainer = transform.Find("PanelContent/CommonContainer/ResultContainer");
        // The value read here is RoundFightRank, not a score. Rank 0 is treated as 1 and the
        // sprite index is rank minus one, so rank 0 or 1 gives paiweitubiao00.
        int score = Player.LocalPlayer.Property.RoundFightRank.Value;
		if (score == 0) {   //如果在200名之后，获取当前的宝箱
			score = 1;
		}
		var index = score > 0 ? score - 1 : score;
        MyInfo.transform.Find("JifenSprite").GetComponent<UISprite>().spriteName = "paiweitubiao0" + index.ToString();
        // Only a win changes the result sprite; on a loss the sprite set in the prefab stays.
        if (winState)
        {
            ResultContainer.Find("ResultSprite").GetComponent<UISprite>().spriteName = "ShengLi";
        }
        LabelJiFenName = ResultContainer.Find("LabelJiFenName").GetComponent<UILabel>();
        LabelJiFen = ResultContainer.Find("LabelJiFen").GetComponent<UILabel>();
        LabelJiFen.text = AllWndInstance.Instance.RoundResultWnd.mScore.ToString();
        jifenBgSprite = ResultContainer.Find("jifenBgSprite").gameObject;
        LabelWinResult = ResultContainer.Find("LabelWinResult").GetComponent<UILabel>();
        // Example: win 2 puts 2 and 3 around the two text entries.
        LabelWinResult.text = win.ToString() + _GetTextName(101980) + (5 - win).ToString() + _GetTextName(101981);
        Effect_chelunzhan = transform.Find("Effect_chelunzhan").gameObject;
        int i = 0;
        // Mirrors the enemy loop for the player's selected heroes. Rounds the player lost (false)
        // put the marker on the player's head, so the two loops together fill one marker per round
        // index.
        foreach (var selectId in AllWndInstance.Instance.CheLunZhanWnd.selectHeroId)
        {
            var tempSelectObj = NGUITools.AddChild(Gridhead,P_RoundHead);
            tempSelectObj.SetActive(true);
            var headobj = UICommonItemHeadComponent.CreateItemGameObject(tempSelectObj.transform.Find("headContainer"));
            var tempHead = headobj.transform.GetComponent<UICommonItemHeadComponent>();
            // Each selected template ID is looked up among the player's servants for its star and
            // level.
            var info = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(selectId);
			if (!AllWndInstance.Instance.RoundResultWnd.RoundResultArr[i]) {
				piedianArr[i] = tempSelectObj.transform.Find("Spritela").gameObject;
				tempHead.SetData(GameItemType.GAME_ITEM_TYPE_HERO, selectId, false, 0, 1, (int)info.HeroStar, (int)info.HeroLevel, false, false, 0);
			}
			else {
            tempHead.SetData(GameItemType.GAME_ITEM_TYPE_HERO, selectId, true, -1, 1, (int)info.HeroStar, (int)info.HeroLevel, false, false, 0);
        }
            Gridhead.GetComponent<UIGrid>().repositionNow = true;
            ++i;
		}
    }
}
