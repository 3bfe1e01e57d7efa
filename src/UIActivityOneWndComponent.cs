/*
 * Panel for one activity stage. It shows the stage name, boss model, stamina cost, texts and
 * remaining daily attempts, and checks those limits before moving on to the team setup window.
 * SetData must be called after AddReference. It stores the stage, its reward row, the stage table
 * row and the player's record for the activity type, then initView fills the labels and model from
 * them. The reward button opens a child popup and hides the model, and the window controller shows
 * the model again on Back.
 */
using UnityEngine;

public class UIActivityOneWndComponent : BaseWinPanel
{
    private ActivitySpace space;
    private ActivityRewardStruct activityRewardStruct;
    private SpaceStruct spaceStruct;
    private ReceiveDataActivityProperty receiveDataActivityProperty;
    private GameObject avatarModel;

    #region 脚本工具生成的代码
    private GameObject _fightBtn;
    private UILabel NameLabel;
    private UIGrid Grid;
    private GameObject AvatarContainer;
    private UILabel TiLiCostLabel;
    private UILabel RecommendLabel;
    private UILabel TalkLabel;
    private UILabel LevelCountLabel;
    private GameObject RewardBtn;
    #endregion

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
        // Child paths must match the prefab; a missing child throws here.
        _fightBtn = transform.Find("AnchorCenter/FightBtn").gameObject;
        NameLabel = transform.Find("AnchorCenter/NameLabel").GetComponent<UILabel>();
        Grid = transform.Find("AnchorCenter/RolePanel/Grid").GetComponent<UIGrid>();
        AvatarContainer = transform.Find("AnchorCenter/AvatarContainer").gameObject;
        TiLiCostLabel = transform.Find("AnchorCenter/TiLiCostLabel").GetComponent<UILabel>();
        RecommendLabel = transform.Find("AnchorCenter/RecommendLabel").GetComponent<UILabel>();
        TalkLabel = transform.Find("AnchorCenter/TalkLabel").GetComponent<UILabel>();
        LevelCountLabel = transform.Find("AnchorCenter/LevelCountLabel").GetComponent<UILabel>();
        RewardBtn = transform.Find("AnchorCenter/RewardContainer/RewardBtn").gameObject;

        transform.localPosition = new Vector3(0, 0, -1000f);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Assignment replaces any earlier handler, so repeated calls do not stack handlers.
        UIEventListener.Get(_fightBtn).onClick = _FightBtnOnClick;
       
        UIEventListener.Get(RewardBtn).onClick = _RewardBtnOnClick;
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(ActivitySpace value, ActivityRewardStruct activityRewardStruct)
    {
        space = value;
        this.activityRewardStruct = activityRewardStruct;
        // The stage table row supplies the boss model ID used by initView.
        spaceStruct = ViSealedDB<SpaceStruct>.Data(space.SpaceID.Value);
        ViStreamUInt32 key = new ViStreamUInt32((uint)space.ActivityType);
        // Without a record for this activity type, no record is kept.
        if(Player.LocalPlayer.Property.ActivityPropertyList.Contain(key))
        {
            receiveDataActivityProperty = new ReceiveDataActivityProperty();
            Player.LocalPlayer.Property.ActivityPropertyList.TryGetValue(key, out receiveDataActivityProperty);
        }
        else
        {
            receiveDataActivityProperty = null;
        }
        initView();
    }

    private void initView()
    {
        NameLabel.text = space.Name;
        // Destroy the model from a previous SetData, so only one stays in the container.
        if (avatarModel != null)
        {
            GameObject.Destroy(avatarModel);
            avatarModel = null;
        }
        int monsterId = spaceStruct.SpaceView.SpaceIcon.Data.ID;
        // A zero or negative ID means no boss model is shown.
        if (monsterId > 0)
        {
            MonsterBasic monsterBasic = ViSealedDB<MonsterBasic>.Data(monsterId);
            string prefabName = monsterBasic.PrefabName;
            GameObject character = ResourceModule.LoadGameObject(prefabName, ResType.T_NPC);

            if (character)
            {
                character.SetActive(true);
                avatarModel = character;
                character.transform.parent = AvatarContainer.transform;
                // The model is offset left and toward the camera, turned 180 degrees, and scaled
                // to 1.2 times the monster's own scale, so a scale of 0.5 gives 0.6.
                character.transform.localPosition = new Vector3(-76f, 0, -500f);
                character.transform.localRotation = Quaternion.Euler(0, 180, 0);
                character.transform.localScale = Vector3.one * 1.2f * monsterBasic.Scale;
                // The root and every skinned mesh move to the NGUI layer, so the UI camera draws
                // the model.
                character.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
                var meshes = character.GetComponentsInChildren<SkinnedMeshRenderer>(true);
                foreach (var t in meshes)
                {
                    t.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
                }
                //把model对象(有动画系统的对象)赋值
                var animator = character.GetComponent<Animator>();
                //让model在gui摄像机的指定位置上面播放Idle动画,也就是站立动画
                animator.Play("Idle");
            }
        }
        


        TiLiCostLabel.text = space.TiliNeed.ToString();
        RecommendLabel.text = space.RecommendText;
        TalkLabel.text = space.BossText;
        // Shown as remaining over maximum, e.g. 2/3.
        LevelCountLabel.text = remainChallengeCount()+"/"+space.MaxChallengeCount;
    }
    public void _BackBtnOnClick(GameObject go)
    {
        // Closes this panel, then goes back through the parent controller, then plays the UI
        // sound.
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24]);
    }

    private void _FightBtnOnClick(GameObject go)
    {
        // The checks run in order: attempts left, player level, stamina. The first one that fails
        // shows its notice and stops the click.
        int remainCount = remainChallengeCount();
        if (remainCount < 1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100640).Name);
            return;
        }
        if ((int)Player.LocalPlayer.Property.Level < space.NeedLevel)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100650).Name);
            return;
        }

        if (Player.LocalPlayer.Property.Tili.Value < space.TiliNeed)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100660).Name);
            return;
        }

        // All checks passed: hand the stage to the team setup window and switch to it as a child.
        AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_LEVEL_ACTIVITY, space);
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        SoundManager.Instance.PlayButtonClickSound();

    }

    private void _RewardBtnOnClick(GameObject go)
    {
        // Opens the reward popup as a child, fills it with the stage and its reward row, and hides
        // the model while the popup is open.
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ACTIVITY_REWARD);
        AllWndInstance.Instance.ActivityRewardWndWndInstance.SetData(space, activityRewardStruct);
        hideAvatar(true);
    }

    #region logic
    private int remainChallengeCount()
    {
        int remainCount = 0;
        if (receiveDataActivityProperty != null)
        {
            // Remaining attempts are the maximum minus today's entries, floored at 0; max 3 with 5
            // entries gives 0. With no record, the full maximum is available.
            remainCount = space.MaxChallengeCount - (int)receiveDataActivityProperty.TodayEnterCount;
            if(remainCount <0)
            {
                remainCount = 0;
            }
        }
        else
        {
            remainCount = space.MaxChallengeCount;
        }

        return remainCount;
    }

    public void hideAvatar(bool value)
    {
        AvatarContainer.SetActive(!value);
    }
    #endregion
}
