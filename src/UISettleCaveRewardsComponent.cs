/*
 * Plays the reward part of a cave settlement screen as a chain of animations, each started from
 * the previous one's end callback. First the title scales in. Then the gold and exp rows slide in
 * and count up, and the level bar fades and scales in, filling through _upGradeMethod when exp was
 * gained. Last, each dropped item scales down into a centred row. AddReference must run first to
 * find the child objects and load the level table, and StartWinAnim must store the result data
 * before the steps read it. After the title, OnCrachEndWithName names the next step instead of the
 * chain calling it; QuickFinishAnim snaps everything to its final layout.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISettleCaveRewardsComponent : BaseSubPanelComp
{
    /// <summary>
    /// Playback state: StartWinAnim sets Start, EndWinAnim sets Break and _TrueEndWinAnim sets End.
    /// End is also the initial value, so IsAnimEnd reads true before any playback.
    /// </summary>
    private enum AnimPlayStatus
    {
        Start,
        Break,
        End,
    }
    /// <summary>
    /// Raised after each reward item finishes its scale, so once per entry in _Rewardslist.
    /// </summary>
    public UIDelegate.Dele OnCrachEnd;
    /// <summary>
    /// Raised with "_StartNormalRewards" when the title scale ends; StartNormalRewards is not
    /// called from here.
    /// </summary>
    public UIDelegate.Dele<string> OnCrachEndWithName;
    GameObject _titleFont;
    GameObject _expObj;
    GameObject _jinBiObj;
    GameObject _shengHunObj;
    GameObject _normalRewardsRoot;

    GameObject _expLevelObj;
    GameObject _expLevelObjExp;

    GameObject _rewardTemplete;
    GameObject _rewardRoot;

    /// <summary>
    /// Vertical spacing between the stacked rows: row i sits at y = -i * 50, so the exp row is at
    /// -50.
    /// </summary>
    float _normalRewardsHeight = 50f;

    /// <summary>
    /// Dropped items to show; set by StartWinAnim and again by _StartRewards.
    /// </summary>
    List<BattleDropProperty> _rewards = new List<BattleDropProperty>();
    /// <summary>
    /// Clones of _rewardTemplete owned by this component; _DestroyRewards removes them before each
    /// rebuild.
    /// </summary>
    List<GameObject> _Rewardslist = new List<GameObject>();
    List<GameObject> _normalRewardsList = new List<GameObject>();

    /// <summary>
    /// Level table and exp animator, filled from LevelStruct rows in AddReference and restarted for
    /// each playback in _InitExpBar.
    /// </summary>
    UpGradeMethod _upGradeMethod = new UpGradeMethod();
    ClearSpaceResultProperty _rewardsData = new ClearSpaceResultProperty();

    AnimPlayStatus _aminStatus = AnimPlayStatus.End;
    /// <summary>
    /// Must run before any animation method, since they all use the objects found here. Parts that
    /// animate in later start hidden, and the level table must already be loaded because
    /// _InitUpGradeMethod reads it.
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

        // Clears reward clones left over from an earlier playback.
        _DestroyRewards();

        _InitUpGradeMethod();

    }
    /// <summary>
    /// First step: scales the title from 4x to 1x over 0.2 seconds, then _EndFontScale runs.
    /// </summary>
    public void StartFontScale()
    {
        _StartObjScale(_titleFont, 4, 1, 0.2f, _EndFontScale);
    }
    void _EndFontScale()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29]);
        if (_IsBreaking())
        {
            _TryEndAnim();
        }
        else
        {
            if (OnCrachEndWithName != null)
            {
                OnCrachEndWithName("_StartNormalRewards");
            }
        }
    }
    /// <summary>
    /// Second step: zeroes the labels, then slides the gold and exp rows one after another from x =
    /// -800 to x = 0. rowParams pairs with _normalRewardsList by index, so the money value goes to
    /// the gold row and PlayerExp to the exp row.
    /// </summary>
    public void StartNormalRewards()
    {

        _AddTestRewards();
        _SetJinBi(0);
        _SetExp(0);
        _SetShengHun(0);
        List<Vector3> endList = new List<Vector3>();
        List<Vector3> startList = new List<Vector3>();
        // Rebuilds the row list in gold, exp order, which the rowParams below must match.
        _InitNormalRewardsList();
        List<object> rowParams = new List<object>();
        rowParams.Add(_rewardsData.RewaredMoney);
        rowParams.Add(_rewardsData.PlayerExp);
        // Row 0 runs from (-800, 0) to (0, 0) and row 1 from (-800, -50) to (0, -50).
        for (int i = 0; i < _normalRewardsList.Count; i++)
        {
            Vector3 startPos = new Vector3(-800, i * -_normalRewardsHeight, 0);
            Vector3 endPos = new Vector3(0, i * -_normalRewardsHeight, 0);
            _normalRewardsList[i].transform.localPosition = startPos;
            startList.Add(startPos);
            endList.Add(endPos);
        }
        // Each row's end starts its count-up in _UpdateParamValue; the end of the whole flow
        // starts the exp bar.
        UIFlowListBase flowList = UIFlowListWithCallback.Get(_normalRewardsRoot);
        ((UIFlowListWithCallback)flowList).OnParamItemEnd = _UpdateParamValue;
        flowList.OnEnd = _StartExpBarflow;
        flowList.OnBreakTest = _IsBreaking;
        ((UIFlowListWithCallback)flowList).StartFlow(_normalRewardsList, startList, endList, rowParams, 0.4f, 0.6f);
    }
    /// <summary>
    /// Puts the rows at their off-screen start positions without activating them; the flow list
    /// brings them in.
    /// </summary>
    void _InitNormalRewardsList()
    {
        _normalRewardsList.Clear();
        _normalRewardsList.Add(_jinBiObj);
        _normalRewardsList.Add(_expObj);
        for (int i = 0; i < _normalRewardsList.Count; i++)
        {
            Vector3 startPos = new Vector3(-800, i * -_normalRewardsHeight, 0);
            Vector3 endPos = new Vector3(0, i * -_normalRewardsHeight, 0);
            _normalRewardsList[i].transform.localPosition = startPos;
        }
    }
    /// <summary>
    /// Same rows as _InitNormalRewardsList, but placed at their final x = 0 and activated, for
    /// QuickFinishAnim.
    /// </summary>
    void _ResetNormalRewardsList()
    {
        _normalRewardsList.Clear();
        _normalRewardsList.Add(_jinBiObj);
        _normalRewardsList.Add(_expObj);
        for (int i = 0; i < _normalRewardsList.Count; i++)
        {
            Vector3 startPos = new Vector3(-800, i * -_normalRewardsHeight, 0);
            Vector3 endPos = new Vector3(0, i * -_normalRewardsHeight, 0);
            _normalRewardsList[i].transform.localPosition = endPos;
            _normalRewardsList[i].SetActive(true);
        }

    }

    /// <summary>
    /// Runs as each row lands. It resets the label to "0", then counts up to the row's value from
    /// rowParams through a param scale, and _ChangeValue writes each step.
    /// </summary>
    void _UpdateParamValue(GameObject go, object data)
    {

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[31]);

        go.transform.Find("Label").GetComponent<UILabel>().text = "0";
        UIScaleItemWithParamBase paramItem = UIScaleItemWithParam.Get(go);
        paramItem.OnParamScaleIng = _ChangeValue;
        paramItem.StartScale(0, data, 0.3f, 0.2f);
    }
    /// <summary>
    /// Truncates the tween value toward zero, so 12.9 shows as 12.
    /// </summary>
    void _ChangeValue(GameObject go, float value)
    {
        go.transform.Find("Label").GetComponent<UILabel>().text = ((int)(value)).ToString();
    }
    /// <summary>
    /// Third step, after both rows land: sets up the level bar and makes it transparent. It then
    /// scales the bar from 0.6x to 1x over 0.3 seconds while _OnExpScaleIng sets the alpha from
    /// each tween value.
    /// </summary>
    void _StartExpBarflow()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[31]);
        HayDebug.LogWarning("_StartExpBarflow");

        if (_IsBreaking())
        {
            _TryEndAnim();
        }
        else
        {
            _InitExpBar();
            // Sets zero alpha before the object is activated, so the bar does not appear at full
            // opacity first.
            _OnExpScaleIng(0f);
            _expLevelObj.SetActive(true);
            UIScaleItemN2 scaleItem = UIScaleItemN2.Get(_expLevelObj);
            scaleItem.OnScaleIng = _OnExpScaleIng;
            scaleItem.OnScaleEnd = _EndExpBarFlow;
            scaleItem.StartScale(Vector3.one * 0.6f, Vector3.one, 0.3f, 0.2f);
        }
    }

    /// <summary>
    /// Applies one alpha to the bar's background, fill and level label together.
    /// </summary>
    void _OnExpScaleIng(float value)
    {
        _expLevelObj.transform.Find("Exp/Background").GetComponent<UISprite>().alpha = value;
        _expLevelObj.transform.Find("Exp/foreground").GetComponent<UISprite>().alpha = value;
        _expLevelObj.transform.Find("Exp/Exp").GetComponent<UILabel>().alpha = value;
    }
    void _EndExpBarFlow()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29]);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[31]);
        HayDebug.LogWarning("_EndExpBarFlow:" + _rewardsData.PlayerExp);

        if (_IsBreaking())
        {
            _TryEndAnim();
        }
        else
        {
            // The bar only fills when the battle gave exp; with zero exp the reward items start at
            // once.
            if (_rewardsData.PlayerExp > 0)
            {
                _StartLevelUpEffect();
            }
            else
            {
                _StartRewardsFlow();
            }
        }
    }

    void _StartRewardsFlow()
    {
        _StartRewards(_rewards);
    }
    /// <summary>
    /// Scales from one to one, so the size does not change. The tween works as a timer: its
    /// per-step value drives _upGradeMethod.ProcessTime, which reports back through _SetLevel and
    /// _SetExpProcess, and its end starts the reward items.
    /// </summary>
    void _StartLevelUpEffect()
    {
        UIScaleItem scaleItem = UIScaleItemN.Get(_expLevelObjExp);
        scaleItem.OnScaleIng = _ProcessLevelAndExp;
        scaleItem.OnScaleEnd = _StartRewardsFlow;
        scaleItem.StartScale(Vector3.one, Vector3.one, 0.5f, 0.6f, iTween.EaseType.linear);
    }
    /// <summary>
    /// Asks _upGradeMethod for a level and value, given the player's current level, current exp and
    /// the gained PlayerExp. It starts the animator from that point and shows that level with an
    /// empty bar.
    /// </summary>
    void _InitExpBar()
    {
        long startExp = Player.LocalPlayer.Property.Exp.Value;
        int startLevel = LocalPlayerControler.Instance.GetLocalServantLevel();
        int endLevel = 0;
        int endValue = 0;
        _GetStartLevelAndValue(startLevel, (int)startExp, _rewardsData.PlayerExp, ref endLevel, ref endValue);
        _upGradeMethod.OnLevelChanged = _SetLevel;
        _upGradeMethod.OnValueChanged = _SetExpProcess;
        _upGradeMethod.Start(endLevel, endValue, _rewardsData.PlayerExp);
        _SetLevelAndExpValue(endLevel, 0);
    }
    void _SetLevel(int value)
    {
        _expLevelObj.transform.Find("Exp/Exp").GetComponent<UILabel>().text =  "LV" + value.ToString();
    }
    /// <summary>
    /// Sets the slider to exp / maxExp; for example, 30 of 120 gives 0.25. A maxExp of 0 gives 0
    /// instead of dividing by zero. The decimal cast avoids integer division, and the fill sprite
    /// is hidden whenever the ratio is exactly 0.
    /// </summary>
    void _SetExpProcess(int exp, int maxExp)
    {
        float fillRatio = 0f;
        if (maxExp == 0)
        {
            fillRatio = 0;
        }
        else
        {
            fillRatio = (float)(exp / (decimal)maxExp);
        }
        _expLevelObj.transform.Find("Exp").GetComponent<UISlider>().value =fillRatio ;
        if (fillRatio == 0)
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
        _upGradeMethod.ProcessTime(time);
    }

    void _AddTestRewards()
    {
    }
    /// <summary>
    /// Final step: a null or empty list ends the playback at once. Otherwise it rebuilds the item
    /// objects and scales each from 3x to 1x. Each item raises its widget depths while scaling and
    /// restores them when done, and the list's end callback sets End.
    /// </summary>
    void _StartRewards(List<BattleDropProperty> rewards)
    {
        if (rewards == null)
        {
            HayDebug.LogWarning("_StartRewards is null");
            _TrueEndWinAnim();
            return;
        }
        if (rewards.Count == 0)
        {
            HayDebug.LogWarning("_StartRewards is null");
            _TrueEndWinAnim();
            return;
        }
        _rewards = rewards;

        List<Vector3> endList = new List<Vector3>();
        List<Vector3> startList = new List<Vector3>();
        _AddRewards();
        Vector3 from = Vector3.one * 3;
        Vector3 to = Vector3.one;
        ScaleListBase scaleList = ScaleListBase.Get(_rewardRoot);
        scaleList.OnItemEnd = _EndStarIndexScale;
        scaleList.OnItemObjStart = _StartRewardsObj;
        scaleList.OnItemObjEnd = _EndRewardsObj;
        scaleList.OnEnd = _TrueEndWinAnim;
        scaleList.StartScale(_Rewardslist, from, to, 0.3f, 0.8f);
    }
    /// <summary>
    /// Raises the scaling item's widgets above the settled ones, with the label on top at 15 and
    /// the background lowest at 12.
    /// </summary>
    void _StartRewardsObj(GameObject go)
    {
        go.transform.Find("Label").gameObject.GetComponent<UILabel>().depth=15;
        go.transform.Find("ItemBG").gameObject.GetComponent<UISprite>().depth=12;
        go.transform.Find("Icon").gameObject.GetComponent<UISprite>().depth=13;
        go.transform.Find("EffectBG").gameObject.GetComponent<UISprite>().depth = 14;
    }
    /// <summary>
    /// Returns a landed item to its resting depths, below any item still scaling.
    /// </summary>
    void _EndRewardsObj(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29]);
        go.transform.Find("Label").gameObject.GetComponent<UILabel>().depth=11;
        go.transform.Find("ItemBG").gameObject.GetComponent<UISprite>().depth=5;
        go.transform.Find("Icon").gameObject.GetComponent<UISprite>().depth=10;
        go.transform.Find("EffectBG").gameObject.GetComponent<UISprite>().depth=11;
    }
    void _EndStarIndexScale()
    {
        if (OnCrachEnd != null)
        {
            OnCrachEnd();
        }
    }
    /// <summary>
    /// Sets the start scale and activates the object before the tween starts, so it appears at
    /// startValue rather than at its previous size.
    /// </summary>
    void _StartObjScale(GameObject obj, float startValue, float endValue, float time, UIDelegate.Dele voidDele)
    {
        obj.transform.localScale = Vector3.one * startValue;
        obj.SetActive(true);
        UIScaleItem scaleItem = UIScaleItem.Get(obj);
        scaleItem.OnScaleEnd = voidDele;
        Vector3 from = Vector3.one * startValue;
        Vector3 to = Vector3.one * endValue;
        scaleItem.StartScale(from, to, time);
    }


    /// <summary>
    /// Clones the template under _rewardRoot and centres the row on the template's position using x
    /// = index * w - (count - 1) * w / 2. With 3 items and a cell width of 100, the items land at
    /// -100, 0 and 100. Clones start inactive until the scale list or QuickFinishAnim shows them.
    /// </summary>
    void _AddItem(int index, BattleDropProperty data)
    {
        SettleItemDataBase settleItemDatabase = new SettleItemDataBase();
        settleItemDatabase.ItemType = BaseCommonItemEnum.Item;
        settleItemDatabase.ItemTemplate = (int)data.ItemID;
        settleItemDatabase.Num = (int)data.ItemCount;


        // Uses the full reward count, so the row is centred only when every entry is added, as
        // _AddRewards does.
        int count = _rewards.Count;
        GameObject obj = NGUITools.AddChild(_rewardRoot, _rewardTemplete);
        obj.name = data.ItemID.ToString();
        float w = _rewardRoot.transform.GetComponent<UIGrid>().cellWidth;
        float x = index * w - ((count - 1f) * w / 2f);
        obj.transform.localPosition = new Vector3(x, 0, 0) + _rewardTemplete.transform.localPosition;
        obj.transform.localScale = Vector3.one;
        obj.gameObject.SetActive(false);
        UISettleAccountRewardTemplate rewardTemplate = obj.GetComponent<UISettleAccountRewardTemplate>();
        rewardTemplate.AddReference();
        rewardTemplate.SetData(settleItemDatabase);
        _Rewardslist.Add(obj);
    }
    /// <summary>
    /// Destroys earlier clones first, so calling this from both _StartRewards and QuickFinishAnim
    /// does not stack duplicates.
    /// </summary>
    void _AddRewards()
    {
        _DestroyRewards();
        for (int i = 0; i < _rewards.Count; i++)
        {
            _AddItem(i, _rewards[i]);
        }
    }
    void _DestroyRewards()
    {
        // Destroys from the end, then clears, leaving the list empty.
        for (int i = _Rewardslist.Count - 1; i >= 0; i--)
        {
            NGUITools.Destroy(_Rewardslist[i].gameObject);
        }
        _Rewardslist.Clear();
    }
    /// <summary>
    /// Shows the level and fills the bar against that level's TeamExp from the level table.
    /// </summary>
    void _SetLevelAndExpValue(int level, long exp)
    {
        _SetLevel(level);
        LevelStruct levelMaxStruct = ViSealedDB<LevelStruct>.Data(level);
        _SetExpProcess((int)exp, levelMaxStruct.TeamExp);
    }
    void _GetStartLevelAndValue(int startLevel, int startValue, int deltaValue, ref int endLevel, ref int endValue)
    {
        _upGradeMethod.GetLowLevelAndValue(startLevel, startValue, deltaValue, out endLevel, out endValue);
    }
    /// <summary>
    /// Loads the ID and TeamExp of every LevelStruct row into _upGradeMethod.
    /// </summary>
    void _InitUpGradeMethod()
    {
        for (int i = 0; i < ViSealedDB<LevelStruct>.Datas.Count; i++)
        {
            _upGradeMethod.SetData(ViSealedDB<LevelStruct>.Datas[i].ID, ViSealedDB<LevelStruct>.Datas[i].TeamExp);
        }
    }


    /// <summary>
    /// Must be called before the animation steps, which read _rewardsData and _rewards. It also
    /// marks the playback started, so IsAnimEnd returns false.
    /// </summary>
    public void StartWinAnim(ClearSpaceResultProperty data)
    {
        _rewardsData = data;
        _rewards = data.BattleDropPropertyList;
        _aminStatus = AnimPlayStatus.Start;
    }
    /// <summary>
    /// Only requests a stop by setting Break; _TryEndAnim acts on it from a step's end callback.
    /// </summary>
    public void EndWinAnim()
    {
        _aminStatus = AnimPlayStatus.Break;
    }
    void _TrueEndWinAnim()
    {
        _aminStatus = AnimPlayStatus.End;
    }
    /// <summary>
    /// Acts only when Break was requested: marks End first, then QuickFinishAnim lays out the final
    /// state.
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
    /// Jumps to the final layout: full values in all three labels and both rows visible in place.
    /// The level bar shows the player's current level and exp rather than the _upGradeMethod
    /// values, and every reward item is rebuilt and shown.
    /// </summary>
    public void QuickFinishAnim()
    {
        _SetJinBi(_rewardsData.RewaredMoney);
        _SetExp(_rewardsData.PlayerExp);
        _SetShengHun(_rewardsData.ServantExp);
        _ResetNormalRewardsList();
        long startExp = Player.LocalPlayer.Property.Exp.Value;
        int startLevel = LocalPlayerControler.Instance.GetLocalServantLevel();
        _SetLevelAndExpValue(startLevel, startExp);
        _expLevelObj.SetActive(true);
        _AddRewards();
        for (int i = 0; i < _Rewardslist.Count; i++)
        {
            _Rewardslist[i].SetActive(true);
        }
    }
    void _SetJinBi(int data)
    {
        _jinBiObj.transform.Find("Label").GetComponent<UILabel>().text =  data.ToString();
    }
    void _SetExp(int data)
    {
        _expObj.transform.Find("Label").GetComponent<UILabel>().text = data.ToString();
    }
    void _SetShengHun(int data)
    {
        _shengHunObj.transform.Find("Label").GetComponent<UILabel>().text = data.ToString();
    }
    /// <summary>
    /// True before any playback, and after the rewards step ends, an empty drop list or a handled
    /// Break.
    /// </summary>
    public bool IsAnimEnd()
    {
        return _aminStatus == AnimPlayStatus.End;
    }
}
