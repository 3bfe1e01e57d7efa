/*
 * Controller for the main battle HUD window. AddReference finds or attaches a UIBattleComponent on
 * "Anchors", and most public methods forward to it, skipping the call while it is null. The class
 * also looks up skill data for friendly characters and picks a hero's head skill from config
 * tables. It delays opening the win or fail result windows with coroutines. It converts the Hetiji
 * widget's UI position into a world position. Close hides the HUD and clears the CD, chat CD and
 * buff managers before the base close.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class UIBattleWnd : ViewController
{
    /// <summary>
    /// Set by SetBossID, which also forwards the id to the HUD.
    /// </summary>
    public ulong bossID;

    public UIBattleWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }


    private UIBattleComponent _hudComp;
    public UIBattleComponent HudComp
    {
        get
        {
            return _hudComp;
        }
    }


    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        // Close dereferences _hudComp directly, so AddReference must have run first.
        _hudComp.Hide();
        CDManager.Instance.Clear();
        ChatCDManager.Instance.Clear();
        BuffManager.Instance.Clear();
        base.Close();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBattleComponent>();
        if (_hudComp == null)
        {
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBattleComponent>();
        }
        AddSubPanel(_hudComp);
    }

    //------------------------------------
    /// <summary>
    /// 显示人物展示界面
    /// </summary>
    /// <param name="bActive">是否显示</param>
    public void ShowTargetCom(bool bActive)
    {
        if (_hudComp != null)
        {
            _hudComp.ShowTargetCom(bActive); 
        }
    }

    public void ChangeHeadCom()
    {
        if (_hudComp != null)
        {
            _hudComp.ShowTargetCom();
        }
    }

    public void SetHeroHP(ulong id, int hp)
    {
        // HP updates are dropped while UIBattleWndDAL reports that settlement is in progress.
        if (UIBattleWndDAL.Instance.IsSettleIng()) return;
        if (_hudComp != null)
        {
            _hudComp.SetHeroHP(id, hp);
        }
    }

    /// <summary>
    /// 显示BossHP
    /// </summary>
    /// <param name="bActive"></param>
    public void SetBossHPActive(bool bActive)
    {
        if (_hudComp != null) { _hudComp.SetBossHPActive(bActive); }
    }

    /// <summary>
    /// 显示Boss Timer
    /// </summary>
    public void ShowBossTips(int textID, float time)
    {
        if (_hudComp != null)
        { 
            _hudComp.ShowBossTips(textID, time);              
        }
    }

    public void SetBossID(ulong bossID)
    {
        this.bossID = bossID;
        if (_hudComp != null) { _hudComp.SetBossId(bossID); }
    }

    public void ShowSkillTips(int textID, ulong ulCharacterId, float time)
    {
        if (_hudComp != null) { _hudComp.ShowSkillTips(textID, ulCharacterId, time); }
    }

    public void CloseSkillTips(ulong ulCharacterId)
    {
        if (_hudComp != null) { _hudComp.HideSkillTip(ulCharacterId); }
    }

    public void ShowDistanceTip()
    {
        if (_hudComp != null) { _hudComp.ShowDistanceTip(); }
    }

    public void ShowCdWarning()
    {
        if (_hudComp != null) { _hudComp.ShowCdWarning(); }
    }

    public void HideDistanceTip()
    {
        if (_hudComp != null) { _hudComp.HideDistanceTip(); }
    }

    public void ShowBossTips(int textID, ulong heroID, float time)
    {
        if (_hudComp != null) { _hudComp.ShowBossTips(textID, heroID, time); }
    }

    public void FinishBattle()
    {
        if (_hudComp != null)
        {
            _hudComp.SetHPWarning(false);
        }
    }

    public void ShowFunctionCom(bool bActive)
    {
        if (_hudComp != null) { _hudComp.ShowFunctionCom(bActive); }
    }

    public void ShowAim(ulong id, float time)
    {
        if (_hudComp != null)
        {
            _hudComp.ShowAim(id, time);
        }
    }

    //------------------------------------

    public void UI_FX_BattleStart()
    {
        if (_hudComp != null)
        {
            _hudComp.UI_FX_BattleStart();
        }
    }

    public void ShowSenceEffect(string strEffectName)
    {
        if (_hudComp != null)
        {
            _hudComp.ShowSenceEffect(strEffectName);
        }
    }


    public void switchBattleTowerView(bool isBattle, bool PlayTweenEffect)
    {

        if (_hudComp != null)
        {
            _hudComp.switchBattleTowerView(isBattle, PlayTweenEffect);
            // After each view switch the root UIPanel's clipping is forced to None. This assumes
            // the root object carries a UIPanel.
            UIPanel panel = WndRootGameobject.transform.GetComponent<UIPanel>();
            if ( panel.clipping != UIDrawCall.Clipping.None )
            {
                panel.clipping = UIDrawCall.Clipping.None;
            }
        }
    }

    /// <summary>
    /// 通过技能模板id和服役者id获取技能数据
    /// </summary>
    /// <param name="skillTemplateId"></param>
    /// <param name="servantId"></param>
    /// <returns></returns>
    public GameSkillData skillData(int skillTemplateId, ulong servantId)
    {
        // Only friendly characters are searched; any other id returns null.
        iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetFriendCharacter(servantId);
        if (character == null)
        {
            return null;
        }
        
        GameSkillHandle hander = character.SkillHandle;
        if (hander == null)
        {
            return null;
        }

        // Scans every skill type's list in order and returns the first entry whose ID matches.
        // Returns null if none matches.
        foreach (KeyValuePair<int, List<GameSkillData>> data in hander.TypeSkills)
        {
            for (int i = 0; i < hander.TypeSkills[data.Key].Count; ++i)
            {
                GameSkillData skillData = hander.TypeSkills[data.Key][i];
                if (skillData.ID == skillTemplateId)
                {
                    return skillData;
                }                
            }
        } 
        return null;
    }

    public int GetServantHeadSkillId(uint servantTemplateId, int servantLevel)
    {
        int skillId = 0;
        HeroStruct heroData = ViSealedDB<HeroStruct>.Data(servantTemplateId);
        // Walks ActiveSkillNodeList from last to first and returns the first big skill it meets,
        // which is the last one listed. Entries are skipped when their id is 0 or below, when the
        // database has no record, or when the type is 1 or 8. For example, a list of [id 10 type
        // 1, id 20 big, id 30 big] returns 30. If no entry qualifies, it returns 0.
        for (int i = heroData.ActiveSkillNodeList.Length - 1; i > -1; --i)
        {
            int sid = heroData.ActiveSkillNodeList[i].SpellNode.Value;
            if (sid <= 0)
            {
                continue;
            }
            SpellStruct3 skillData = ViSealedDB<SpellStruct3>.Data(sid);
            if (skillData == null)
            {
                continue;
            }
            if (IsNotNormalOrHaloSkill(skillData.SkillType))
            {
                continue;
            }
            if (skillData.IsBigSkill > 0)
            {
                skillId = sid;
                break;
            }
        }
        return skillId;
    }

    /// <summary>
    /// 判定是否为普通技能and光环
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool IsNotNormalOrHaloSkill(int type)
    {
        // Returns true for exactly types 1 and 8, and false for every other type.
        if (type == 1 || type == 8)
        {
            return true;
        }

        return false;
    }
    //********************************************************
    //结算逻辑
    public void OpenWinBattleResult(float time)
    {
        // The delay coroutine is hosted on RemoteSlavePlayerDataManager's instance. If that
        // instance is missing, no result window opens.
        if (RemoteSlavePlayerDataManager.Instance == null)
        {
            return;
        }
        RemoteSlavePlayerDataManager.Instance.StartCoroutine(WaitToOpenWinBattleResult(time));
    }

    IEnumerator WaitToOpenWinBattleResult(float time)
    {
        // WaitForSeconds counts scaled game time, so a paused time scale delays the window.
        yield return new WaitForSeconds(time);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
    }

    public void OpenFailBattleResult(float time)
    {
        if (RemoteSlavePlayerDataManager.Instance == null)
        {
            return;
        }
        RemoteSlavePlayerDataManager.Instance.StartCoroutine(WaitToOpenFailBattleResult(time));
    }

    IEnumerator WaitToOpenFailBattleResult(float time)
    {
        yield return new WaitForSeconds(time);

        // The window is activated first. Then it receives a BattleRewardData with IsWin set to
        // false and is told to show its data.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);

        /*竞技场的临时协议数据 无效的只为触发UI *********************************************/
        BattleRewardData data = new BattleRewardData();
        data.IsWin = false;
        AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
        AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();
        /************************************************************************************/
    }

    /// <summary>
    /// 当Character换色时调用
    /// </summary>
    /// <param name="type"></param>
    /// <param name="templateID"></param>
    public void OnCharacterChange(UIHeroChange.ChangeType type, uint templateID, uint otherTemplateID = 0)
    {
        // There is no null check, so this requires AddReference to have run.
        _hudComp.OnCharacterChange(type, templateID, otherTemplateID);
    }

    public Vector3 HetijiPos
    {
        get
        {
            if (_hudComp != null)
            {
                // Projects the Hetiji widget to screen space through the UI camera. It fixes the
                // depth at 8 and converts back to world space through the main camera. The result
                // is Vector3.zero when it equals SectionCell.ERRORPOSITIONVEC3 or when there is no
                // HUD.
                Vector3 vStartPos = global::UICamera.currentCamera.WorldToScreenPoint(_hudComp.Hetiji.transform.position);
                vStartPos.z = 8;
                Vector3 pos = cMainCameraManager.mMainCamera.ScreenToWorldPoint(vStartPos);
                if (pos != SectionCell.ERRORPOSITIONVEC3)
                {
                    return pos;
                }else
                {
                    return Vector3.zero;
                }
            }

            return Vector3.zero;
        }
    }

    public void ShowArriveEffect()
    {
        if (_hudComp != null)
        {
            // Nothing plays while the manual skill ship's anger is full.
            if(cCharacterManager.m_s_pManualSkillShip.IsFullAnger())
            {
                return;
            }
            Transform trans = _hudComp.Hetiji.transform.Find("Effect_nengliang");
            _hudComp.StartHideCoutine(0);
            // Turning the effect off and then on restarts its playback from the beginning.
            trans.gameObject.SetActive(false);
            trans.gameObject.SetActive(true);
            // Grants anger of the kill type, passing 0 as the second argument.
            cCharacterManager.m_s_pManualSkillShip.AddAnger(HayCharacterShipSkillAnger.En_AddAngerType.en_KillAdd, 0);
        }
    }

    public GameObject GetHetijiEffect()
    {
        if (_hudComp != null)
        {
            return _hudComp._nengliangcaoXian;
        }
        return null;
    }

    public void ForceShowEffect()
    {
        if (_hudComp != null)
        {
            // Arena spaces skip the effect entirely.
            if (GameWorld.Instance.IsArenaSpace())
            {
                return;
            }
            Transform trans = _hudComp.Hetiji.transform.Find("Effect_nengliang");
            _hudComp.StartHideCoutine(0);
            trans.gameObject.SetActive(false);
            trans.gameObject.SetActive(true);
            // A second effect is restarted the same way. StartHideCoutine is called with 1 here,
            // after the first call with 0.
            Transform trans2 = _hudComp.Hetiji.transform.Find("Effect_nengliang1");
            trans2.gameObject.SetActive(false);
            trans2.gameObject.SetActive(true);
            _hudComp.StartHideCoutine(1);
        }
                
    }



    

}
