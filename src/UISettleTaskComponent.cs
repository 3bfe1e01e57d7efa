/*
 * Plays a task result screen as chains of scale, flow and punch animations in which a completion
 * callback starts the next step. AddReference must run first: it caches children by fixed paths,
 * prepares the win and reward sub panels, fills the level, exp and coin labels and hides the
 * reward panel; AddEventListener then wires the reward panel's callbacks. Each ShowSuccess stores
 * its data, resets visuals via _InitStart and opens the win panel, whose background scale opens
 * the reward panel. A chain from _AnimStep1 pops the stars, unfolds the board, then flies in the
 * exp bar and each reward item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISettleTaskComponent : BaseSubPanelComp
{
    private UISettleWinComponent _uiSettleWinComp;                              //战斗胜利UI交互
        
    /// <summary>
    /// Number of stars _EndCrash pops before it moves on to the board; it matches the three star
    /// objects _InitStars collects.
    /// </summary>
    private int _starCounter = 3;                                           //最大星数

    private GameObject _goResultBoard;                                          //胜利board
    private GameObject _goTitleBoard;                                           //胜利标题board
    private GameObject _goRewardBoard;                                          //奖励board
    private GameObject _goCoinRewardBack;                                       //奖励背景
    private Vector3 _targetBoardPos = new Vector3(0.0f, 0.0f, 0.0f);            //奖励板最终位置
    private Vector3 _targetBoardScale = new Vector3(1.0f, 1.0f, 1.0f);          //奖励板最终缩放
    private GameObject _goRewardsBack;                                          //奖励背景

    private GameObject _Rewards;                                                //奖励
    private GameObject _rewardsBox;                                             //奖励飞入目标地
    private GameObject _rewardsCoin;                                            //金币数
    private GameObject _rewardCrystal;                                          //经验

    private GameObject _boardRoot;                                              //挂载脚本的根节点
    private GameObject _effectObj;                                              //星星
    private GameObject _effectObj_faile;                                        //星星

    private List<GameObject> _StarsList = new List<GameObject>();               //星星板

    /// <summary>
    /// Index of the star being animated; _HideStars resets it to 0 and _EndCrash advances it, while
    /// _StarScale ignores values past the list.
    /// </summary>
    private int _starIndex;                                                     //纪录星星旋转索引

    private GameObject _cover;                                                  //点击遮罩
    private GameObject _expObj;                                                 //获得经验
    private GameObject _bgObj;                                                  //背景

    private List<GameObject> _Rewardslist = new List<GameObject>();             //当前奖品列表
    /// <summary>
    /// Position in _Rewardslist of the item now flying in; it rises in step as _EndRewards drops
    /// the head of _rewards, so the two stay aligned.
    /// </summary>
    private int _currRewardIndex;                                               //当前奖品索引
    private GameObject _rewardTemplete;                                         //商品模板

    private GameObject _rewardsBG;                                              //奖励背景大框
    private bool _isSuccess;                                                    //胜利标记
    /// <summary>
    /// Consumed front-first by _EndRewards; a list handed to SetData is kept by reference, so the
    /// caller's list is emptied as items land.
    /// </summary>
    private List<BattleDropProperty> _rewards = new List<BattleDropProperty>(); //奖励
    private int _jinBi = 110;                                                   //金币
    private int _exp = 350;                                                     //经验

    private ClearSpaceResultProperty _rewardsData =  new ClearSpaceResultProperty();
    private UISettleTaskRewardComponent _uiSettleRewardComp;

    private int _startCount = 3;                                                //当前关卡星数

    //collect effect 
    private GameObject _BurstParticlesObj = null;
    private GameObject _BurstParticles_SmalObj = null;
    public delegate float GetRecourceLoad();
    public GetRecourceLoad GetResourceNessary = null;
    public override void Show()
    {
        base.Show();
        // Each show resets the animated parts, so the panel starts with hidden stars, a flattened
        // board and hidden rewards.
        _InitStart();
    }

    private void _TestSuccess()
    {
        List<BattleDropProperty> testRewards = new List<BattleDropProperty>();

        for (int i = 0; i < 6; ++i)
        {
            BattleDropProperty item = new BattleDropProperty();
            item.ItemCount = 3;
            item.ItemID = (uint)i;
            testRewards.Add(item);
        }

        _rewards = testRewards;
    }
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        // The sub panels' AddReference is called here, so their own children are cached before
        // this panel starts their animations.
        _uiSettleWinComp = transform.Find("Board/WinPanel").GetComponent<UISettleWinComponent>();
        _uiSettleWinComp.AddReference();
        _rewardsBG = transform.Find("Board/AnchorCenter/Center/RewardsBG").gameObject;
        _InitRewardsBG();

        _uiSettleRewardComp = transform.Find("Board/RewardPanel").GetComponent<UISettleTaskRewardComponent>();
        _uiSettleRewardComp.AddReference();
        _uiSettleRewardComp.gameObject.SetActive(false);

        GameObject goFailBoard = transform.Find("Board/FailPanel").gameObject;

        _goResultBoard = transform.Find("Board/AnchorTop/TopLeft").gameObject;
        _goTitleBoard = transform.Find("Board/AnchorTop/TopLeft/TitleBG").gameObject;
        _goRewardBoard = transform.Find("Board/AnchorCenter/Center/Background").gameObject;
        _goCoinRewardBack = transform.Find("Board/AnchorCenter/Center").gameObject;
        _goRewardsBack = transform.Find("Board/AnchorCenter/Center/RewardsBack").gameObject;
        _Rewards = transform.Find("Board/Rewards").gameObject;
        _rewardsBox = transform.Find("Board/Rewards/Box/Background").gameObject;
        _rewardsCoin = transform.Find("Board/NormalRewards/Coin").gameObject;
        _rewardCrystal = transform.Find("Board/NormalRewards/Crystal").gameObject;
        _boardRoot = transform.Find("Board").gameObject;
        _effectObj = transform.Find("Victory").gameObject;
        _effectObj_faile = transform.Find("Victory_Faile").gameObject;
        _cover = transform.Find("Cover/Background").gameObject;

        
        _rewardTemplete = transform.Find("Board/Rewards/rewardTemplete").gameObject;
        _rewardTemplete.gameObject.SetActive(false);
        _expObj = transform.Find("Board/Exp").gameObject;

        _BurstParticlesObj = transform.Find("BurstParticles").gameObject;
        _BurstParticles_SmalObj = transform.Find("BurstParticles_Small").gameObject;

        _InitStars();

        // These labels read the fields now: the coin label uses _rewardsData as it is at this
        // point, while the exp label is refreshed again by SetData(int, int, List) once
        // _rewardCrystal exists.
        _SetLevelValue();
        _SetExpValue();
        _SetCoinValue();

        _CloseRewardsPanel();
    }

    private void _InitStars()
    {
        _StarsList.Clear();
        GameObject goStart1 = transform.Find("Board/Stars/Stars0").gameObject;
        GameObject goStart2 = transform.Find("Board/Stars/Stars1").gameObject;
        GameObject goStart3 = transform.Find("Board/Stars/Stars2").gameObject;

        _StarsList.Add(goStart1);
        _StarsList.Add(goStart2);
        _StarsList.Add(goStart3);

        _HideStars();
    }
    
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_cover).onClick = _CloseBtnOnClick;

        // Needs AddReference to have set _uiSettleRewardComp. The reward panel calls back into the
        // board punch, either with a completion method named by a string or with the fixed one.
        _uiSettleRewardComp.OnCrachEndWithName = _StartPunchScaleWithEnd;
        _uiSettleRewardComp.OnCrachEnd = _StartPunchScale;

        _uiSettleRewardComp.OnCloseEvent = _CloseEvent;
    }

    private void _CloseEvent()
    {
        HayDebug.LogWarning("_CloseEvent");
        // Asks the window manager to deactivate the resident settle-task window when the reward
        // panel reports closing.
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SettleTask);
    }
    private void _StartPosition()
    {
    }

    private void _EndPosition()
    {

    }

    private void _StartStars()
    {
    }

    private void _EndStars()
    {
    }

    private void _OpenRewardsPanel()
    {
        _uiSettleRewardComp.gameObject.SetActive(true);
        _uiSettleRewardComp.gameObject.SetActive(true);
        // The reward panel gets the stored result object, so ShowSuccess must have assigned
        // _rewardsData before this runs.
        _uiSettleRewardComp.StartWinAnim(_rewardsData);
        _uiSettleRewardComp.StartFontScale();
    }

    private void _CloseRewardsPanel()
    {
        _uiSettleRewardComp.gameObject.SetActive(false);
    }

    private bool _IsWinRewardsCompOpen()
    {
        return _uiSettleRewardComp.gameObject.activeSelf;
    }

    private void _CloseBtnOnClick(GameObject go)
    {
    }
    #region "animation step 1"
    private void _InitStart()
    {
        _HideStars();
        // Only y and z go to zero, so the reward board starts flattened and later unfolds
        // vertically.
        _BoardScale(0.0f);
        _HideRewards();
        _HideEffect();
        // Chooses the result sprite from _isSuccess, which is why each ShowSuccess sets that flag
        // before calling _InitStart.
        _SetResulteBoard();
        _expObj.SetActive(false);

        _InitObjScal(_goRewardsBack, 0.0f);
    }

    private void _AnimStep1()
    {
        // Entry of the star chain: the result board scales in over 0.3s, then _AnimStep3 branches
        // on the outcome.
        _StartObjScale(_goResultBoard, 0.3f, _AnimStep3);
    }

    private void _AnimStep3()
    {
        // On failure the star and reward steps are skipped; only the failure effect shows and the
        // chain ends at _Complete.
        if (_isSuccess)
        {
            _StartScaleTitleBG();
        }
        else
        {
            _ShowEffect();

            _Complete();
        }
    }

    private void _StartScaleTitleBG()
    {
        _StartObjScale(_goTitleBoard, 0.3f, _EndScalTitleBG);
    }

    private void _EndScalTitleBG()
    {
        _StarScaleStart();
    }

    private void _StarScaleStart()
    {
        if (_starIndex < _StarsList.Count)
        {
            // Shows the current star; the tween below then shrinks it onto its slot.
            NGUITools.SetActive(_StarsList[_starIndex].gameObject, true);
        }
        _StarScale(0.0f);
        // iTween calls _StarScale and _StarScaleEnd by method name through messages to this
        // gameObject, so renaming either breaks the chain.
        iTween.ValueTo(gameObject,
                           iTween.Hash("from", 0.0f,
                                       "to", 1.0f,
                                       "time", 0.15f,
                                       "easetype", iTween.EaseType.easeInCirc,
                                       "onupdatetarget", gameObject,
                                       "onupdate", "_StarScale",
                                       "oncompletetarget", gameObject,
                                       "oncomplete", "_StarScaleEnd",
                                       "ignoretimescale", false
                                       ));
    }

    private void _StarScale(float value)
    {
        // Maps tween progress to scale: value 0 gives 1 + 4 × 1 = 5, value 0.5 gives 3 and value 1
        // gives 1, so each star drops from five times its size to normal.
        float scaleValue = 1.0f + (4.0f) * (1.0f - value);
        if (_starIndex < _StarsList.Count)
        {
            _StarsList[_starIndex].transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
        }
    }

    private void _StarScaleEnd()
    {
        _PunchScale();
    }

    private void _BoardScaleStart()
    {
        // Stage after the last star: the reward board scales in over 0.3s, then _BoardScaleEnd
        // shows the effect and pops the coin.
        _StartObjScale(_goRewardBoard, 0.3f, _BoardScaleEnd);
    }

    private void _BoardScale(float value)
    {
        _goRewardBoard.transform.localScale = new Vector3(1.0f, value, value);
    }

    private void _InitObjScal(GameObject go, float value)
    {
        go.transform.localScale = new Vector3(value, value, value);
    }

    private void _BoardScaleEnd()
    {
        _BoardScale(1.0f);
        _ShowEffect();
        _StartCoinScale();
    }
    #endregion

    #region "animation step star"
    private void _HideStars()
    {
        // Resetting the index lets the star chain restart from the first star each time _InitStart
        // runs.
        _starIndex = 0;
        for (int i = 0; i < _StarsList.Count; ++i)
        {
            _StarsList[i].transform.localScale = new Vector3(0.0f,0.0f,0.0f);
        }
    }

    private void _PunchScale()
    {
        float x = -0.8f;
        float y = -0.8f;
        float dur = 0.2f;

        // Punches the whole board's x and y scale by -0.8 for 0.2s as each star lands; iTween then
        // invokes _EndCrash by name.
        iTween.PunchScale(_boardRoot, iTween.Hash("x", x, "y",y,"time", dur,"delay",0.0f, "oncompletetarget", gameObject,
                                  "oncomplete", "_EndCrash"));
    }

    private void _EndCrash()
    {
        _StarScale(1.0f);

        _starIndex++;
        // With _starCounter 3, after stars 0, 1 and 2 the index reaches 3, so the chain goes to
        // the board instead of another star.
        if (_starIndex < _starCounter)
        {
            _StarScaleStart();
        }
        else
        {
            _BoardScaleStart();
        }
    }
    #endregion

    #region "animation step coin|Exp"

    private void _HideRewards()
    {
        _rewardsCoin.transform.localScale = Vector3.zero;
        _rewardCrystal.transform.localScale = Vector3.zero;
    }

    private void _StartCoinScale()
    {
        _StartObjScale(_rewardsCoin, 0.2f, _EndCoinScale);

    }

    private void _EndCoinScale()
    {
        _StartFlowItem();
    }

    private void _StartExpScale()
    {
        _StartObjScale(_rewardCrystal, 0.2f, _EndExpScale);
    }

    private void _EndExpScale()
    {
        _StartFlowItem();
    }

    private void _StartObjScale(GameObject obj,float time, UIDelegate.Dele voidDele)
    {
        // Zeroed and activated first so the object first appears at zero size; its UIScaleItemBase
        // then scales 0 to 1 over time seconds and calls voidDele. The object must carry that
        // component, and this assignment replaces any earlier OnScaleEnd callback.
        obj.transform.localScale = Vector3.zero;
        obj.SetActive(true);

        UIScaleItemBase comp = obj.transform.GetComponent<UIScaleItemBase>();
        comp.OnScaleEnd = voidDele;
        comp.StartScale(0.0f,1.0f,time);
    }
    #endregion

    #region "animation step effect"
    private void _ShowEffect()
    {
        if (_isSuccess)
        {
            _effectObj.SetActive(true);
        }
        else
        {
            _effectObj_faile.SetActive(true);
        }
    }

    private void _HideEffect()
    {
        _effectObj.SetActive(false);
        _effectObj_faile.SetActive(false);
        _BurstParticlesObj.SetActive(false);
        _BurstParticles_SmalObj.SetActive(false);
    }

    private void _ShowStartEffect()
    {
    }

    private void _ShowFontEffect()
    {
        // Switching off then on re-enables the burst object even when it is already active, so its
        // effect starts again.
        _BurstParticlesObj.SetActive(false);
        _BurstParticlesObj.SetActive(true);
    }
    #endregion

    #region "animation step Rewards"
    private void _DestroyRewards()
    {
        for (int i = _Rewardslist.Count - 1; i >= 0; --i)
        {
            NGUITools.Destroy(_Rewardslist[i].gameObject);
        }
        _Rewardslist.Clear();
    }

    private void _StartRewards()
    {
        // An empty _rewards list ends the sequence at once through _Complete.
        if (_rewards.Count > 0)
        {
            HayDebug.LogWarning(_rewards.Count.ToString());
            _RewardItemScaleStart();
        }
        else
        {
            _Complete();
        }
    }

    private void _EndRewards()
    {
        // Drops the reward that just landed and advances the matching item index; a list that is
        // still not empty starts the next item, otherwise the sequence completes.
        if (_rewards.Count > 0)
        {
            _rewards.RemoveAt(0);
            _currRewardIndex++;
        }

        if (_rewards.Count > 0)
        {
            _StartRewards();
        }
        else
        {
            _Complete();
        }
    }

    private void _Complete()
    {
    }

    private void _RewardItemScaleStart()
    {
        // Does nothing once the index has run past the spawned items, so no further flow callback
        // arrives.
        if (_Rewardslist.Count > _currRewardIndex)
        {
            // The item starts 600 units right of its slot in its parent's space. Both points are
            // converted to world space through the parent, and StartFlow gets the world start plus
            // the offset to the slot.
            Vector3 clollectPos = _Rewardslist[_currRewardIndex].transform.localPosition + new Vector3(600.0f, 0.0f, 0.0f);
            Vector3 clollectPosShow = _Rewardslist[_currRewardIndex].transform.parent.TransformPoint(clollectPos);
            Vector3 targetPos = _Rewardslist[_currRewardIndex].transform.parent.TransformPoint(_Rewardslist[_currRewardIndex].transform.localPosition);

            _Rewardslist[_currRewardIndex].transform.localPosition = clollectPos;
            _Rewardslist[_currRewardIndex].SetActive(true);

            UIFlowItemBase comp = _Rewardslist[_currRewardIndex].transform.GetComponent<UIFlowItemBase>();
            // Each item's arrival calls _EndRewards, which starts the next item, so the items fly
            // in one at a time.
            comp.OnFlowEnd = _EndRewards;
            comp.StartFlow(clollectPosShow, targetPos - clollectPosShow, 0.2f);
        }
    }
    #endregion

    private void _StartObjFlow(float floatLengh,GameObject obj)
    {
        // Same fly-in as _RewardItemScaleStart, but offset by floatLengh and aimed at the exp
        // bar's local position as seen from obj's parent; it ends in _EndFlow.
        Vector3 flowPos = obj.transform.localPosition + new Vector3(floatLengh, 0.0f, 0.0f);
        Vector3 flowPosShow = obj.transform.parent.TransformPoint(flowPos);
        Vector3 targetPos = obj.transform.parent.TransformPoint(_expObj.transform.localPosition);

        obj.transform.localPosition = flowPos;
        obj.SetActive(true);

        UIFlowItemBase comp = obj.transform.GetComponent<UIFlowItemBase>();
        comp.OnFlowEnd = _EndFlow;
        comp.OnFlowIng = _OnFlowIng;
        comp.StartFlow(flowPosShow, targetPos - flowPosShow, 0.2f);
    }

    private void _RewardItemlScale(float value)
    {
        if (_Rewardslist.Count > _currRewardIndex)
        {
            _Rewardslist[_currRewardIndex].transform.localScale = new Vector3(value, value, value);
        }
    }

    private void _RewardItemlScaleEnd()
    {
        _RewardItemlScale(1.0f);
        _EndRewards();
    }

    private void _AddRewards()
    {
        _DestroyRewards();
        for (int i = 0; i < _rewards.Count; ++i)
        {
            _AddItem(i, _rewards[i]);
        }
    }

    private void _AddItem(int index, BattleDropProperty data)
    {
        // The count of the whole list is taken, so every item shares one centering offset.
        int length = _rewards.Count;
        GameObject itemOBJ = NGUITools.AddChild(_Rewards, _rewardTemplete);
        itemOBJ.name = data.ToString();
        float leftPos = _Rewards.transform.GetComponent<UIGrid>().cellWidth;

        // Centers the row on the template position: with 3 items and a cellWidth of 100, indices
        // 0, 1 and 2 land at -100, 0 and 100.
        float startpos = index * leftPos - ((length - 1) * leftPos / 2);

        itemOBJ.transform.localPosition = new Vector3(startpos, 0.0f, 0.0f) + _rewardTemplete.transform.localPosition;

        itemOBJ.transform.localScale = Vector3.one;
        itemOBJ.gameObject.SetActive(false);


        BaseRewardItem itemComp = itemOBJ.GetComponent<BaseRewardItem>();
        itemComp.Init();
        itemComp.SetData(BaseCommonItemEnum.Item, data);

        _Rewardslist.Add(itemOBJ);
    }

    private void _SetLevelValue()
    {
        _expObj.transform.Find("Exp").GetComponent<UILabel>().text = string.Format("LV{0}", LocalPlayerControler.Instance.GetLocalServantLevel().ToString());

    
        long exp = Player.LocalPlayer.Property.Exp.Value;
        int level = LocalPlayerControler.Instance.GetLocalServantLevel();
        LevelStruct levstruct = ViSealedDB<LevelStruct>.Data(level);
        // Fraction of the level reached. Casting the divisor to decimal makes exp decimal too, so
        // 350 exp against a TeamExp of 1000 gives 0.35 instead of the 0 that integer division
        // would give; a TeamExp of 0 throws DivideByZeroException.
        float valueExp = (float)(exp / (decimal)levstruct.TeamExp);

        _expObj.transform.GetComponent<UISlider>().value = valueExp;

    }

    #region 飞入飞出动画
    private void _EndFlow()
    {
        // When the exp bar lands, the rewards backing pops in, and its end starts the item
        // fly-ins.
        _StartRewardsBackScale();
    }

    private void _StartRewardsBackScale()
    {
        _StartObjScale(_goRewardsBack, 0.3f, _EndRewardsBackScale);
    }

    private void _EndRewardsBackScale()
    {
        _StartRewards();
    }

    private void _OnFlowIng(float value)
    {
        _expObj.GetComponent<UISlider>().alpha = value;
    }

    private void _StartFlowItem()
    {
        // The exp bar starts 800 units left of its local position, converted through this panel's
        // parent. The target is the bar's current world position, and the difference is the offset
        // passed to StartFlow.
        Vector3 flowPos = _expObj.transform.localPosition + new Vector3(-800.0f, 0.0f, 0.0f);
        Vector3 flowPosShow = transform.parent.TransformPoint(flowPos);
        Vector3 targetPos = _expObj.transform.position;

        _expObj.transform.localPosition = flowPos;
        _expObj.SetActive(true);

        UIFlowItemBase comp = _expObj.transform.GetComponent<UIFlowItemBase>();
        comp.OnFlowEnd = _EndFlow;
        comp.OnFlowIng = _OnFlowIng;
        comp.StartFlow(flowPosShow, targetPos - flowPosShow, 0.2f);
    }
    #endregion

    public void ShowSuccess(ClearSpaceResultProperty rewardsData)
    {
        _isSuccess = true;
        // Stored before _InitStart and _OpenSuccessPanel because the win animation and the reward
        // panel read it.
        _rewardsData = rewardsData;
        _InitStart();
        _OpenSuccessPanel();
    }

    public void SetData(ClearSpaceResultProperty kRet)
    {
        // Only stores the object; nothing on screen changes until ShowSuccess or _OpenRewardsPanel
        // reads _rewardsData.
        _rewardsData = kRet;
    }
    public void SetData(int jinBi, int exp, List<BattleDropProperty> rewards)
    {
        _jinBi = jinBi;
        _exp = exp;
        // Before AddReference _rewardCrystal is still null; AddReference later writes the stored
        // _exp through _SetExpValue.
        if (_rewardCrystal != null)
        {
            _SetExpValue();
        }
        _rewards = rewards;
    }
    public void ShowSuccess(int jinBi, int exp, List<BattleDropProperty> rewards)
    {
        _isSuccess = true;
        SetData(jinBi, exp, rewards);
        _InitStart();
        _OpenSuccessPanel();
    }

    private void _OpenSuccessPanel()
    {
        _uiSettleWinComp.gameObject.SetActive(true);

        _uiSettleWinComp.OnCrachEnd = _StartPunchScale;
        _uiSettleWinComp.OnCrachEndWithName = _StartPunchScaleWithEnd;

        _StartScaleRewardsBG();
    }

    private void _EndScalRewardsBG()
    {
        _OpenRewardsPanel();
    }

    private void _StartScaleRewardsBG()
    {
        // SpaceID is cast to int for the win panel. Its animation runs alongside the 0.2s rewards
        // background scale, whose end opens the reward panel.
        _uiSettleWinComp.StartWinAnim((int)_rewardsData.SpaceID, _rewardsData.Star);
        _StartObjScale(_rewardsBG, 0.2f, _EndScalRewardsBG);
        
    }

    private void _SetCoinValue()
    {
        _rewardsCoin.transform.Find("Label").GetComponent<UILabel>().text = _rewardsData.RewaredMoney.ToString();
    }

    private void _SetExpValue()
    {
        _rewardCrystal.transform.Find("Label").GetComponent<UILabel>().text = _exp.ToString();
    }

    private void _SetResulteBoard()
    {
        if (_isSuccess)
        {
            _goResultBoard.transform.Find("Background").GetComponent<UISprite>().spriteName = "victory";
        }
        else
        {
            _goResultBoard.transform.Find("Background").GetComponent<UISprite>().spriteName = "victory_icon";
        }
    }

    private void _StartPunchScale()
    {
        _ShowStartEffect();
        float x = -0.8f;
        float y = -0.8f;
        float dur = 0.1f;

        // After the 0.1s punch, iTween sends _EndScaleRewardsBG by name to this gameObject.
        iTween.PunchScale(_boardRoot, iTween.Hash("x", x, "y", y, "time", dur, "delay", 0.0f, "oncompletetarget", gameObject,
                                  "oncomplete", "_EndScaleRewardsBG"));
    }

    private void _StartPunchScaleWithEnd(string endPunchFunction)
    {
        float x = -0.8f;
        float y = -0.8f;
        float dur = 0.1f;

        // The caller's string chooses the completion method; iTween sends it as a message to this
        // gameObject, so it must name a method on one of its components.
        iTween.PunchScale(_boardRoot, iTween.Hash("x", x, "y", y, "time", dur, "delay", 0.0f, "oncompletetarget", gameObject,
                                  "oncomplete",endPunchFunction  ));
    }

    private void _StartNormalRewards()
    {
        _ShowFontEffect();
        _uiSettleRewardComp.StartNormalRewards();
    }

    private void _EndScaleRewardsBG()
    {
    }

    private void _InitRewardsBG()
    {
        _rewardsBG.gameObject.SetActive(false);
    }
}
