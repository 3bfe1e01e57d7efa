/*
 * Plays the victory header of a cave settlement: the title backdrop unfolds, the title text scales
 * in, the earned stars drop in, and the map's star conditions slide in with filled or empty star
 * icons. AddReference must run first to find the child objects, and StartWinAnim stores the map id
 * and star count that later steps read. Steps chain through end callbacks, but at two points
 * OnCrachEndWithName tells the owner by name which step comes next. The end of the conditions flow
 * sets _aminStatus to End, and QuickFinishAnim snaps every part to its final state.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISettleCaveWinComponent : BaseSubPanelComp
{
    private enum AnimPlayStatus
    {
        Start,
        Break,
        End,
    }
    /// <summary>
    /// Raised after each star finishes scaling.
    /// </summary>
    public UIDelegate.Dele OnCrachEnd;
    /// <summary>
    /// Raised with "_StartFontScale" after the backdrop unfolds and with "_StartStarsCrash" after
    /// the title text lands.
    /// </summary>
    public UIDelegate.Dele<string> OnCrachEndWithName;
    GameObject _titleBG;
    GameObject _titleBGL;
    GameObject _titleBGR;
    GameObject _starsRoot;
    /// <summary>
    /// The three stars in order; the first _starCount of them are the earned ones.
    /// </summary>
    List<GameObject> _starsList = new List<GameObject>();
    List<GameObject> _startBGList = new List<GameObject>();
    GameObject _titleFont;
    GameObject _titleEffect;

    GameObject _conditionTemplete;
    GameObject _conditionsRoot;
    List<GameObject> _conditionsList = new List<GameObject>();

    /// <summary>
    /// Set by StartWinAnim; selects the SpaceStruct whose star conditions are listed.
    /// </summary>
    int _mapID;
    /// <summary>
    /// Number of earned stars. It must not exceed 3, since StartStarsScale and QuickFinishAnim
    /// index _starsList up to it.
    /// </summary>
    int _starCount;
    AnimPlayStatus _aminStatus = AnimPlayStatus.End;
    /// <summary>
    /// Finds fixed child paths, hides everything that animates in later, and destroys condition
    /// rows left from before.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        _titleBG = transform.Find("TopLeft/TitleBG").gameObject;
        _titleBG.SetActive(false);
        _titleBGL = _titleBG.transform.Find("LBG").gameObject;
        _titleBGR = _titleBG.transform.Find("RBG").gameObject;
        _InitStars();
        _InitStarBGs();
        _titleFont = transform.Find("TopLeft/Title/TitleFont").gameObject;
        _titleFont.SetActive(false);
        _titleEffect = transform.Find("TopLeft/Title/TitleEffet").gameObject;
        _titleEffect.SetActive(false);

        _HidetitleEffect();

        _conditionsRoot = transform.Find("TopLeft/ConditionsRoot").gameObject;
        _conditionTemplete = _conditionsRoot.transform.Find("Templete").gameObject;
        _conditionTemplete.SetActive(false);

        _DestroyStarConditions();
    }

    public void StartTitleBG()
    {
        _AnimStep1();
    }
    /// <summary>
    /// Unfolds the backdrop over 0.2 seconds, with _OnFlowIng shaping the side pieces, then
    /// continues with _AnimStep3.
    /// </summary>
    void _AnimStep1()
    {
        _StartObjScale(_titleBG, 0, 1, 0.2f, _AnimStep3, _OnFlowIng);
    }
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
    /// Maps tween progress to side-piece scale: width follows value while height and depth go from
    /// half to full. For example, 0.4 gives (0.4, 0.7, 0.7) and 1 gives (1, 1, 1).
    /// </summary>
    void _OnFlowIng(float value)
    {
        var afteer = value;
        afteer = 0.5f + value / 2;
        _titleBGL.transform.localScale = new Vector3(value, afteer, afteer);
        _titleBGR.transform.localScale = new Vector3(value, afteer, afteer);
    }
    /// <summary>
    /// Unfolding variant: keeps the object at full scale and resets the side pieces to their folded
    /// (0, 0.5, 0.5) shape. It then tweens from (0, 0, 1) to endValue, with ingDele reporting each
    /// step; startValue is not read.
    /// </summary>
    void _StartObjScale(GameObject obj, float startValue, float endValue, float time
        , UIDelegate.Dele voidDele
        , UIDelegate.Dele<float> ingDele)
    {
        obj.transform.localScale = Vector3.one;
        _OnFlowIng(0);
        obj.SetActive(true);
        UIScaleItem scaleItem = UIScaleItemN.Get(obj);
        scaleItem.OnScaleEnd = voidDele;
        Vector3 from = new Vector3(0, 0, 1);
        Vector3 to = Vector3.one * endValue;
        scaleItem.OnScaleIng = ingDele;
        scaleItem.StartScale(from, to, time);
    }
    void _AnimStep3()
    {
        if (_IsBreaking())
        {
            _TryEndAnim();
        }
        else
        {
            _EndAnimStep1();
        }
    }
    public void StartFontScale()
    {
        _StartFontScale();
    }
    /// <summary>
    /// Hands control back to the owner, naming the title text scale as the next step.
    /// </summary>
    void _EndAnimStep1()
    {
        if (OnCrachEndWithName != null)
        {
            OnCrachEndWithName("_StartFontScale");
        }
    }
    /// <summary>
    /// Scales only the earned stars, each from 4x to 1x over 0.4 seconds; with _starCount 0 the
    /// list is empty. When all are done, _EndStarsScale starts the conditions.
    /// </summary>
    public void StartStarsScale()
    {
        HayDebug.LogWarning("StartStarsScale");
        List<GameObject> _startListTemp = new List<GameObject>();
        for (int i = 0; i < _starCount; i++)
        {
            _startListTemp.Add(_starsList[i]);
        }
        ScaleListBase scaleList = StartScaleList.Get(_starsRoot);
        scaleList.OnEnd = _EndStarsScale;
        // Both per-item callbacks play the star sound, and _EndStarIndexScale also raises
        // OnCrachEnd.
        scaleList.OnItemObjEnd = _OnStarItemScaleStart;
        scaleList.OnItemEnd = _EndStarIndexScale;
        scaleList.OnBreakTest = _IsBreaking;
        scaleList.StartScale(_startListTemp, Vector3.one * 4, Vector3.one, 0.4f);
    }
    void _OnStarItemScaleStart(GameObject go)
    {
        HayDebug.LogWarning("_OnStarItemScaleStart");
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[35]);
    }
    void _EndStarIndexScale()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[35]);
        HayDebug.LogWarning("_EndStarIndexScale");
        if (OnCrachEnd != null)
        {
            OnCrachEnd();
        }
    }
    void _EndStarsScale()
    {
        if (_IsBreaking())
        {
            _TryEndAnim();
        }
        else
        {
            _StartFlowConditions(_mapID);
        }
    }
    /// <summary>
    /// Collects the three stars in order and hides them by zero scale rather than deactivation. The
    /// scale list or QuickFinishAnim gives them their size back.
    /// </summary>
    void _InitStars()
    {
        _starsRoot = transform.Find("TopLeft/Stars").gameObject;
        _starsList.Clear();
        GameObject star0 = transform.Find("TopLeft/Stars/Stars0").gameObject;
        GameObject star1 = transform.Find("TopLeft/Stars/Stars1").gameObject;
        GameObject star2 = transform.Find("TopLeft/Stars/Stars2").gameObject;
        _starsList.Add(star0);
        _starsList.Add(star1);
        _starsList.Add(star2);
        _HideStars();
    }
    /// <summary>
    /// The star backdrops stay hidden until the title text lands.
    /// </summary>
    void _InitStarBGs()
    {
        GameObject objBG0 = transform.Find("TopLeft/Stars/Back0").gameObject;
        GameObject objBG1 = transform.Find("TopLeft/Stars/Back1").gameObject;
        GameObject objBG2 = transform.Find("TopLeft/Stars/Back2").gameObject;
        _startBGList.Add(objBG0);
        _startBGList.Add(objBG1);
        _startBGList.Add(objBG2);
        _HideStarBGS();
    }
    void _HideStarBGS()
    {
        for (int i = 0; i < _startBGList.Count; i++)
        {
            _startBGList[i].SetActive(false);
        }
    }
    void _ShowStarBGS()
    {
        for (int i = 0; i < _startBGList.Count; i++)
        {
            _startBGList[i].SetActive(true);
        }
    }
    void _HideStars()
    {
        for (int i = 0; i < _starsList.Count; i++)
        {
            _starsList[i].transform.localScale = new Vector3(0, 0, 0);
        }
    }
    void _StartFontScale()
    {
        _StartObjScale(_titleFont, 4, 1, 0.2f, _EndFontScale);
    }
    /// <summary>
    /// After the title text lands, tells the owner to run the star step and shows the title effect
    /// and star backdrops.
    /// </summary>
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
                OnCrachEndWithName("_StartStarsCrash");
            }
            _ShowTitleEffect();
            _ShowStarBGS();
        }
    }

    void _ShowTitleEffect()
    {
        NGUITools.SetActive(_titleEffect.gameObject, true);
    }
    void _HidetitleEffect()
    {
        NGUITools.SetActive(_titleEffect.gameObject, false);
    }
    /// <summary>
    /// Builds the condition rows, deactivates them and slides each from x = -600 to 0, 45 units
    /// apart, so row 2 sits at y = -90. The end of the flow marks the playback ended.
    /// </summary>
    void _StartFlowConditions(int mapID)
    {
        _AddConditions(mapID);
        List<Vector3> endList = new List<Vector3>();
        List<Vector3> startList = new List<Vector3>();
        for (int i = 0; i < _conditionsList.Count; i++)
        {
            Vector3 startPos = new Vector3(-600, -i * 45, 0);
            Vector3 endPos = new Vector3(0, -i * 45, 0);
            _conditionsList[i].SetActive(false);
            startList.Add(startPos);
            endList.Add(endPos);
        }
        UIFlowListBase flowList = UIFlowListBase.Get(_conditionsRoot);
        flowList.OnBreakTest = _IsBreaking;
        flowList.OnItemStart = _CondtionEnd;
        flowList.OnEnd = _EndConditions;
        flowList.StartFlow(_conditionsList, startList, endList, 0.3f);
    }
    void _EndConditions()
    {
        _TrueEndWinAnim();
    }

    void _CondtionEnd(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29]);
    }
    /// <summary>
    /// Adds one row per StarConditionList entry of the map. With 2 earned stars, rows 0 and 1 get
    /// the filled icon and the rest the empty one.
    /// </summary>
    void _AddConditions(int mapID)
    {
        _DestroyStarConditions();
        SpaceStruct data = ViSealedDB<SpaceStruct>.Data(mapID);
        for (int i = 0; i < data.StarConditionList.Length; i++)
        {
            bool isArrived = i < _starCount;
            _AddSingleCondition(data.StarConditionList[i].ContitionNode1.Data.Name, isArrived);
        }
    }
    /// <summary>
    /// Destroys every condition clone and empties the list, so each rebuild starts clean.
    /// </summary>
    void _DestroyStarConditions()
    {
        for (int i = _conditionsList.Count - 1; i >= 0; i--)
        {
            NGUITools.Destroy(_conditionsList[i].gameObject);
        }
        _conditionsList.Clear();
    }
    /// <summary>
    /// Rows are added in condition order, which the flow and QuickFinishAnim use for their y
    /// positions.
    /// </summary>
    void _AddSingleCondition(string conitionsName, bool isArrived)
    {
        GameObject conditionObject = NGUITools.AddChild(_conditionsRoot, _conditionTemplete);
        conditionObject.SetActive(true);
        conditionObject.transform.Find("Label").GetComponent<UILabel>().text = conitionsName;
        if (isArrived)
        {
            conditionObject.transform.Find("Icon").GetComponent<UISprite>().spriteName = "star";
        }
        else
        {
            conditionObject.transform.Find("Icon").GetComponent<UISprite>().spriteName = "star_bg";
        }
        _conditionsList.Add(conditionObject);
    }

    /// <summary>
    /// Final layout without animation: backdrop and side pieces at full scale, and title text and
    /// effect shown. The earned stars are active at 1x, and the condition rows are rebuilt and
    /// placed at x = 0, 45 units apart.
    /// </summary>
    public void QuickFinishAnim()
    {
        _titleBG.SetActive(true);
        _titleBG.transform.localScale = Vector3.one;
        _ShowStarBGS();
        _ShowTitleEffect();
        _titleBGL.transform.localScale = Vector3.one;
        _titleBGR.transform.localScale = Vector3.one;
        _titleFont.gameObject.SetActive(true);
        _titleFont.transform.localScale = Vector3.one;
        for (int i = 0; i < _starCount; i++)
        {
            _starsList[i].gameObject.SetActive(true);
            _starsList[i].transform.localScale = Vector3.one;
        }
        _AddConditions(_mapID);
        for (int i = 0; i < _conditionsList.Count; i++)
        {
            _conditionsList[i].gameObject.SetActive(true);
            _conditionsList[i].transform.localPosition = new Vector3(0, -i * 45, 0);
        }
    }
    /// <summary>
    /// Must be called before the steps, which read _mapID and _starCount; also marks the playback
    /// started.
    /// </summary>
    public void StartWinAnim(int mapID ,int totalCount)
    {
        _mapID = mapID;
        _starCount = totalCount;
        _aminStatus = AnimPlayStatus.Start;
    }
    /// <summary>
    /// Only sets Break; _TryEndAnim later ends the playback and calls QuickFinishAnim.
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
    /// Acts only when Break was requested: marks End first, then lays out the final state.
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
    /// True before StartWinAnim, after the conditions flow, or after a handled Break.
    /// </summary>
    public bool IsAnimEnd()
    {
        return _aminStatus == AnimPlayStatus.End;
    }
}
