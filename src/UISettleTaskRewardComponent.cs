/*
 * Plays a task settlement sequence on a sub-panel and reports progress through its delegates.
 * StartWinAnim stores the result data, and StartFontScale scales the title in. OnCrachEndWithName
 * then receives "_StartNormalRewards" as the name of the next step. StartNormalRewards flows three
 * value rows in from the left. Item rewards are then built from a template, flowed in from the
 * right, flowed to a fixed corner while fading, and a closing scale raises OnCloseEvent.
 * _aminStatus tracks Start, Break and End across these callbacks, and QuickFinishAnim sets the
 * rows, bar and item rewards to their final state at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/*
    UISettleTaskRewardComponent 
    
    备注：
    1.任务结算面板。
 */
public class UISettleTaskRewardComponent : BaseSubPanelComp
{
    /// <summary>
    /// Raised by _OnToRole2End once the closing scale finishes, right after _aminStatus becomes
    /// End.
    /// </summary>
    public UIDelegate.Dele OnCloseEvent;
    public UIDelegate.Dele OnCrachEnd;
    /// <summary>
    /// Receives the name of the next step when the title scale ends; StartFontScale does not call
    /// StartNormalRewards itself.
    /// </summary>
    public UIDelegate.Dele<string> OnCrachEndWithName;
    GameObject _titleFont;
    GameObject _expObj;
    GameObject _jinBiObj;
    GameObject _shengHunObj;
    /// <summary>
    /// Parent of the three value rows; it also carries the flow lists and the scale used between
    /// the two item flows.
    /// </summary>
    GameObject _normalRewardsRoot;
    GameObject _expLevelObj;
    GameObject _expLevelObjExp;
    GameObject _rewardTemplete;
    GameObject _rewardRoot;
    GameObject _rolePosTag;
    /// <summary>
    /// Item rewards to show; _AddItem reads its Count for centring, so it must be set before
    /// _AddRewards runs.
    /// </summary>
    List<BattleDropProperty> _rewards = new List<BattleDropProperty>();
    /// <summary>
    /// Instantiated reward objects, kept in the same order as _rewards; _DestroyRewards empties it.
    /// </summary>
    List<GameObject> _Rewardslist = new List<GameObject>();
    /// <summary>
    /// Value rows in a fixed order that matches the data lists: the RewaredMoney row, then the
    /// PlayerExp row, then the ServantExp row.
    /// </summary>
    List<GameObject> _normalRewardsList = new List<GameObject>();
    /// <summary>
    /// Holds the level table loaded by _InitUpGradeMethod, which must be filled before any level or
    /// exp is computed from it.
    /// </summary>
    UpGradeMethod _upGradeMethod = new UpGradeMethod();
    [Range(1f, 20f)]
    public float RewardsItemFlowTime = 0.15f;
    /// <summary>
    /// Duration of the scale on _normalRewardsRoot that sits between the entry flow and the flow to
    /// the corner.
    /// </summary>
    public float RewardStartFlowDelay = 1f;
    [Range(1f, 20f)]
    public float RewardsItemToRoleFlowTime = 0.25f;
    ClearSpaceResultProperty _rewardsData = new ClearSpaceResultProperty();
    /// <summary>
    /// Starts as End, so IsAnimEnd is true before any play. StartWinAnim sets Start and EndWinAnim
    /// sets Break. _TrueEndWinAnim or _OnToRole2End set End.
    /// </summary>
    AnimPlayStatus _aminStatus = AnimPlayStatus.End;
    /// <summary>
    /// Ease for the entry flow from the right and for the level-up scale.
    /// </summary>
    public iTween.EaseType RewardsFlowType = iTween.EaseType.easeOutCirc;
    /// <summary>
    /// Ease for the flow to the corner.
    /// </summary>
    public iTween.EaseType RewardsFlowToRoleType = iTween.EaseType.linear;

