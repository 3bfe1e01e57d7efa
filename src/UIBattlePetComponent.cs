/*
 * Shows one allied servant's battle portrait: HP bar, death state, skill cooldown, and a
 * click-to-cast skill button. init looks up the child widgets, SetData binds a servant and its
 * head skill, and SetHP pushes later HP changes. While enabled, two coroutines poll every 0.1 s.
 * One redraws the cooldown mask, the ready effect and the tutorial hand. The other waits for this
 * pet to come within range of an enemy it was sent toward, then fires the locked skill. A click
 * either casts at once or, through CheckDistanceValid, starts that approach.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBattlePetComponent : MonoBehaviour
{
    /// <summary>
    /// Entity ID of the bound servant, set by SetData. A value of 0 means unbound: SetHP then
    /// ignores updates and _GetMaxHP returns 0.
    /// </summary>
    public ulong _petID;

    /// <summary>
    /// ID of the character the player controls, set through SetControledID. It is compared with
    /// _petID for low-HP reporting and in Sort.
    /// </summary>
    protected ulong _controllerID;
    protected UITexture _icon;
    protected GameObject _deathTagObj;
    private GameObject _aimRoot;
    private UISprite HpSlider;

    private ServantInPlayerProperty servantInPlayerProperty;

    /// <summary>
    /// Head skill ID chosen in SetData. CheckMoveToEnemy acts only on locks for this skill, and
    /// _OnClick casts only when it is positive.
    /// </summary>
    private int skillTemplate;
    private UISprite SkillMask;
    private GameObject Effect_zidong;
    private GameSkillData gameSkillData;
    private GameBattleEntity kEntity;

    /// <summary>
    /// Slot index passed to SetData; it is the base value returned by Sort.
    /// </summary>
    private int pos;
    private UILabel _timeLabel;
    /// <summary>
    /// Set by SetData from the entity's current HP and by SetHP once HP reaches 0. Only SetData
    /// clears it again.
    /// </summary>
    private bool isDead;

    private string _effectName = "Effect_yujingquan_size";
    private Vector2 m_v2TouchPos = Vector2.zero;

    /// <summary>
    /// Makes SkillCdEnumerator wait 0.2 s on the first enable only, not on later re-enables.
    /// </summary>
    private bool firstInit;
    /// <summary>
    /// Greyed material built in init and swapped onto the icon while the servant is dead.
    /// </summary>
    private Material _material;
    private GameObject hand;
    private UISprite SkillTypeIcon;

    /// <summary>
    /// Receives whether the controlled servant has low HP. It always receives false while time is
    /// stopped or a dialog is visible.
    /// </summary>
    public UIDelegate.Dele<bool> OnHPChanged;

    // Use this for initialization
    public void init()
    {
        // Must run before SetData and before the coroutines' first tick, since all of them
        // dereference these widgets. A missing UITexture on Root/Icon is added rather than
        // failing.
        _icon = transform.Find("Root/Icon").GetComponent<UITexture>();
        if (null == _icon)
        {
            _icon = transform.Find("Root/Icon").gameObject.AddComponent<UITexture>();
        }
        _deathTagObj = transform.Find("Root/DeathTag").gameObject;
        _aimRoot = transform.Find("Root/AimRoot").gameObject;
        _aimRoot.SetActive(false);
        HpSlider = transform.Find("Root/HpSlider").GetComponent<UISprite>();
        SkillMask = transform.Find("Root/SkillMask").GetComponent<UISprite>();
        _timeLabel = transform.Find("Root/Label").GetComponent<UILabel>();
        hand = transform.Find("Root/hand").gameObject;

        Effect_zidong = transform.Find("Root/Effect_zidong").gameObject;
        Effect_zidong.SetActive(false);
        SkillTypeIcon = transform.Find("Root/SkillTypeIcon").GetComponent<UISprite>();
        SkillTypeIcon.gameObject.SetActive(false);
        // The shader is looked up by name; the material built from it is applied in
        // _SetDeathTagObj.
        Shader shader = Shader.Find("Unlit/Transparent Greyed");
        _material = new Material(shader);
        AddEventListener();
    }

    /// <summary>
    /// Rebinds the portrait to a new servant. The HP fill is current HP over max HP, so 300 of 1200
    /// gives 0.25. When no entity exists yet, a full bar is shown.
    /// </summary>
    public void SetData(ServantInPlayerProperty data, int pos = 0)
    {
        isDead = false;
        this.pos = pos;
        servantInPlayerProperty = data;
        _icon.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture((int)servantInPlayerProperty.TemplateID, "UINPCYUAN_");
        _petID = (ulong)data.ID;
        kEntity = GameEntityManager.Get(_petID);
        if (kEntity != null)
        {
            int MAX = kEntity.GetHPMax();
            int CUR = kEntity.GetHP();
            HpSlider.fillAmount = (float)CUR / MAX;
            isDead = CUR <= 0 ? true : false;
            _SetDeathTagObj();
        }
        else
        {
            HpSlider.fillAmount = 1;
        }

        // The head skill depends on both template and hero level. skillData then resolves the live
        // cooldown record that SkillCdEnumerator reads.
        skillTemplate = AllWndInstance.Instance.BattleWndInstance.GetServantHeadSkillId(servantInPlayerProperty.TemplateID, servantInPlayerProperty.HeroLevel);
        gameSkillData = AllWndInstance.Instance.BattleWndInstance.skillData(skillTemplate, _petID);

        SpellStruct3 skillStruct = ViSealedDB<SpellStruct3>.Data(skillTemplate);
        // Hidden first so a previous servant's type icon does not linger when the new skill has no
        // type name.
        SkillTypeIcon.gameObject.SetActive(false);
        if (skillStruct != null && skillStruct.SkillTypeName != string.Empty)
        {
            SkillTypeIcon.gameObject.SetActive(true);
            SkillTypeIcon.spriteName = skillStruct.SkillTypeName;
            SkillTypeIcon.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Aim requests reach every portrait; only the one whose _petID matches starts its marker.
    /// </summary>
    public void ShowAim(ulong id, float time)
    {
        if (id != _petID)
        {
            return;
        }
        _StartAim(time);
    }

    /// <summary>
    /// Coroutines restart on every enable and stop on disable, so polling runs only while the
    /// portrait is active.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(SkillCdEnumerator());
        StartCoroutine(CheckMoveToEnemy());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    /// <summary>
    /// Every 0.1 s, scans the characters that have a pending move-to-skill lock, which
    /// CheckDistanceValid sets. It acts only on this pet's lock, and only for its own head skill.
    /// </summary>
    IEnumerator CheckMoveToEnemy()
    {
        while (true)
        {
            List<iCharacterControllerBaseInterface> list = cCharacterManager.Instance.GetLockMovetoSkill();
            foreach (iCharacterControllerBaseInterface ctl in list)
            {
                if (ctl.ID != this._petID)
                {
                    continue;
                }
                if (this.skillTemplate != ctl.mLockSkillID)
                {
                    continue;
                }

                iCharacterControllerBaseInterface iEnemy = cCharacterManager.Instance.GetCharacterInAllGroup(ctl.mLockEnemy);
                SpellStruct3 lockSkill = ViSealedDB<SpellStruct3>.Data(ctl.mLockSkillID);
                // The target has vanished, so the distance check runs again; that check may pick a
                // new target or reset the lock.
                if (iEnemy == null || iEnemy.Root == null)
                {
                    CheckDistanceValid();
                    continue;
                }

                // The pet is already casting a skill, so the lock is dropped instead of issuing
                // the cast again.
                if (ctl.m_pBehaveControl != null && ctl.m_pBehaveControl.m_pCurCharacterBehave != null && ctl.m_pBehaveControl.m_pCurCharacterBehave.GetCurState() != null
                    && ctl.m_pBehaveControl.m_pCurCharacterBehave.GetCurState().GetEnState() == En_CharacterStateMask.ENCHARACTERSTATE_SKILL)
                {
                    ctl.ResetLockSkillStata();
                    continue;
                }

                // Distance is measured on the ground plane (x, z) and ignores height.
                float dis = Vector2.Distance(new Vector2(ctl.Root.transform.position.x, ctl.Root.transform.position.z), new Vector2(iEnemy.Root.transform.position.x, iEnemy.Root.transform.position.z));
                if (dis < SkillControllerContextManager.Instance.GetSkillBestAttarckRange(lockSkill.ID))
                {
                    AllWndInstance.Instance.BattleWndInstance.HideDistanceTip();
                    // While a ship skill is executing, the pending cast is cancelled rather than
                    // queued.
                    if (GameSkillSelect.m_s_bIsExceShipSkill)
                    {

                        ctl.ResetLockSkillStata();
                        continue;
                    }
                    // Same cast sequence as _OnClick: mark the command as manual, lock the skill,
                    // and force the AI to think so the skill fires immediately.
                    ctl.ExecManualCommand = true;
                    ctl.LockManualSkill(lockSkill.ID);

                    if (ctl.AI != null)
                    {
                        ctl.AI.ForceThink(true);
                    }

                    // Tutorial step: casting with the servant at TriggerSkillIndexBig ends the
                    // big-skill guide and hides the hand.
                    if (LevelMainLogicModule.ShowGuideBig)
                    {
                        List<ReceiveDataServantInPlayerProperty> currentBattleFormationServants = Assets.Script.Game.BattleFormationManager.Instance.currentBattleFormationServants;

                        if (currentBattleFormationServants[LevelMainLogicModule.TriggerSkillIndexBig].ID.Value == (long)_petID)
                        {
                            if (hand.activeSelf)
                            {
                                hand.SetActive(false);
                            }
                            LevelMainLogicModule.ShowGuideBig = false;
                        }
                    }

                    ctl.ResetLockSkillStata();
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Re-evaluates three display states every 0.1 s. Dead hides all cooldown widgets. Cooling
    /// shows the mask and countdown and dims the icon. Ready shows the auto effect and possibly the
    /// tutorial hand.
    /// </summary>
    IEnumerator SkillCdEnumerator()
    {
        if (!firstInit)
        {
            yield return new WaitForSeconds(0.2f);
            firstInit = true;
        }
        while (true)
        {
            if (isDead)
            {
                if (Effect_zidong.activeSelf)
                {
                    Effect_zidong.SetActive(false);
                }
                if (SkillMask.gameObject.activeSelf)
                {
                    SkillMask.gameObject.SetActive(false);
                }
                if (_timeLabel.gameObject.activeSelf)
                {
                    _timeLabel.gameObject.SetActive(false);
                }
            }
            else if (gameSkillData != null && gameSkillData.CDTime > 0f)
            {
                if (Effect_zidong.activeSelf)
                {
                    Effect_zidong.SetActive(false);
                }
                if (!SkillMask.gameObject.activeSelf)
                {
                    SkillMask.gameObject.SetActive(true);
                }
                if (!_timeLabel.gameObject.activeSelf)
                {
                    _timeLabel.gameObject.SetActive(true);
                }
                // The mask fills with the remaining fraction, so CDTime 250 of CD 1000 gives 0.25.
                // The label shows CDTime/100 to one decimal place, here "2.5".
                SkillMask.fillAmount = gameSkillData.CDTime / gameSkillData.CD;
                _timeLabel.text = (gameSkillData.CDTime / 100).ToString("f1");

                if (!LevelMainLogicModule.ShowGuideBig && hand.activeSelf)
                {
                    hand.SetActive(false);
                }

                // Icon alpha is 0.6 while cooling and is restored to 1 when the skill is ready.
                _icon.color = new Color(_icon.color.r, _icon.color.g, _icon.color.b, 0.6f);
            }
            else
            {
                _icon.color = new Color(_icon.color.r, _icon.color.g, _icon.color.b, 1.0f);
                if (!Effect_zidong.activeSelf)
                {
                    Effect_zidong.SetActive(true);
                }
                if (SkillMask.gameObject.activeSelf)
                {
                    SkillMask.gameObject.SetActive(false);
                }
                if (_timeLabel.gameObject.activeSelf)
                {
                    _timeLabel.gameObject.SetActive(false);
                }

                if (LevelMainLogicModule.ShowGuideBig)
                {
                    List<ReceiveDataServantInPlayerProperty> currentBattleFormationServants = Assets.Script.Game.BattleFormationManager.Instance.currentBattleFormationServants;

                    // The hand starts only when it turns visible, so the tween loop is not
                    // restarted on every tick.
                    if (currentBattleFormationServants[LevelMainLogicModule.TriggerSkillIndexBig].ID.Value == (long)_petID && !hand.activeSelf)
                    {
                        hand.SetActive(true);
                        PlayHandsMovie();
                    }
                }
                else
                {
                    if (hand.activeSelf)
                    {
                        hand.SetActive(false);
                    }
                }
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    void PlayHandsMovie()
    {
        // Expects the hans child to carry TweenPosition components in group 0 (down) and group 1
        // (up). When either finishes it restarts the other, so the two loop back and forth without
        // end. Clearing onFinished first keeps repeated calls from stacking delegates.
        Transform hands = hand.transform.Find("hans");
        TweenPosition[] tps = hands.GetComponents<TweenPosition>();

        TweenPosition tweensDown = null;
        TweenPosition tweensUp = null;

        for (int i = 0; i < tps.Length; i++)
        {
            if (tps[i].tweenGroup == 0)
            {
                tweensDown = tps[i];
            }

            if (tps[i].tweenGroup == 1)
            {
                tweensUp = tps[i];
            }
        }

        tweensUp.onFinished.Clear();
        tweensDown.onFinished.Clear();

        tweensDown.ResetToBeginning();
        tweensDown.PlayForward();

        tweensDown.onFinished.Add(new EventDelegate(() =>
        {
            tweensUp.ResetToBeginning();
            tweensUp.PlayForward();
        }));

        tweensUp.onFinished.Add(new EventDelegate(() =>
        {
            tweensDown.ResetToBeginning();
            tweensDown.PlayForward();
        }));
    }

    public void AddEventListener()
    {
        // Assigns the click handler rather than adding one, so calling this again does not make
        // clicks fire twice.
        UIEventListener.Get(gameObject).onClick = _OnClick;
    }

    /// <summary>
    /// Only stops coroutines; the click handler stays assigned, and the next OnEnable restarts the
    /// polling.
    /// </summary>
    public void RemoveEventListener()
    {
        StopAllCoroutines();
    }

    public void SetControledID(ulong id)
    {
        _controllerID = id;
    }

    /// <summary>
    /// Clicks are ignored in arena space, while a ship skill executes, and after the level is
    /// settled.
    /// </summary>
    private void _OnClick(GameObject go)
    {
        if (GameWorld.Instance.IsArenaSpace() || GameSkillSelect.m_s_bIsExceShipSkill ||
            LevelConditionManager.IsSettle)
        {
            return;
        }
        GameSkillHandle handle = cCharacterManager.Instance.GetFriendCharacter(_petID).SkillHandle;
        if (handle == null)
        {
            return;
        }
        // The skill counts as ready when its cooldown record is missing or its CDTime is at most
        // 0; otherwise a cooldown warning is shown.
        if (skillTemplate > 0)
        {
            GameSkillData data = AllWndInstance.Instance.BattleWndInstance.skillData(skillTemplate, _petID);
            if (data == null || data.CDTime <= 0f)
            {
                // With an out-of-range target, CheckDistanceValid starts an approach and returns
                // false; the cast is then fired later by CheckMoveToEnemy.
                if (!CheckDistanceValid())
                {
                    return;
                }
                GameBattleEntity kEntity = GameEntityManager.Get(_petID);
                // A silenced pet cannot cast. The notice is shown only if the tip window is not
                // already open.
                if (null != kEntity && kEntity.HaveSlienceBuff())
                {
                    if (!AllWndInstance.Instance.TipNoticeWndWndInstance.IsOpen())
                        AllWndInstance.Instance.TipNoticeWndWndInstance.ShowMessage(ViSealedDB<UITextStruct>.Data(3105).Name);
                    return;
                }

                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_XuZhangTouchSkill);

                iCharacterControllerBaseInterface Ioperate = cCharacterManager.Instance.GetFriendCharacter(_petID);


                if (GameSkillSelect.m_s_bIsExceShipSkill && Ioperate.ID == cCharacterManager.Instance.Manual.ID)
                {
                    Ioperate.ExecManualCommand = false;
                }
                else
                {
                    Ioperate.ExecManualCommand = true;
                    Ioperate.LockManualSkill(skillTemplate);

                    if (Ioperate.AI != null)  //给不受控制的宠物添加立刻执行的思考请求
                    {
                        Ioperate.AI.ForceThink(true);  //立刻执行玩家选择的技能
                    }
                }

                if (LevelMainLogicModule.ShowGuideBig)
                {
                    List<ReceiveDataServantInPlayerProperty> currentBattleFormationServants = Assets.Script.Game.BattleFormationManager.Instance.currentBattleFormationServants;
                    if (currentBattleFormationServants[LevelMainLogicModule.TriggerSkillIndexBig].ID.Value == (long)_petID)
                    {
                        if (hand.activeSelf)
                        {
                            hand.SetActive(false);
                        }
                        LevelMainLogicModule.ShowGuideBig = false;
                    }
                }

                // Clears any pending move-to lock, since the cast was issued directly.
                Ioperate.ResetLockSkillStata();

                AllWndInstance.Instance.BattleWndInstance.HideDistanceTip();
            }
            else
            {
                AllWndInstance.Instance.BattleWndInstance.ShowCdWarning();
            }
        }

    }

    /// <summary>
    /// Maps the skill's TgtSelect code to a GameWorld target query. Codes 2 and 14 both target the
    /// pet itself, and any unlisted code falls back to the nearest enemy.
    /// </summary>
    private ulong GettgSelected(int tgtSelect)
    {
        ulong targetID = 0;
        switch (tgtSelect)
        {
            case 1:
                targetID = GameWorld.Instance.GetNearestEnemy(_petID);
                break;
            case 2:
                targetID = _petID;
                break;
            case 5:
                targetID = GameWorld.Instance.GetFriendByLostHPPercent(_petID);
                break;
            case 6:
                targetID = GameWorld.Instance.GetFriendByLostHP(_petID);
                break;
            case 7:
                targetID = GameWorld.Instance.GetEnemyByHP(_petID);
                break;
            case 8:
                targetID = GameWorld.Instance.GetMagicEnemyByMaxDamage(_petID);
                break;
            case 11:
                targetID = GameWorld.Instance.GetFriendByLostHPPercent2(_petID);
                break;
            case 19:
                targetID = GameWorld.Instance.GetFriendByMaxHP(_petID);
                break;
            case 20:
                targetID = GameWorld.Instance.GetNearestNPC(_petID);
                break;
            case 12:
                targetID = GameWorld.Instance.GetFriendByLostHP2(_petID);
                break;
            case 14:
                iCharacterControllerBaseInterface target = cCharacterManager.Instance.GetCharacterInAllGroup(_petID);
                if (target.Entity.HP < target.Entity.GetHPMax())
                {
                    targetID = _petID;
                }
                targetID = _petID;
                break;
            case 15:
                targetID = GameWorld.Instance.GetFurthestEnemy(_petID);
                break;
            case 16:
                targetID = GameWorld.Instance.GetEnemyByMinHP(_petID);
                break;
            default:
                targetID = GameWorld.Instance.GetNearestEnemy(_petID);
                break;
        }
        return targetID;
    }

    /// <summary>
    /// Returns true only when the skill can be cast right now. Skills with Manually == 1 skip the
    /// range check. Otherwise the automatic target is picked and its distance is compared with the
    /// skill's best attack range. Missing skill data or a missing caster gives false.
    /// </summary>
    private bool CheckDistanceValid()
    {
        GameSkillData handle = AllWndInstance.Instance.BattleWndInstance.skillData(this.skillTemplate, _petID);
        if (handle == null)
        {
            return false;
        }
        SpellStruct3 data = ViSealedDB<SpellStruct3>.Data(handle.ID);
        if (data == null)
        {
            return false;
        }
        if (data.Manually == 1)
        {
            return true;
        }
        ulong targetID = GettgSelected(data.TgtSelect);

        iCharacterControllerBaseInterface pTarget = cCharacterManager.Instance.GetCharacterInAllGroup(targetID);
        iCharacterControllerBaseInterface pPlayer = cCharacterManager.Instance.GetCharacterInAllGroup(_petID);
        if (pPlayer == null)
        {
            return false;
        }
        // With no target, it flashes the range ring, shows the distance tip, and drops any lock.
        if (pTarget == null)
        {
            ShowWarningLine();
            AllWndInstance.Instance.BattleWndInstance.ShowDistanceTip();
            pPlayer.ResetLockSkillStata();
            return false;
        }

        float dis = Vector2.Distance(new Vector2(pTarget.RootPosition.x, pTarget.RootPosition.z), new Vector2(pPlayer.RootPosition.x, pPlayer.RootPosition.z));
        // Out of range: records the lock that CheckMoveToEnemy polls, then walks the pet toward
        // the target.
        if (dis > SkillControllerContextManager.Instance.GetSkillBestAttarckRange(handle.ID))
        {
            pPlayer.mLockSkillID = (uint)this.skillTemplate;
            pPlayer.m_IsLockMoveToEnemy = true;
            pPlayer.mLockEnemy = pTarget.ID;
            // If the AI is mid-skill with a non-normal skill other than 102213, the lock fields
            // stay set but no move is issued.
            if (pPlayer.AI != null && pPlayer.AI.STATE == AIState.State.AISTATE_SKILL)
            {
                if (pPlayer.AI.AISkill != 102213
                    && pPlayer.AI.AISkillType != SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL)
                {
                    return false;
                }
            }
            pPlayer.ExecManualCommand = true;
            pPlayer.MoveTo_Unity_ManualInputCommand(pTarget.Root.transform.position);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Centres the ring on the pet and scales it to the cast range plus the pet's diameter, divided
    /// by 100. For example, CastRang 500 and radius 50 give a scale of 6 on x and z.
    /// </summary>
    private void ShowWarningLine()
    {
        EffectInstanceController eff = DynamicEffectManager.Instance.GetObject(_effectName, ResType.T_SkillEffect);
        GameSkillData handle = AllWndInstance.Instance.BattleWndInstance.skillData(this.skillTemplate, _petID);
        iCharacterControllerBaseInterface pPlayer = cCharacterManager.Instance.GetCharacterInAllGroup(_petID);

        eff.gameObject.transform.position = pPlayer.RootPosition;
        eff.transform.localScale = new Vector3((handle.CastRang + pPlayer.CharacterRadius * 2) / 100f, 1, (handle.CastRang + pPlayer.CharacterRadius * 2) / 100f);
        eff.gameObject.SetActive(true);
        eff.PlayEffectOnce(1);
    }

    /// <summary>
    /// Returns 0 for an unbound portrait; otherwise returns the entity's max HP.
    /// </summary>
    private int _GetMaxHP()
    {
        if (_petID == 0)
        {
            return 0;
        }
        GameBattleEntity baseEntity = GameEntityManager.Get(_petID);
        return baseEntity.GetHPMax();
    }

    /// <summary>
    /// Ignores updates for other IDs and updates while unbound. The low-HP check runs before the
    /// bar is redrawn. HP at or below 0 marks the servant dead until SetData runs again.
    /// </summary>
    public void SetHP(ulong id, int hp)
    {
        if (_petID == 0)
        {
            return;
        }
        if (_petID != id)
        {
            return;
        }
        int max = _GetMaxHP();
        _CheckLowerHP(id, hp);
        HpSlider.fillAmount = hp / (float)max;
        if (hp <= 0)
        {
            isDead = true;
            _SetDeathTagObj();
        }
    }

    /// <summary>
    /// While time is stopped or a dialog is visible, it reports false so no low-HP warning shows.
    /// Otherwise it reports only when the update belongs to the controlled character.
    /// </summary>
    private void _CheckLowerHP(ulong id, int hp)
    {
        if (LevelTimeModule.StopTime || (AllWndInstance.Instance.DialogWndInstance.Comp != null
            && AllWndInstance.Instance.DialogWndInstance.Comp.gameObject.activeSelf))
        {
            if (null != OnHPChanged)
            {
                OnHPChanged(false);
            }
            return;
        }
        int max = _GetMaxHP();
        if (_controllerID == id)
        {
            bool isLowHP = _IsInLowerHP(hp, max);
            if (null != OnHPChanged)
            {
                OnHPChanged(isLowHP);
            }
        }
    }

    /// <summary>
    /// Uses integer division. With max 1000, HP 150 gives 6 and counts as low, while HP 200 gives 5
    /// and does not, so low means below about one sixth of max. HP 0 returns false before any
    /// division happens.
    /// </summary>
    private bool _IsInLowerHP(int hp, int maxHP)
    {
        if (hp == 0)
        {
            return false;
        }
        if (maxHP / hp > 5)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A dead portrait gets the grey material and a 0.5 grey tint on every child sprite except the
    /// death tag, and on every label. A living one gets white and the default material back.
    /// </summary>
    private void _SetDeathTagObj()
    {
        _deathTagObj.SetActive(isDead);
        if (isDead)
        {
            _icon.material = _material;
        }
        else
        {
            _icon.material = null;
        }
        Color color = new Color(1F, 1F, 1F);
        if (isDead)
        {
            color = new Color(0.5F, 0.5F, 0.5F);
        }
        var sprites = gameObject.transform.GetComponentsInChildren<UISprite>();
        foreach (var item in sprites)
        {
            if (item.gameObject == _deathTagObj)
            {
                continue;
            }
            item.color = color;
        }
        var labels = gameObject.transform.GetComponentsInChildren<UILabel>();
        foreach (var item in labels)
        {
            item.color = color;
        }
    }

    private HeroStruct _GetPetIcon(ServantInPlayerProperty data)
    {
        uint petID = data.TemplateID;

        HeroStruct dataMap = ViSealedDB<HeroStruct>.GetData(petID);
        return dataMap;
    }

    /// <summary>
    /// Start and end scale are both Vector3.one. OnScaleEnd routes to _EndAim, which stops iTween
    /// on the marker and hides it.
    /// </summary>
    private void _StartAim(float time)
    {
        _aimRoot.SetActive(true);
        UIScaleItemN2 scaleItem = UIScaleItemN2.Get(_aimRoot);
        scaleItem.OnScaleEnd = _EndAim;
        scaleItem.StartScale(Vector3.one, Vector3.one, time, 0);
    }

    private void _EndAim()
    {
        iTween.Stop(_aimRoot);
        _aimRoot.SetActive(false);
    }

    /// <summary>
    /// Returns the slot index plus 100 for the controlled servant. For example, slot 2 while
    /// controlled gives 102, above every uncontrolled slot below 100.
    /// </summary>
    public int Sort()
    {
        int ret = pos;
        if (_controllerID == _petID)
        {
            ret += 100;
        }
        return ret;
    }

    /// <summary>
    /// NGUI drag callbacks. Starting a drag on the portrait selects this servant as the clicked
    /// character, and OnDrag then forwards each delta to cInputCommandDist.
    /// </summary>
    private void OnDragStart()
    {
        iCharacterControllerBaseInterface pClick = cCharacterManager.Instance.GetFriendCharacter(_petID);
        if (pClick != null)
            cInputCommandDist.m_s_pClickCharacter = pClick;

    }

    private void OnDrag(Vector2 delta)
    {
        if (cInputCommandDist.m_s_pClickCharacter != null)
        {
            cInputCommandDist.Instance._ProcessKeep(delta);
            m_v2TouchPos = delta;
        }
    }

    private void OnDragEnd()
    {
    }

    private void OnDragOver(GameObject go)
    {

    }

    private void OnDragOut(GameObject go)
    {
    }
}
