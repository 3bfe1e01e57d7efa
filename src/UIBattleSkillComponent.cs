/*
 * Drives one battle skill button. SetData resolves the unit's spell, unlock state and child
 * widgets. Two coroutines started in OnEnable then poll every 0.1 s: one refreshes the cover,
 * countdown and effects, the other finishes a pending move-to-target cast. Id 0, id 10000 and
 * skills in the ship skill list use an anger-driven display in place of cooldown data. A click
 * passes a chain of gates before locking the skill on the manual character. When the target is out
 * of range, CheckDistanceValid records a locked move that CheckMoveToEnemy completes later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleSkillComponent : MonoBehaviour
{
    /// <summary>
    /// Spell record passed to SetData; CheckDistanceValid and ShowWarningLine read its Manually,
    /// TgtSelect and CastRang values.
    /// </summary>
    protected SpellStruct3 _data;
    /// <summary>
    /// Unit id. The values 0 and 10000 take their own widget, display and click paths in place of
    /// the servant's cooldown path.
    /// </summary>
    protected ulong _id;
    /// <summary>
    /// Copy of the spell ID. The refresh coroutine does nothing on a pass while this is 0 or below,
    /// so before SetData runs, each pass only waits.
    /// </summary>
    protected int _skillID;

    private UILabel _timeLabel;
    private UISprite _coverSprite;
    private UITexture _icon;
    /// <summary>
    /// Ring effect shown while the skill is ready to use and hidden in every other state, including
    /// when the object is disabled.
    /// </summary>
    private GameObject _effect_CoolDownAlarm;
    /// <summary>
    /// Pooled effect name that ShowWarningLine fetches to draw the cast-range ring.
    /// </summary>
    private string _effectName = "Effect_yujingquan_size";
    /// <summary>
    /// Looked up in _SetIcon only for skills in the ship skill list; it stays null otherwise, which
    /// is why every use checks for null.
    /// </summary>
    private GameObject Effect_hetiji_dianliang;
    /// <summary>
    /// Cooldown record fetched once in SetData; the coroutine reads its CDTime each pass instead of
    /// fetching it again.
    /// </summary>
    private GameSkillData gameSkillData;
    /// <summary>
    /// Makes the 0.2 s start delay in SkillCdEnumerator happen only on the first enable of this
    /// component.
    /// </summary>
    private bool firstInit;
    private bool firstCd;
    /// <summary>
    /// Latch so the anger-full level event is sent at most once; nothing in this class resets it.
    /// </summary>
    private bool NuQiFinishedEventSend;
    /// <summary>
    /// Guide pointer, looked up only when the id is not 0, so it stays null on the id 0 button.
    /// </summary>
    private GameObject hand;
    /// <summary>
    /// Index into ConstValue.OpenSkillStarList that gives the hero rank this slot needs.
    /// </summary>
    private int skillSlot;
    /// <summary>
    /// True once the hero rank reaches the slot's threshold. It gates clicks, the CheckMoveToEnemy
    /// loop and the cooldown display.
    /// </summary>
    private bool isOpen = false;
    private UIGrid skillGrid;

    /// <summary>
    /// Caches the icon and the ready effect, and hooks the click handler. It must run before
    /// SetData and before any disable, because OnDisable touches _effect_CoolDownAlarm.
    /// </summary>
    public void init(UIGrid skillGrid = null)
    {
        this.skillGrid = skillGrid;

        _icon = transform.Find("Icon").GetComponent<UITexture>();

        _effect_CoolDownAlarm = transform.Find("Effect_CoolDownAlarm").gameObject;

        AddEventListener();
    }

    /// <summary>
    /// Filled by reference in SetData, then narrowed by InitBaseSkill; the guide checks index it
    /// with LevelMainLogicModule.TriggerSkillIndex.
    /// </summary>
    private List<OwnSpells> spells = new List<OwnSpells>();

    /// <summary>
    /// Example: with skillSlot 2, OpenSkillStarList[2] equal to 3 and HeroRank 3, the slot opens.
    /// In slot 0 a closed skill gets no lock overlay or hint, but clicks and the cooldown display
    /// stay blocked.
    /// </summary>
    public void SetData(ulong id, SpellStruct3 data, int skillSlot = 0)
    {
        _skillID = data.ID;
        _id = id;
        _data = data;
        this.skillSlot = skillSlot;
        // Cleared first so a reused button does not keep the previous unit's open state when the
        // rank check fails.
        isOpen = false;
        ServantInPlayerProperty constServantInPlayerProperty =
            LocalPlayerControler.Instance.GetServantProperty(_id);
        if (constServantInPlayerProperty.HeroRank >= ConstValue.OpenSkillStarList.Value[skillSlot])
        {
            isOpen = true;
        }
        // Must run before InitBaseSkill, which filters this list.
        LocalPlayerControler.Instance.GetOwnOpenSpells(_id, ref spells);

        InitBaseSkill();

    
        // The widget layout differs by id. Id 0 uses "Marks" for the cover and "Mark/Label" for
        // text, starts with an empty label and never looks up the hand.
        if (id != 0)
        {
            _coverSprite = transform.Find("Mark").GetComponent<UISprite>();
            _timeLabel = transform.Find("Label").GetComponent<UILabel>();
            hand = transform.Find("hand").gameObject;
        }
        else
        {
            _coverSprite = transform.Find("Marks").GetComponent<UISprite>();
            _timeLabel = transform.Find("Mark/Label").GetComponent<UILabel>();
            _timeLabel.text = string.Empty;
        }

        _SetIcon();

        gameSkillData = AllWndInstance.Instance.BattleWndInstance.skillData(_skillID,_id);
        // Closed slots after the first start fully covered, with a formatted hint that shows the
        // required rank.
        if (!isOpen && skillSlot > 0)
        {
            _coverSprite.fillAmount = 1;
            UILabel ContentProgress = transform.Find("TipLabel").GetComponent<UILabel>();
            ContentProgress.text = string.Format(ViSealedDB<UITextStruct>.Data(543).Name, ConstValue.OpenSkillStarList.Value[skillSlot]);
        }

    }

    /// <summary>
    /// Rebuilds spells so that only normal or halo skills remain, minus the servant's head skill
    /// for its template. If the servant is not found, the list is left unfiltered.
    /// </summary>
    private void InitBaseSkill()
    {
       List<OwnSpells> re = new List<OwnSpells>();
        iCharacterControllerBaseInterface servant =
                    cCharacterManager.Instance.GetCharacterInAllGroup(_id);
        if (servant == null)
        {
            return;
        }
        for (int i = 0; i < spells.Count; i++)
        {
            SpellStruct3 spellData = ViSealedDB<SpellStruct3>.Data(spells[i].SpellId);
            if (AllWndInstance.Instance.BattleWndInstance.IsNotNormalOrHaloSkill(spellData.SkillType))
            {
                continue;   
            }
            if (spellData.ID == AllWndInstance.Instance.BattleWndInstance.GetServantHeadSkillId(servant.TemplateID, 0))
            {
                continue;
            }
            re.Add(spells[i]);
        }
        spells = re;
    }

    /// <summary>
    /// Id 10000 gets a fixed icon. Other nonzero ids use the spell icon, and ship-list skills also
    /// fetch their highlight effect. Id 0 is left for the coroutine to fill.
    /// </summary>
    private void _SetIcon()
    {
        if (_id == 10000)
        {
            UICommonItemHeadComponent.SetSkillIconTexture(_icon,"BaiSeXiaoSuo");
        }
        else if (_id != 0)
        {
            UICommonItemHeadComponent.SetSkillIconTexture(_icon,_data.IconName);
            if (LocalPlayerControler.Instance.GetOnFightShipSkill().Contains(_skillID))
            {
                Effect_hetiji_dianliang = transform.Find("Effect_hetiji_dianliang").gameObject;
            }
        }
    }

    public void AddEventListener()
    {
        // Assigns rather than adds, so it replaces any earlier click handler on this object
        // instead of stacking another.
        UIEventListener.Get(gameObject).onClick = _OnClick;
    }

    public void RemoveEventListener()
    {}

    /// <summary>
    /// Both coroutines restart on every enable because OnDisable stops them all. CheckMoveToEnemy
    /// exits at once if isOpen is still false at that moment.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(SkillCdEnumerator());
        StartCoroutine(CheckMoveToEnemy());

        if (skillGrid != null)
        {
            skillGrid.repositionNow = true;
            skillGrid.Reposition();

        }
    }

    void OnDisable()
    {
        // Ends both polling loops. The ready effect is hidden so it is not left showing when the
        // button comes back.
        StopAllCoroutines();
        _effect_CoolDownAlarm.SetActive(false);
    }

    /// <summary>
    /// Polls characters that hold a move-to-skill lock set by CheckDistanceValid. The first entry
    /// matching this unit and this skill is handled: if the target is gone, the lock is set again
    /// toward a new target; if the unit is already casting, the lock is cleared; if the unit is in
    /// range, the skill is cast. Any other entries are ignored.
    /// </summary>
    IEnumerator CheckMoveToEnemy()
    {
        while (isOpen)
        {
            List<iCharacterControllerBaseInterface> refMovetoLock =cCharacterManager.Instance.GetLockMovetoSkill();
            iCharacterControllerBaseInterface temp;
            foreach (var curCharacter in refMovetoLock)
            {
                temp = curCharacter;
                // Skips locks that belong to other units or to other skills of this unit.
                if (temp.ID != _id || _data.ID != temp.mLockSkillID) continue;
                iCharacterControllerBaseInterface target =
                    cCharacterManager.Instance.GetCharacterInAllGroup(temp.mLockEnemy);
                SpellStruct3 skill = ViSealedDB<SpellStruct3>.Data(temp.mLockSkillID);
                if (target == null || target.Root == null)
                {
                    // Picks a fresh target through the usual selection and either starts a new
                    // move or reports that no target exists.
                    CheckDistanceValid();
                    break;
                }
                if (temp.m_pBehaveControl != null && temp.m_pBehaveControl.m_pCurCharacterBehave != null &&
                    temp.m_pBehaveControl.m_pCurCharacterBehave.GetCurState() != null &&
                    (temp.m_pBehaveControl.m_pCurCharacterBehave.GetCurState().GetEnState() ==
                     En_CharacterStateMask.ENCHARACTERSTATE_SKILL))
                {
                    temp.ResetLockSkillStata();
                    break;
                }
                // Distance is measured on the XZ plane, so height does not count. The check is
                // strictly less than, while CheckDistanceValid accepts equal distance.
                if (Vector2.Distance(new Vector2(temp.Root.transform.position.x,
                        temp.Root.transform.position.z),
                    new Vector2(target.Root.transform.position.x, target.Root.transform.position.z)) <
                    SkillControllerContextManager.Instance.GetSkillBestAttarckRange(_data.ID))
                {
                    AllWndInstance.Instance.BattleWndInstance.HideDistanceTip();
                    // Same lock, command and forced-think sequence that a direct click uses.
                    temp.LockManualSkill(skill.ID);
                    temp.ExecManualCommand = true;
                    temp.AI.ForceThink(true);
                    if (spells.Count > LevelMainLogicModule.TriggerSkillIndex && LevelMainLogicModule.ShowGuide &&
                        spells[LevelMainLogicModule.TriggerSkillIndex].SpellId == _skillID)
                    {
                        if (hand.activeSelf)
                        {
                            hand.SetActive(false);
                        }
                        LevelMainLogicModule.ShowGuide = false;
                    }
                    temp.ResetLockSkillStata();
                }
                    // Ends the scan after the first matching entry, whatever branch ran.
                    break;
            }


            yield return new WaitForSeconds(0.1f);
        }

    }

    /// <summary>
    /// Each pass takes one of two paths. The anger path serves ship-list skills while a manual
    /// skill ship exists, and always serves ids 0 and 10000. Every other skill takes the cooldown
    /// path. Each branch waits 0.1 s before the next pass.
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
            if (_skillID > 0)
            {
                // The ship condition is tested first; ids 0 and 10000 enter this path even when
                // the skill is not in the ship list.
                if ((cCharacterManager.m_s_pManualSkillShip != null && LocalPlayerControler.Instance.GetOnFightShipSkill().Contains(_skillID)) || _id == 0 || _id == 10000)
                {
                    float fCurAnger = 0;
                    float fMaxAnger = 0;

                    // Fills current and maximum anger by reference; every display below is derived
                    // from these two values.
                    cCharacterManager.m_s_pManualSkillShip.GetCurAnger(ref fCurAnger, ref fMaxAnger);

                    SpellStruct3 CurrentShipSkill = ViSealedDB<SpellStruct3>.Data(_skillID);
                    // A skill that is not in the on-fight list is shown uncovered, with its
                    // effects off, and gets no anger display. Id 0 is excluded because it shows
                    // whichever skill heads that list.
                    if (BattleShipSkillMgr.Instance.OnFightSkillList.Contains(CurrentShipSkill) == false && _id != 0)
                    {
                        _coverSprite.fillAmount = 0f;
                        if (_effect_CoolDownAlarm.activeSelf)
                        {
                            _effect_CoolDownAlarm.SetActive(false);
                        }
                        if (Effect_hetiji_dianliang != null && Effect_hetiji_dianliang.activeSelf)
                        {
                            Effect_hetiji_dianliang.SetActive(false);
                        }
                        if (_id != 10000)
                        {
                            UICommonItemHeadComponent.SetSkillIconTexture(_icon, CurrentShipSkill.IconName, false);
                        }
                        else if (_id == 10000)
                        {
                            _coverSprite.fillAmount = 0f;
                            if (_effect_CoolDownAlarm.activeSelf)
                            {
                                _effect_CoolDownAlarm.SetActive(false);
                            }
                            if (Effect_hetiji_dianliang != null && Effect_hetiji_dianliang.activeSelf)
                            {
                                Effect_hetiji_dianliang.SetActive(false);
                            }
                            UICommonItemHeadComponent.SetSkillIconTexture(_icon, "BaiSeXiaoSuo");
                            yield return new WaitForSeconds(0.1f);
                            continue;
                        }

                        yield return new WaitForSeconds(0.1f);
                        continue;
                    }

                    // Id 10000 always shows the same static state: no cover, effects off and a
                    // fixed icon. It never reaches the anger display.
                    if (_id == 10000)
                    {
                        _coverSprite.fillAmount = 0f;
                        if (_effect_CoolDownAlarm.activeSelf)
                        {
                            _effect_CoolDownAlarm.SetActive(false);
                        }
                        if (Effect_hetiji_dianliang != null && Effect_hetiji_dianliang.activeSelf)
                        {
                            Effect_hetiji_dianliang.SetActive(false);
                        }
                        UICommonItemHeadComponent.SetSkillIconTexture(_icon, "BaiSeXiaoSuo");

                        yield return new WaitForSeconds(0.1f);
                        continue;
                    }

                    // Id 0 mirrors the first on-fight skill. When the list is empty, it shows a
                    // fully covered lock icon instead and skips the anger display.
                    if (_id == 0)
                    {
                        GameObject LockIcon = transform.Find("Mark/Icon").gameObject;
                        var iconTexture = LockIcon.GetComponent<UITexture>();
                        if (BattleShipSkillMgr.Instance.OnFightSkillList.Count == 0)
                        {
                            _coverSprite.fillAmount = 1;
                            if (_icon.gameObject.activeSelf)
                            {
                                _icon.gameObject.SetActive(false);
                            }
                            if (_timeLabel.gameObject.activeSelf)
                            {
                                _timeLabel.gameObject.SetActive(false);
                            }
                            if (LockIcon.activeSelf == false)
                            {
                                LockIcon.SetActive(true);
                            }
                            UICommonItemHeadComponent.SetSkillIconTexture(iconTexture, "BaiSeXiaoSuo");

                            yield return new WaitForSeconds(0.1f);
                            continue;
                        }
                        if (LockIcon.activeSelf)
                        {
                            LockIcon.SetActive(false);
                        }
                        if (_icon.gameObject.activeSelf == false)
                        {
                            _icon.gameObject.SetActive(true);
                        }
                        UICommonItemHeadComponent.SetSkillIconTexture(_icon, BattleShipSkillMgr.Instance.OnFightSkillList[0].IconName);

                    }
                    if (fCurAnger > 0)
                    {
                        // The cover shrinks as anger fills. For example, current 30 of maximum 100
                        // gives a fill of 0.7.
                        _coverSprite.fillAmount = 1 - fCurAnger / fMaxAnger;
                        if (_id == 0)
                        {
                            // Moves a line across a circle of radius 46. In the first half of the
                            // anger range it rises from −42.5 to 0, and in the second half from 0
                            // to 42.5. The x scale is the chord width at that height divided by
                            // the radius, and the line is hidden once anger is full.
                            var Line = AllWndInstance.Instance.BattleWndInstance.GetHetijiEffect();
                            var circleRand = 46;
                            if (Line != null && Line.activeSelf)
                            {
                                float Percent = 0;
                                if (fCurAnger <= fMaxAnger / 2)
                                {
                                    Line.transform.Find("bowen/bowentemp").localPosition = new Vector3(0, 2, 0);
                                    Percent = fCurAnger / (fMaxAnger / 2);
                                    Line.transform.Find("bowen").localPosition = new Vector3(0, -1 * 42.5f * (1 - Percent), 0);
                                    // Example: anger 25 of 100 gives Percent 0.5 and an offset of
                                    // −21.25. DLengh is then sqrt(2116 − 451.56), about 40.8, so
                                    // the scale is about 0.887.
                                    var DLengh = (float)Math.Sqrt(Math.Pow(circleRand, 2) - Math.Pow(42.5f * (1 - Percent), 2));
                                    Line.transform.localScale = new Vector3(DLengh / circleRand, 1, Line.transform.localScale.z);
                                }
                                else
                                {
                                    Percent = (fCurAnger - fMaxAnger / 2) / (fMaxAnger / 2);
                                    Line.transform.Find("bowen/bowentemp").localPosition = new Vector3(0, 4, 0);
                                    if (Percent < 1)
                                    {
                                        Line.transform.Find("bowen").localPosition = new Vector3(0, 42.5f * Percent, 0);
                                        var DLengh = (float)Math.Sqrt(Math.Pow(circleRand, 2) - Math.Pow(42.5f * Percent, 2));
                                        Line.transform.localScale = new Vector3(DLengh / circleRand, 1, Line.transform.localScale.z);
                                    }
                                    else
                                    {
                                        Line.SetActive(false);
                                    }
                                }
                            }
                        }
                        // The fill is exactly 0 only when current anger equals the maximum.
                        if (_coverSprite.fillAmount == 0)
                        {
                            if (_timeLabel.gameObject.activeInHierarchy)
                            {
                                _timeLabel.gameObject.SetActive(false);
                            }
                            // The level event fires once, on the first pass with full anger, and
                            // never again.
                            if (NuQiFinishedEventSend == false)
                            {
                                NuQiFinishedEventSend = true;
                                LevelMainLogicModule.SendLevelFsmEvent(
                                    FSM_LevelMainLogic_Event_Name.LevelEvent_NuQiFinished);
                            }


                            // The id 0 button shows no ready or highlight effect when full.
                            if (_id != 0)
                            {
                                if (_effect_CoolDownAlarm.activeSelf == false)
                                {
                                    _effect_CoolDownAlarm.SetActive(true);
                                }


                                if (_id != 10000)
                                {
                                    if (Effect_hetiji_dianliang != null && Effect_hetiji_dianliang.activeSelf == false)
                                    {
                                        Effect_hetiji_dianliang.SetActive(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (_timeLabel.gameObject.activeInHierarchy == false)
                            {
                                _timeLabel.gameObject.SetActive(true);
                            }


                            // Shows the raw current anger with a percent sign, for example 45
                            // becomes "45%". This reads as a true percentage only when the maximum
                            // is 100.
                            _timeLabel.text = fCurAnger + "%";

                            if (_effect_CoolDownAlarm.activeSelf)
                            {
                                _effect_CoolDownAlarm.SetActive(false);
                            }
                            if (Effect_hetiji_dianliang != null && Effect_hetiji_dianliang.activeSelf)
                            {
                                Effect_hetiji_dianliang.SetActive(false);
                            }
                        }
                    }
                    else
                    {
                        // With no anger at all, the button is fully covered and shows no label or
                        // effects.
                        _coverSprite.fillAmount = 1;
                        if (_timeLabel.gameObject.activeInHierarchy)
                        {
                            _timeLabel.gameObject.SetActive(false);
                        }
                        if (_effect_CoolDownAlarm.activeSelf)
                        {
                            _effect_CoolDownAlarm.SetActive(false);
                        }
                        if (Effect_hetiji_dianliang != null && Effect_hetiji_dianliang.activeSelf)
                        {
                            Effect_hetiji_dianliang.SetActive(false);
                        }
                    }
                }
                else
                {
                    // Closed slots skip the cooldown display entirely, so the cover keeps whatever
                    // SetData set.
                    if (!isOpen)
                    {
                        yield return new WaitForSeconds(0.1f);
                        continue;
                    }
                    if (_effect_CoolDownAlarm.activeSelf)
                    {
                        _effect_CoolDownAlarm.SetActive(false);
                    }


                    if (gameSkillData != null && gameSkillData.CDTime > 0 )
                    {
                        firstCd = true;
                        if (Effect_hetiji_dianliang != null && Effect_hetiji_dianliang.activeSelf == false)
                        {
                            Effect_hetiji_dianliang.SetActive(true);
                        }
                        if (!_coverSprite.gameObject.activeSelf )
                        {
                            _coverSprite.gameObject.SetActive(true);
                        }
                        if (!_timeLabel.gameObject.activeSelf)
                        {
                            _timeLabel.gameObject.SetActive(true);
                        }

                        if (hand.activeSelf)
                        {
                            hand.SetActive(false);
                        }

                        // Dims the icon to 60% alpha while the cooldown runs; the ready branch
                        // restores full alpha.
                        _icon.color = new Color(_icon.color.r, _icon.color.g, _icon.color.b, 0.6f);
                        // CDTime is divided by 100 and shown with one decimal, for example 250
                        // becomes "2.5".
                        _timeLabel.text = (gameSkillData.CDTime / 100f).ToString("f1");
                        // Cover fill is the remaining cooldown divided by the total cooldown.
                        _coverSprite.fillAmount = gameSkillData.CDTime / gameSkillData.CD;
                    }
                    else
                    {
                        _icon.color = new Color(_icon.color.r, _icon.color.g, _icon.color.b, 1);
                        if (_coverSprite.gameObject.activeSelf)
                        {
                            _coverSprite.gameObject.SetActive(false);
                        }
                        if (_timeLabel.gameObject.activeSelf)
                        {
                            _timeLabel.gameObject.SetActive(false);
                        }
           
                        // The guide hand appears only while the guide is active and this skill
                        // sits at TriggerSkillIndex in the filtered list. PlayHandsMovie starts
                        // only when the hand goes from hidden to shown, so the tweens are not
                        // restarted on every pass.
                        if (LevelMainLogicModule.TriggerSkillIndex != -1 &&
                            spells.Count > LevelMainLogicModule.TriggerSkillIndex && (LevelMainLogicModule.ShowGuide  && spells[LevelMainLogicModule.TriggerSkillIndex].SpellId == _skillID))
                        {
                            if (hand.activeSelf == false)
                            {
                                hand.SetActive(true);
                                PlayHandsMovie();
                            }
                        }
                        else
                        {
                            if (hand.activeSelf == true)
                            {
                                hand.SetActive(false);
                            }

                }
                    }
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Picks the TweenPosition with group 0 as the down tween and group 1 as the up tween. It
    /// chains them so that each one's finish restarts the other, which loops the pointer. Both
    /// callback lists are cleared first so repeated calls do not stack delegates. Both groups must
    /// be present on "hans".
    /// </summary>
    void PlayHandsMovie()
    {
        Transform hans = hand.transform.Find("hans");
        TweenPosition[] tweens = hans.GetComponents<TweenPosition>();
        TweenPosition tweensDown = null;
        TweenPosition tweensUp = null;
        for (int i = 0; i < tweens.Length; i++)
        {
            if (tweens[i].tweenGroup == 0)
            {
                tweensDown = tweens[i];
            }
            if (tweens[i].tweenGroup == 1)
            {
                tweensUp = tweens[i];
            }
        }

        tweensUp.onFinished.Clear();
        tweensDown.onFinished.Clear();
        tweensDown.ResetToBeginning();
        tweensDown.PlayForward();
        tweensDown.onFinished.Add(new EventDelegate(delegate ()
        {
            tweensUp.ResetToBeginning();
            tweensUp.PlayForward();
        }));
        tweensUp.onFinished.Add(new EventDelegate(delegate ()
        {
            tweensDown.ResetToBeginning();
            tweensDown.PlayForward();
        }));
    }

    IEnumerator EndFullAngerEffect()
    {
        yield return new WaitForSeconds(1f);
        transform.Find("Effect_nengliang_xuanzhuan").gameObject.SetActive(false);
    }


    /// <summary>
    /// The gates run in order: the id 0 button (which only shows a tip when the list is empty), a
    /// closed slot or settlement, arena or a running ship skill, disabled input, then full anger
    /// for ship skills or a running cooldown for others. Only after all of them pass is the level
    /// touch event sent and the skill cast.
    /// </summary>
    protected virtual void _OnClick(GameObject go)
    {
        if (_id == 0)
        {
            if (BattleShipSkillMgr.Instance.OnFightSkillList.Count == 0)
            {
                AllWndInstance.Instance.TipNoticeWndWndInstance.ShowMessage(ViSealedDB<UITextStruct>.Data(101450).Name);
            }
            return;
        }
        bool isCanClick = isOpen;
        if (!isCanClick || LevelConditionManager.IsSettle)
            return;
        if (GameWorld.Instance.IsArenaSpace() || GameSkillSelect.m_s_bIsExceShipSkill || LevelConditionManager.IsSettle)
            return;
        if (cInputSystem.DisableManualInput)
        { return;}
        if (GameSkillSelect.m_s_bIsExceShipSkill)
        {            return;
        }

        if (LocalPlayerControler.Instance.GetOnFightShipSkill().Contains(_skillID) )
        {
            if (!(cCharacterManager.m_s_pManualSkillShip.IsFullAnger()))
            {
                AllWndInstance.Instance.TipNoticeWndWndInstance.ShowMessage(ViSealedDB<UITextStruct>.Data(1353).Name);
                return;
            }
        }
        else
        {
            GameSkillData gameSkillData = AllWndInstance.Instance.BattleWndInstance.skillData(_skillID ,_id);
            if (gameSkillData != null && gameSkillData.CDTime > 0)
            {
                iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetCharacterInAllGroup(_id);
                if (character != null)
                {
                    Vector3 pos = character.GetDummyPoint(FutterTextType.TOP);
                    DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WarningText, pos,
                        ViSealedDB<UITextStruct>.Data(177).Name);
                    AllWndInstance.Instance.BattleWndInstance.ShowCdWarning();
                }
                return;
            }
        }
        LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_XuZhangTouchSkill);
        SpellStruct3 CurrentSkill = ViSealedDB<SpellStruct3>.Data(_skillID);
        // Ship cast: the manual character is moved to the camera's look-at point, dropped onto the
        // ground height there, locked to the skill and followed by the camera.
        if (_id != 10000 && LocalPlayerControler.Instance.GetOnFightShipSkill().Contains(_skillID) && BattleShipSkillMgr.Instance.OnFightSkillList.Contains(CurrentSkill) && cCharacterManager.m_s_pManualSkillShip.IsFullAnger())
        {
            iCharacterControllerBaseInterface character = cCharacterManager.Instance.Manual;
            character.Root.transform.position = cMainCameraManager.mMainCameraLookAtDummy.transform.position;
            float groundHeight = NavigationCommon.GetGroundHeight(character.RootPosition.x, character.RootPosition.z);
            // Done as a second step because the look-at point's height is not the ground height
            // under it.
            character.Root.transform.position = new Vector3(character.RootPosition.x, groundHeight, character.RootPosition.z);
            character.ExecManualCommand = true;  
            character.LockManualSkill(_skillID);
            if (character.AI != null)
            {
                character.AI.ForceThink(true);
            }
            
            cMainCameraManager.Instance.SetFollowingCharacter(character);
            cCharacterManager.Instance.Manual.ResetLockSkillStata();
        }
        else
        {
            // Ship-list skills that failed the conditions above end here with only a click sound.
            if (LocalPlayerControler.Instance.GetOnFightShipSkill().Contains(_skillID))
            {
                AllWndInstance.Instance.BattleWndInstance.HideDistanceTip();
                SoundManager.Instance.PlayButtonClickSound();
                return;
            }
             // When out of range, CheckDistanceValid has already started a move or shown the range
             // tip, and CheckMoveToEnemy finishes the cast later.
             if (!CheckDistanceValid())
            {
                return;
            }

            GameBattleEntity checkEntity = GameEntityManager.Get(_id);
            if (checkEntity != null && checkEntity.HaveSlienceBuff())
            {
                // The silence tip is shown only if the tip window is not already open, so repeated
                // clicks do not stack messages.
                if (!AllWndInstance.Instance.TipNoticeWndWndInstance.IsOpen())
                {
                    AllWndInstance.Instance.TipNoticeWndWndInstance.ShowMessage(ViSealedDB<UITextStruct>.Data(3105).Name);
                }
                return;
            }

            // The three branches differ only in ExecManualCommand, which is true only while the
            // manual character is moving. The lock goes to the manual character, not to the
            // character looked up by _id.
            if ( cCharacterManager.Instance.Manual.IsMove)
            {
                cCharacterManager.Instance.Manual.LockManualSkill(_skillID);
                cCharacterManager.Instance.Manual.ExecManualCommand = true;
                cCharacterManager.Instance.Manual.AI.ForceThink(true);
            }
            else if (cCharacterManager.Instance.Manual.SkillHandle.m_pCurPreskillData != null)
            {
                cCharacterManager.Instance.Manual.LockManualSkill(_skillID);
                cCharacterManager.Instance.Manual.ExecManualCommand = false;
                cCharacterManager.Instance.Manual.AI.ForceThink(true);
            }
            else
            {
                cCharacterManager.Instance.Manual.LockManualSkill(_skillID);
                cCharacterManager.Instance.Manual.ExecManualCommand = false;
                cCharacterManager.Instance.Manual.AI.ForceThink(true);
            }

            // Tapping the guided skill ends the guide and hides the pointer.
            if (spells.Count > LevelMainLogicModule.TriggerSkillIndex && LevelMainLogicModule.ShowGuide && spells[LevelMainLogicModule.TriggerSkillIndex].SpellId == _skillID)
            {
                if (hand.activeSelf)
                {
                    hand.SetActive(false);
                }
                LevelMainLogicModule.ShowGuide = false;
            }

            cCharacterManager.Instance.Manual.ResetLockSkillStata();
        }
    
        // Reached by both cast paths; the early-return branches do their own cleanup.
        AllWndInstance.Instance.BattleWndInstance.HideDistanceTip();
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// Maps a TgtSelect code to a character id through GameWorld queries. Codes 2 and 14 return
    /// this unit itself, and any unlisted code falls back to the nearest enemy.
    /// </summary>
    private ulong GettgSelected(int tgtSelect)
    {
        ulong tgtId = 0;
        switch (tgtSelect)
        {
            case 1://选择距离骑士最近的敌对武将(主要用于AOE)
                tgtId = GameWorld.Instance.GetNearestEnemy(_id);
                break;
            case 2:
                tgtId = _id;
                break;
            case 5://HP % 低的队友
                tgtId = GameWorld.Instance.GetFriendByLostHPPercent(_id);
                break;
            case 6://HP 损失最大的队友HP
                tgtId = GameWorld.Instance.GetFriendByLostHP(_id);
                break;
            case 7://HP值最小的敌人
                tgtId = GameWorld.Instance.GetEnemyByHP(_id);
                break;
            case 8://对范围内所有敌人进行AOE攻击
                tgtId = GameWorld.Instance.GetMagicEnemyByMaxDamage(_id);
                break;
            case 11://血百分比&加血
                tgtId = GameWorld.Instance.GetFriendByLostHPPercent2(_id);
                break;
            case 19:
                tgtId = GameWorld.Instance.GetFriendByMaxHP(_id);
                break;
            case 20://召唤怪
                tgtId = GameWorld.Instance.GetNearestNPC(_id);
                break;
            case 12://血损失&加血
                tgtId = GameWorld.Instance.GetFriendByLostHP2(_id);
                break;
            case 14://增加自己的血
                iCharacterControllerBaseInterface difference =
                    cCharacterManager.Instance.GetCharacterInAllGroup(_id);
                if (difference.Entity.HP < difference.Entity.GetHPMax())
                {
                    tgtId = _id;
                }
                tgtId = _id;
                break;
            case 15://选择距离骑士最远的敌对武将
                tgtId = GameWorld.Instance.GetFurthestEnemy(_id);
                break;
            case 16://HP最低敌对武将
                tgtId = GameWorld.Instance.GetEnemyByMinHP(_id);
                break;
            default://非预期的类型，将当做第1种类型处理
                tgtId = GameWorld.Instance.GetNearestEnemy(_id);
                break;
        }

        return tgtId;
    }

    /// <summary>
    /// Manual spells pass at once. Otherwise it picks a target and returns true only when the
    /// target is within the best attack range, comparing with less than or equal. Out of range, it
    /// records the lock fields, usually starts a move toward the target, and returns false.
    /// </summary>
    private bool CheckDistanceValid()
    {
        if (_data.Manually == 1)
        {
            return true;
        }

        ulong tgtId = GettgSelected(_data.TgtSelect);

        iCharacterControllerBaseInterface target =
            cCharacterManager.Instance.GetCharacterInAllGroup(tgtId);
        iCharacterControllerBaseInterface character =
            cCharacterManager.Instance.GetCharacterInAllGroup(_id);

        // If no target or no caster is found, any lock is cleared, the range ring and the distance
        // tip are shown, and the result is false.
        if (target == null || character == null)
        {
            if (character != null)
            {
                character.ResetLockSkillStata();
            }

            ShowWarningLine();
            AllWndInstance.Instance.BattleWndInstance.ShowDistanceTip();
            return false;
        }

        // A missing Root returns false with no feedback and sets no lock.
        if (target.Root == null || character.Root == null)
        {
            return false;
        }

        float distance = Vector2.Distance(new Vector2(target.RootPosition.x, target.RootPosition.z), new Vector2(character.RootPosition.x, character.RootPosition.z));
        if (distance <= SkillControllerContextManager.Instance.GetSkillBestAttarckRange(_data.ID))
        {
            return true;
        }

        // These three fields are what CheckMoveToEnemy later reads from GetLockMovetoSkill to
        // finish the cast.
        character.mLockSkillID = (uint)_data.ID;
        character.m_IsLockMoveToEnemy = true;
        character.mLockEnemy = target.ID;

        // While the AI is in skill state, the move is issued only if the current skill is 102213
        // or has the normal type.
        if (character.AI.STATE == AIState.State.AISTATE_SKILL)
        {
            if (character.AI.AISkill != 102213 && character.AI.AISkillType != SkillControllerContextConfigData.SkillType.SKILLTYPE_NORMAL)
            {
                
            }
            else
            {
                character.ExecManualCommand = true;
                character.MoveTo_Unity_ManualInputCommand(target.Root.transform.position);
            }
        }
        else
        {
            character.ExecManualCommand = true;
            character.MoveTo_Unity_ManualInputCommand(target.Root.transform.position);
        }
        return false;
    }

    /// <summary>
    /// Places a pooled ring at the unit and plays it once. Example: CastRang 600 and
    /// CharacterRadius 50 give an x and z scale of (600 + 100) / 100 = 7.
    /// </summary>
    private void ShowWarningLine()
    {
        EffectInstanceController pit = DynamicEffectManager.Instance.GetObject(_effectName, ResType.T_SkillEffect);

        iCharacterControllerBaseInterface om =
            cCharacterManager.Instance.GetCharacterInAllGroup(_id);
        pit.gameObject.transform.position = om.RootPosition;
        pit.transform.localScale = new Vector3((_data.CastRang + om.CharacterRadius * 2) / 100, 1, (_data.CastRang + om.CharacterRadius * 2) / 100);
        pit.gameObject.SetActive(true);
        pit.PlayEffectOnce(1);
    }
}