    public float RewardsItemFlowDelayTime;
    /// <summary>
    /// Looks up the child widgets by path and hides them so nothing shows before the sequence
    /// starts; a path that finds nothing throws when .gameObject is read. Old reward objects are
    /// destroyed and the level table is loaded here, so this must run before any animation method.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        _titleFont = transform.Find("TopLeft/Title").gameObject;
        _titleFont.SetActive(false);
        _normalRewardsRoot = transform.Find("TopLeft/NormalRewards").gameObject;
        _expObj = _normalRewardsRoot.transform.Find("Stars1").gameObject;
        _jinBiObj = _normalRewardsRoot.transform.Find("Stars0").gameObject;
        _shengHunObj = _normalRewardsRoot.transform.Find("Stars2").gameObject;
        _expObj.SetActive(false);
        _jinBiObj.SetActive(false);
        _shengHunObj.SetActive(false);
        _expLevelObj = transform.Find("TopLeft/Exp").gameObject;
        _expLevelObj.SetActive(false);
        _expLevelObjExp = _expLevelObj.transform.Find("Exp").gameObject;
        _rewardRoot = transform.Find("TopLeft/RewardRoot").gameObject;
        _rewardTemplete = _rewardRoot.transform.Find("rewardTemplete").gameObject;
        _rewardTemplete.SetActive(false);
        _DestroyRewards();
        _InitUpGradeMethod();
    }
    //动画开始
    public void StartFontScale()
    {
        HayDebug.LogWarning("StartFontScale");
        // The title goes from 4x to 1x scale over 0.2, and _EndFontScale runs when that scale
        // ends.
        _StartObjScale(_titleFont, 4f, 1f, 0.2f, _EndFontScale);
    }
    void _EndFontScale()
    {
        // On a break request, _TryEndAnim jumps to the final state instead of reporting the next
        // step.
        if (_IsBreaking())
        {
            _TryEndAnim();
            return;
        }
        if (OnCrachEndWithName != null)
        {
            OnCrachEndWithName("_StartNormalRewards");
        }
    }
    public void StartNormalRewards()
    {
        // The drop list from the stored result becomes the item set used once the rows finish.
        _rewards = _rewardsData.BattleDropPropertyList;
        _SetJinBi(_rewardsData.RewaredMoney.ToString());
        _SetExp(_rewardsData.PlayerExp.ToString());
        _SetShengHun(_rewardsData.ServantExp.ToString());
        List<Vector3> startPos = new List<Vector3>();
        List<Vector3> endPosArray = new List<Vector3>();
        _InitNormalRewardsList();
        List<object> dataList = new List<object>();
        dataList.Add(_rewardsData.RewaredMoney);
        dataList.Add(_rewardsData.PlayerExp);
        dataList.Add(_rewardsData.ServantExp);
        // Row i starts at x -400 and ends at x 0, both at y = i * -40, so the rows stack 40 units
        // apart: row 2 sits at y -80. Each row is hidden before the flow starts.
        for (int i = 0; i < _normalRewardsList.Count; i++)
        {
            Vector3 startV3 = new Vector3(-400, i * -40, 0);
            Vector3 endV3 = new Vector3(0, i * -40, 0);
            _normalRewardsList[i].transform.localPosition = startV3;
            _normalRewardsList[i].gameObject.SetActive(false);
            startPos.Add(startV3);
            endPosArray.Add(endV3);
        }
        // OnEnd moves on to the item rewards, and OnItemEnd plays a sound for each row.
        UIFlowListBase flowList = UIFlowListWithCallback.Get(_normalRewardsRoot);
        flowList.OnEnd = this._StartRewardsFlow;
        flowList.OnItemEnd = _NormalItemFlowEnd;
        flowList.OnBreakTest = this._IsBreaking;
        ((UIFlowListWithCallback)flowList).StartFlow(_normalRewardsList, startPos, endPosArray, dataList, 0.2f, 0);
    }
    void _NormalItemFlowEnd(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29],150);
    }
    /// <summary>
    /// Refills the row list in the order the data lists use. The 45-unit positions set here are
    /// replaced by the 40-unit loop in StartNormalRewards.
    /// </summary>
    void _InitNormalRewardsList()
    {
        _normalRewardsList.Clear();
        _normalRewardsList.Add(_jinBiObj);
        _normalRewardsList.Add(_expObj);
        _normalRewardsList.Add(_shengHunObj);
        for (int i = 0; i < _normalRewardsList.Count; i++)
        {
            Vector3 startV3 = new Vector3(-400, i * -45, 0);
            Vector3 endV3 = new Vector3(0, i * -45, 0);
            _normalRewardsList[i].transform.localPosition = startV3;
        }
    }
    /// <summary>
    /// Places every row at its end position (x 0, y = i * -40) and shows it, for the instant
    /// finish.
    /// </summary>
    void _ResetNormalRewardsList()
    {
        _normalRewardsList.Clear();
        _normalRewardsList.Add(_jinBiObj);
        _normalRewardsList.Add(_expObj);
        _normalRewardsList.Add(_shengHunObj);
        for (int i = 0; i < _normalRewardsList.Count; i++)
        {
            Vector3 startV3 = new Vector3(-400, i * -40, 0);
            Vector3 endV3 = new Vector3(0, i * -40, 0);
            _normalRewardsList[i].transform.localPosition = endV3;
            _normalRewardsList[i].SetActive(true);
        }

    }
    void _StartScaleNormalRewards()
    {
        List<object> dataList = new List<object>();
        dataList.Add(_rewardsData.RewaredMoney);
        dataList.Add(_rewardsData.PlayerExp);
        dataList.Add(_rewardsData.ServantExp);
        for (int i = 0; i < _normalRewardsList.Count; i++)
        {
            _UpdateParamValue(_normalRewardsList[i], dataList[i]);

        }
        _StartRewardsFlow();
    }
    /// <summary>
    /// Resets the label to 0 and scales a parameter from 0 up to data. Each step writes the value
    /// back through _ChangeValue.
    /// </summary>
    void _UpdateParamValue(GameObject go, object data)
    {
        go.transform.Find("Label").GetComponent<UILabel>().text = "0";
        UIScaleItemWithParamBase item = UIScaleItemWithParam.Get(go);
        item.OnParamScaleIng = this._ChangeValue;
        item.StartScale(0, data, 0.3f, 0.2f);
    }
    void _ChangeValue(GameObject go, float value)
    {
        // The int cast truncates, so 12.9 shows as 12.
        go.transform.Find("Label").GetComponent<UILabel>().text = ((int)value).ToString();
    }
    /// <summary>
    /// Builds the exp bar at its starting level and fades its parts in, with alpha fed from the
    /// scale callback. The bar itself scales from 0.6 to 1.
    /// </summary>
    void _StartExpBarflow()
    {
        HayDebug.LogWarning("_StartExpBarflow");
        if (_IsBreaking())
        {
            _TryEndAnim();
            return;
        }
        _InitExpBar();
        // Alpha is set to 0 first so the bar parts are invisible when the object is activated.
        _OnExpScaleIng(0);
        _expLevelObj.SetActive(true);
        UIScaleItemN2 expScale = UIScaleItemN2.Get(_expLevelObj);
        expScale.OnScaleIng = this._OnExpScaleIng;
        expScale.OnScaleEnd = _EndExpBarFlow;
        expScale.StartScale(Vector3.one * 0.6f, Vector3.one, 0.3f, 0.2f);
    }
    void _OnExpScaleIng(float value)
    {
        _expLevelObj.transform.Find("Exp/Background").GetComponent<UISprite>().alpha = value;
        _expLevelObj.transform.Find("Exp/foreground").GetComponent<UISprite>().alpha = value;
        _expLevelObj.transform.Find("Exp/Exp").GetComponent<UILabel>().alpha = value;
    }
    void _EndExpBarFlow()
    {
        HayDebug.LogWarning("_EndExpBarFlow:" + _rewardsData.PlayerExp);
        if (_IsBreaking())
        {
            _TryEndAnim();
            return;
        }
        // With no exp gained, the level-up step is skipped and the item rewards start directly.
        if (_rewardsData.PlayerExp > 0)
        {
            _StartLevelUpEffect();
        }
        else
        {
            _StartRewardsFlow();
        }

    }
    void _StartRewardsFlow()
    {
        _StartRewards(_rewards);
    }
    /// <summary>
    /// The scale goes from one to one, so it only serves as a timer. Each tick passes its time to
    /// _upGradeMethod, which updates the level and bar through its callbacks, and the end starts
    /// the item rewards.
    /// </summary>
    void _StartLevelUpEffect()
    {

        UIScaleItem scaleExp = UIScaleItemN.Get(_expLevelObjExp);
        scaleExp.OnScaleIng = this._ProcessLevelAndExp;
        scaleExp.OnScaleEnd = _StartRewardsFlow;
        scaleExp.StartScale(Vector3.one, Vector3.one, 0.5f, 0.6f, RewardsFlowType);
    }
    /// <summary>
    /// Asks _upGradeMethod for a start level and value from the current level, the current exp and
    /// PlayerExp. It then lets _upGradeMethod run PlayerExp from that point. The bar first shows
    /// the start level with an empty fill.
    /// </summary>
    void _InitExpBar()
    {
        long currentExp = Player.LocalPlayer.Property.Exp.Value;
        int curLevel = LocalPlayerControler.Instance.GetLocalServantLevel();
        int startLevel = 0;
        int startValue = 0;
        _GetStartLevelAndValue(curLevel, (int)currentExp, _rewardsData.PlayerExp, out startLevel, out startValue);
        _upGradeMethod.OnLevelChanged = this._SetLevel;
        _upGradeMethod.OnValueChanged = this._SetExpProcess;
        _upGradeMethod.Start(startLevel, startValue, _rewardsData.PlayerExp);
        _SetLevelAndExpValue(startLevel, 0);
    }
    void _SetLevel(int value)
    {
        _expLevelObj.transform.Find("Exp/Exp").GetComponent<UILabel>().text = string.Format("LV{0}", value);
    }
    /// <summary>
    /// The fill ratio is exp over maxExp, divided as decimal so the integers do not truncate: 50 of
    /// 200 gives 0.25. A maxExp of 0 gives 0, and at 0 the foreground sprite is hidden.
    /// </summary>
    void _SetExpProcess(int exp, int maxExp)
    {
        HayDebug.LogWarning("exp:" + exp + "," + maxExp);
        float expProcess = 0;
        if (maxExp == 0)
        {
            expProcess = 0;
        }
        else
        {
            expProcess = (float)(exp / (decimal)maxExp);
        }
        _expLevelObj.transform.Find("Exp").GetComponent<UISlider>().value = expProcess;
        if (expProcess == 0)
        {
            _expLevelObj.transform.Find("Exp/foreground").gameObject.SetActive(false);
        }
        else
        {
            _expLevelObj.transform.Find("Exp/foreground").gameObject.SetActive(true);
        }
    }
    void _ProcessLevelAndExp(float time)
    {
        HayDebug.LogWarning("_ProcessLevelAndExp:" + time);
        _upGradeMethod.ProcessTime(time);
    }
    void _AddTestRewards()
    {
        //奖励
        for (int i = 0; i < 5; i++)
        {
            BattleDropProperty reward = new BattleDropProperty();
            reward.ItemCount = 1;
            if (i == 0)
            {
                reward.ItemID = 2;
            }
            else if (i < 3)
            {
                reward.ItemID = (uint)(44 + i);
            }
            else
            {
                reward.ItemID = (uint)(101 + i);

            }
            _rewards.Add(reward);
        }
    }


    /// <summary>
    /// Null or empty rewards skip both item flows and go straight to the closing scale.
    /// </summary>
    void _StartRewards(List<BattleDropProperty> rewards)
    {
        if (rewards == null)
        {
            HayDebug.LogWarning("_StartRewards is null");
            _StartToClose();
            return;
        }
        if (rewards.Count == 0)
        {
            HayDebug.LogWarning("_StartRewards is null");
            _StartToClose(); return;
        }
        _rewards = rewards;
        List<Vector3> startPos = new List<Vector3>();
        List<Vector3> endPosArray = new List<Vector3>();
        _AddRewards();
        _StartFlowToRole();
    }
    void _StartRewardsObj(GameObject go)
    {
        go.transform.Find("Label").gameObject.GetComponent<UILabel>().depth = 15;
        go.transform.Find("ItemBG").gameObject.GetComponent<UISprite>().depth = 12;
        go.transform.Find("Icon").gameObject.GetComponent<UISprite>().depth = 13;
        go.transform.Find("EffectBG").gameObject.GetComponent<UISprite>().depth = 14;
    }
    void _EndRewardsObj(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29],150);
        go.transform.Find("Label").gameObject.GetComponent<UILabel>().depth = 11;
        go.transform.Find("ItemBG").gameObject.GetComponent<UISprite>().depth = 5;
        go.transform.Find("Icon").gameObject.GetComponent<UISprite>().depth = 10;
        go.transform.Find("EffectBG").gameObject.GetComponent<UISprite>().depth = 11;
    }
    void _EndStarIndexScale()
    {
        if (OnCrachEnd != null)
        {
            OnCrachEnd();
        }
    }
    /// <summary>
    /// The start scale is applied before activation, so the object appears at startValue from its
    /// first visible frame.
    /// </summary>
    void _StartObjScale(GameObject obj, float startValue, float endValue, float time, UIDelegate.Dele voidDele)
    {
        obj.transform.localScale = Vector3.one * startValue;
        obj.SetActive(true);
        UIScaleItem scale = UIScaleItem.Get(obj);
        scale.OnScaleEnd = voidDele;
        Vector3 startScale = Vector3.one * startValue;
        Vector3 endScale = Vector3.one * endValue;
        scale.StartScale(startScale, endScale, time);
    }
    /// <summary>
    /// Spreads items around the template position using the grid's cellWidth: with 3 rewards and a
    /// width of 100, indices 0, 1 and 2 land at x -100, 0 and 100. Each copy is named by its
    /// ItemID, kept hidden and filled through its template component.
    /// </summary>
    void _AddItem(int index, BattleDropProperty data)
    {

        SettleItemDataBase itemData = new SettleItemDataBase();
        itemData.ItemType = BaseCommonItemEnum.Item;
        itemData.ItemTemplate = (int)data.ItemID;
        itemData.Num = (int)data.ItemCount;
        int count = this._rewards.Count;
        GameObject itemObj = NGUITools.AddChild(_rewardRoot, _rewardTemplete);
        itemObj.name = data.ItemID.ToString();
        float old_size = _rewardRoot.transform.GetComponent<UIGrid>().cellWidth;
        float x = (index * old_size - (((float)count - 1) * old_size) / 2);
        itemObj.transform.localPosition = new Vector3(x, 0, 0) + _rewardTemplete.transform.localPosition;
        itemObj.transform.localScale = Vector3.one;
        itemObj.gameObject.SetActive(false);

        UISettleAccountRewardTemplate reward = itemObj.GetComponent<UISettleAccountRewardTemplate>();
        reward.AddReference();
        reward.SetData(itemData);
        _Rewardslist.Add(itemObj);
    }
    /// <summary>
    /// Rebuilds from scratch, so repeated calls do not stack objects.
    /// </summary>
    void _AddRewards()
    {
        _DestroyRewards();
        for (int i = 0; i < _rewards.Count; i++)
        {
            _AddItem(i, _rewards[i]);
        }
    }
    /// <summary>
    /// Destroys the objects from the back of the list, then clears it.
    /// </summary>
    void _DestroyRewards()
    {
        for (int i = _Rewardslist.Count - 1; i >= 0; i--)
        {
            NGUITools.Destroy(_Rewardslist[i].gameObject);

        }
        _Rewardslist.Clear();
    }
    /// <summary>
    /// The level text comes from level, and the fill is exp over that level's TeamExp row.
    /// </summary>
    void _SetLevelAndExpValue(int level, long exp)
    {
        _SetLevel(level);
        LevelStruct levelData = ViSealedDB<LevelStruct>.Data(level);
        _SetExpProcess((int)exp, levelData.TeamExp);
    }
    void _GetStartLevelAndValue(int startLevel, int startValue, int deltaValue, out int endLevel, out int endValue)
    {
        _upGradeMethod.GetLowLevelAndValue(startLevel, startValue, deltaValue, out  endLevel, out endValue);
    }
    /// <summary>
    /// Copies each level row's ID and TeamExp into _upGradeMethod.
    /// </summary>
    void _InitUpGradeMethod()
    {
        for (int i = 0; i < ViSealedDB<LevelStruct>.Datas.Count; i++)
        {
            _upGradeMethod.SetData(ViSealedDB<LevelStruct>.Datas[i].ID, ViSealedDB<LevelStruct>.Datas[i].TeamExp);
        }
    }
    /// <summary>
    /// Only stores the data and marks the status; the visible steps start from StartFontScale and
    /// StartNormalRewards.
    /// </summary>
    public void StartWinAnim(ClearSpaceResultProperty data)
    {
        _rewardsData = data;
        _aminStatus = AnimPlayStatus.Start;
    }
    /// <summary>
    /// Requests a break, which is acted on by the next callback that checks _IsBreaking.
    /// </summary>
    public void EndWinAnim()
    {
        _aminStatus = AnimPlayStatus.Break;
    }
    void _TrueEndWinAnim()
    {
        _StartFlowToRole();
        _aminStatus = AnimPlayStatus.End;
    }
    /// <summary>
    /// Only a pending break ends the animation. It flows the current reward objects in from the
    /// right and marks End, then sets the widgets to their final state.
    /// </summary>
    void _TryEndAnim()
    {
        if (_aminStatus == AnimPlayStatus.Break)
        {
            _TrueEndWinAnim();
            QuickFinishAnim();
        }
    }
    bool _IsBreaking()
    {
        return false;
    }
    /// <summary>
    /// Final state without tweens. Labels show the full values, the rows sit at their end
    /// positions, and the bar shows the current level and exp. A new set of reward objects is built
    /// and shown.
    /// </summary>
    public void QuickFinishAnim()
    {
        _SetJinBi(_rewardsData.RewaredMoney.ToString());
        _SetExp(_rewardsData.PlayerExp.ToString());
        _SetShengHun(_rewardsData.ServantExp.ToString());
        _ResetNormalRewardsList();
        long currentExp = Player.LocalPlayer.Property.Exp.Value;
        int curLevel = LocalPlayerControler.Instance.GetLocalServantLevel();
        _SetLevelAndExpValue(curLevel, currentExp);

        _expLevelObj.SetActive(true);
        _AddRewards();
        for (int j = 0; j < _Rewardslist.Count; j++)
        {
            _Rewardslist[j].SetActive(true);
        }
    }
    void _SetJinBi(string data)
    {
        _jinBiObj.transform.Find("Label").GetComponent<UILabel>().text = data;
    }
    void _SetExp(string data)
    {
        _expObj.transform.Find("Label").GetComponent<UILabel>().text = data;
    }
    void _SetShengHun(string data)
    {
        _shengHunObj.transform.Find("Label").GetComponent<UILabel>().text = data;
    }

    /// <summary>
    /// Each item starts at x 800 at its own row height and flows back to the position _AddItem gave
    /// it. Scale is reset to one because _StartFlowToRole2 shrinks items.
    /// </summary>
    void _StartFlowToRole()
    {
        if (_Rewardslist.Count == 0)
        {
            return;
        }
        List<Vector3> startPos = new List<Vector3>();
        List<Vector3> endPosArray = new List<Vector3>();
        for (int i = 0; i < _Rewardslist.Count; i++)
        {
            Vector3 startV3 = new Vector3(800, _Rewardslist[i].transform.localPosition.y, _Rewardslist[i].transform.localPosition.z);
            Vector3 endV3 = _Rewardslist[i].transform.localPosition;
            startPos.Add(startV3);
            endPosArray.Add(endV3);
            _Rewardslist[i].transform.localPosition = startV3;
            _Rewardslist[i].transform.localScale = Vector3.one;
        }
        UIFlowListBase flowList = UIFlowListBaseN.Get(_normalRewardsRoot);
        flowList.OnEnd = this._StartToFlow;
        flowList.OnItemStart = null;
        flowList.OnItemEnd = this._OnToRoleItemEnd;
        flowList.OnItemFlowIng = null;
        flowList.StartFlow(_Rewardslist, startPos, endPosArray, RewardsItemFlowTime, 0, RewardsFlowType);
    }
    void _OnToRoleItemEnd(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29],90);
    }
    /// <summary>
    /// Runs a scale on _normalRewardsRoot from zero to one over RewardStartFlowDelay; when it ends,
    /// the flow to the corner starts.
    /// </summary>
    void _StartToFlow()
    {
        UIScaleItem scale = UIScaleItemN.Get(_normalRewardsRoot);
        scale.OnScaleEnd = this._StartFlowToRole2;
        scale.OnScaleIng = _OnScalingRewards;
        scale.StartScale(Vector3.zero, Vector3.one, RewardStartFlowDelay);
    }
    void _OnScalingRewards(float value)
    {
    }

    /// <summary>
    /// Every item flows from where it stands to the fixed point (-420, 320). During the flow,
    /// _OnToRole2FlowIng fades and shrinks it, and each arrival hides it. The end of the flow
    /// starts the closing scale.
    /// </summary>
    void _StartFlowToRole2()
    {
        if (_Rewardslist.Count == 0)
        {
            return;
        }
        List<Vector3> startPos = new List<Vector3>();
        List<Vector3> endPosArray = new List<Vector3>();
        for (int i = 0; i < _Rewardslist.Count; i++)
        {
            Vector3 startV3 = _Rewardslist[i].transform.localPosition;
            Vector3 endV3 = new Vector3(-420, 320, 0);
            startPos.Add(startV3);
            endPosArray.Add(endV3);
        }
        UIFlowListBase flowList = UIFlowListBaseN.Get(_normalRewardsRoot);
        flowList.OnEnd = this._StartToClose;
        flowList.OnItemStart = this._OnToRole2ItemStart;
        flowList.OnItemEnd = this._OnToRole2ItemEnd;
        flowList.OnItemFlowIng = this._OnToRole2FlowIng;
        flowList.StartFlow(_Rewardslist, startPos, endPosArray, RewardsItemToRoleFlowTime, 0, RewardsFlowToRoleType);
    }
    void _OnToRole2End()
    {
        _aminStatus = AnimPlayStatus.End;
        if (OnCloseEvent != null)
        {
            OnCloseEvent();
        }
    }
    /// <summary>
    /// Scales the panel's own object from zero to one over 0.5. _OnToRole2End then marks End and
    /// raises OnCloseEvent.
    /// </summary>
    void _StartToClose()
    {
        UIScaleItem scale = UIScaleItemN.Get(gameObject);
        scale.OnScaleEnd = _OnToRole2End;
        scale.StartScale(Vector3.zero, Vector3.one, 0.5f);
    }
    void _OnToRole2FlowIng(GameObject go, float value)
    {
        go.transform.Find("Label").gameObject.GetComponent<UILabel>().alpha = value;
        go.transform.Find("ItemBG").gameObject.GetComponent<UISprite>().alpha = value;
        go.transform.Find("Icon").gameObject.GetComponent<UISprite>().alpha = value;
        // Scale is (2 - value) / 2, so value 1 gives 0.5 and value 0 gives 1, while alpha follows
        // value directly.
        float size = (2 - value) / 2;
        go.transform.localScale = new Vector3(size, size, size);
    }
    void _OnToRole2ItemStart(GameObject go)
    {
    }
    void _OnToRole2ItemEnd(GameObject go)
    {
        // Hidden on arrival, so each item disappears at the corner.
        go.SetActive(false);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[28],90);
    }

    /// <summary>
    /// True before any play, and again after the sequence closes or a break completes.
    /// </summary>
    public bool IsAnimEnd()
    {
        return _aminStatus == AnimPlayStatus.End;
    }

    /// <summary>
    /// Start while playing, Break after EndWinAnim, End when idle.
    /// </summary>
    enum AnimPlayStatus
    {
        Start,
        Break,
        End,
    }
}
