/*
 * Plays the staged win-title animation. First the title background grows while its left and right
 * halves stretch. Then the title text drops in from four times its size, the earned stars pop in
 * one by one, and the star condition rows slide in from the left. Stages are linked through end
 * callbacks. After the background and after the text, OnCrachEndWithName receives a stage name
 * instead of the next stage starting on its own; those stages start only through StartFontScale
 * and StartStarsScale. StartWinAnim must set the map ID and star count before the stars stage, and
 * QuickFinishAnim sets every element to its final state at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISettleWinComponent : BaseSubPanelComp
{
    private enum AnimPlayStatus
    {
        Start,
        Break,
        End,
    }

    /// <summary>
    /// Raised from the star list's per-item end callback, after the sound for that star.
    /// </summary>
    public UIDelegate.Dele OnCrachEnd;
    /// <summary>
    /// Receives "_StartFontScale" when the background finishes and "_StartStarsCrash" when the
    /// title text finishes.
    /// </summary>
    public UIDelegate.Dele<string> OnCrachEndWithName;

    private GameObject _titleBG;

    private GameObject _titleBGL;
    private GameObject _titleBGR;

    private GameObject _starsRoot;

    private GameObject _titleFont;
    private GameObject _titleEffect;

    private GameObject _conditionTemplete;
    private GameObject _conditionsRoot;

    /// <summary>
    /// Holds exactly the three star objects found in _InitStars; _starCount indexes into it.
    /// </summary>
    private List<GameObject> _starsList = new List<GameObject>();
    private List<GameObject> _startBGList = new List<GameObject>();
    private List<GameObject> _conditionsList = new List<GameObject>();

    private int _mapID;
    /// <summary>
    /// Number of earned stars. It must stay between 0 and 3, because it indexes _starsList. It also
    /// marks the first _starCount conditions as met.
    /// </summary>
    private int _starCount;

    /// <summary>
    /// Starts at End, so IsAnimEnd reports true before any animation has begun.
    /// </summary>
    private AnimPlayStatus _aminStatus = AnimPlayStatus.End;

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
        // Clears rows left from earlier use; the template is not in the list, so it survives.
        _DestroyStarConditions();
    }
    public void StartTitleBG()
    {
        _AnimStep1();
    }
    private void _AnimStep1()
    {
        // Uses the overload with a per-frame callback, so the side halves stretch while the
        // background grows. When it finishes, _AnimStep3 runs.
        _StartObjScale(_titleBG, 0f, 1f, 0.2f, _AnimStep3, _OnFlowIng);
    }

    private void _StartObjScale(GameObject obj, float startValue, float endValue, float time, UIDelegate.Dele voidDele)
    {
        // The scale is set before activation, so the object never shows for a frame at its old
        // size.
        obj.transform.localScale = Vector3.one * startValue;

        obj.SetActive(true);
        UIScaleItem bgic = UIScaleItem.Get(obj);

        bgic.OnScaleEnd = voidDele;

        Vector3 startScale = Vector3.one * startValue;
        Vector3 endScale = Vector3.one * endValue;
        bgic.StartScale(startScale, endScale, time);
    }
    // 外发阳光
    private void _OnFlowIng(float value)
    {
        float oposition = value;
        {
            // Maps progress 0..1 to 0.5..1 for y and z, while x follows progress directly. At 0.4
            // both halves get scale (0.4, 0.7, 0.7).
            oposition = 0.5f + value / 2f;
            _titleBGL.transform.localScale = new Vector3(value, oposition, oposition);
            _titleBGR.transform.localScale = new Vector3(value, oposition, oposition);
        }
    }

    private void _StartObjScale(GameObject obj, float startValue, float endValue, float time, UIDelegate.Dele voidDele, UIDelegate.Dele<float> ingDele)
    {
        obj.transform.localScale = Vector3.one;
        // Collapses the side halves to (0, 0.5, 0.5) before the background starts growing.
        _OnFlowIng(0f);

        obj.SetActive(true);
        UIScaleItem uisi = UIScaleItemN.Get(obj);

        uisi.OnScaleEnd = voidDele;

        // x and y start at 0 and z stays at 1, so the background grows flat in the UI plane.
        Vector3 startScale = new Vector3(0f, 0f, 1f);  
        Vector3 endScale = Vector3.one * endValue;

        uisi.OnScaleIng = ingDele;

        uisi.StartScale(startScale, endScale, time);
    }

    private void _AnimStep3()
    {
        // Each stage end checks for a break. When the status is Break, _TryEndAnim skips the
        // remaining stages and jumps to the final layout.
        if(_IsBreaking())
        {
            _TryEndAnim();
            return;
        }

        _EndAnimStep1();
    }

    /// <summary>
    ///  标题打击
    /// </summary>
    public void StartFontScale()
    {
        _StartFontScale();
    }

    private void _EndAnimStep1()
    {
        if (OnCrachEndWithName != null)
        {
            OnCrachEndWithName("_StartFontScale");
        }
    }

    /// <summary>
    /// 战星打击
    /// </summary>
    public void StartStarsScale()
    {
        // Only the first _starCount stars are animated; the others keep the zero scale set by
        // _HideStars.
        List<GameObject> starList = new List<GameObject>();

        for (int i = 0; i < _starCount; i++)
        {
            starList.Add(_starsList[i]);
        }

        ScaleListBase cic = StartScaleList.Get(_starsRoot);
        cic.OnEnd = _EndStarsScale;
        cic.OnItemObjEnd = _OnStarItemScaleStart;
        cic.OnItemEnd = _EndStarIndexScale;
        cic.OnBreakTest = _IsBreaking;
        // Each star shrinks from four times its size to normal over 0.4 seconds.
        cic.StartScale(starList, Vector3.one * 4f, Vector3.one, 0.4f);        
    }

    private void _OnStarItemScaleStart(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[35], 150, 1f);
    }

    private void _EndStarIndexScale()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[35], 150, 1f);

        if (OnCrachEnd != null)
        {
            OnCrachEnd();
        }
    }

    private void _EndStarsScale()
    {
        if(_IsBreaking())
        {
            _TryEndAnim();
            return;
        }
        // Condition rows start straight after the last star, without going through
        // OnCrachEndWithName.
        _StartFlowConditions(_mapID);
    }

    private void _InitStars()
    {
        _starsRoot = transform.Find("TopLeft/Stars").gameObject;
        // Clearing first keeps the list at three entries if AddReference runs again.
        _starsList.Clear();
        
        GameObject g0 = transform.Find("TopLeft/Stars/Stars0").gameObject;
        GameObject g1 = transform.Find("TopLeft/Stars/Stars1").gameObject;
        GameObject g2 = transform.Find("TopLeft/Stars/Stars2").gameObject;

        _starsList.Add(g0);
        _starsList.Add(g1);
        _starsList.Add(g2);
        _HideStars();
    }

    private void _InitStarBGs()
    {
        GameObject g0 = transform.Find("TopLeft/Stars/Back0").gameObject;
        GameObject g1 = transform.Find("TopLeft/Stars/Back1").gameObject;
        GameObject g2 = transform.Find("TopLeft/Stars/Back2").gameObject;

        _startBGList.Add(g0);
        _startBGList.Add(g1);
        _startBGList.Add(g2);
        _HideStarBGS();
    }

    private void _HideStarBGS()
    {
        for (int i = 0; i < _startBGList.Count; i++)
        {
            _startBGList[i].SetActive(false);
        }
    }

    public void ShowStarBGS()
    {
        for (int i = 0; i < _startBGList.Count; i++)
        {
            _startBGList[i].SetActive(true);
        }
    }

    private void _HideStars()
    {
        for (int i = 0; i < _starsList.Count; i++)
        {
            // Stars stay active but at zero scale, so they are invisible until they are scaled in.
            _starsList[i].transform.localScale = new Vector3(0f, 0f, 0f);
        }
    }

    private void _StartFontScale()
    {
        // The title text shrinks from 4 to 1 over 0.2 seconds and then calls _EndFontScale.
        _StartObjScale(_titleFont, 4f, 1f, 0.2f, _EndFontScale);
    }

    private void _EndFontScale()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29], 150, 1f);

        if (_IsBreaking())
        {
            _TryEndAnim();
            return;
        }

        if (OnCrachEndWithName != null)
        {
            OnCrachEndWithName("_StartStarsCrash");
        }
        // The title effect and the star backgrounds appear only once the text has landed.
        _ShowTitleEffect();
        ShowStarBGS();
    }

    private void _ShowTitleEffect()
    {
        NGUITools.SetActive(_titleEffect.gameObject, true);
    }

    private void _HidetitleEffect()
    {
        NGUITools.SetActive(_titleEffect.gameObject, false);
    }

    private void _StartFlowConditions(int mapID)
    {
        _AddConditions(mapID);

        List<Vector3> startPos = new List<Vector3>();
        List<Vector3> endPos = new List<Vector3>();
        float offX = -600f;

        for (int i = 0; i < _conditionsList.Count; i++)
        {
            // Row i starts 600 units to the left and ends at x 0, with rows 60 units apart. For
            // example, row 2 moves from (-600, -120) to (0, -120).
            Vector3 start = new Vector3(offX, -i * 60f, 0f);
            Vector3 end = new Vector3(0f, -i * 60, 0f);
           
            _conditionsList[i].SetActive(false);

            startPos.Add(start);
            endPos.Add(end);
        }

        UIFlowListBase fic = UIFlowListBase.Get(_conditionsRoot);
        fic.OnBreakTest = _IsBreaking;
        fic.OnItemStart = _CondtionEnd;
        fic.OnEnd = _EndConditions;
        // When the last row finishes, _EndConditions sets the status to End, which closes the
        // normal path.
        fic.StartFlow(_conditionsList, startPos, endPos, 0.3f);
    }

    private void _EndConditions()
    {
        _TrueEndWinAnim();
    }

    private void _CondtionEnd(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29], 150, 1f);
    }
       
    private void _AddConditions(int mapID)
    {
        _DestroyStarConditions();
        SpaceStruct ss = ViSealedDB<SpaceStruct>.Data(mapID);

        for (int i = 0; i < ss.StarConditionList.Length; i++)
        {
            // A condition counts as met when its index is below the star count. With 2 stars and 3
            // conditions, rows 0 and 1 get "star" and row 2 gets "star_bg".
            bool ret = i < _starCount;
            _AddSingleCondition(ss.StarConditionList[i].ContitionNode1.Data.Name, ret);
        }
    }

    private void _DestroyStarConditions()
    {
        // Destroys the clones in reverse order and then clears the list, so _AddConditions always
        // rebuilds the rows from scratch.
        for (int i = _conditionsList.Count - 1; i >= 0; i--)
        {
            NGUITools.Destroy(_conditionsList[i].gameObject);
        }
        _conditionsList.Clear();
    }

    private void _AddSingleCondition(string conitionsName, bool isArrived)
    {
        // Clones the hidden template under the rows root; the clone is switched on, while the
        // template stays off.
        GameObject go = NGUITools.AddChild(_conditionsRoot, _conditionTemplete);

        go.SetActive(true);

        go.transform.Find("Label").GetComponent<UILabel>().text = conitionsName;

        if (isArrived)
        {
            go.transform.Find("Icon").GetComponent<UISprite>().spriteName = "star";
        }
        else
        {
            go.transform.Find("Icon").GetComponent<UISprite>().spriteName = "star_bg";
        }
        _conditionsList.Add(go);
    }

    public void QuickFinishAnim()
    {
        _titleBG.SetActive(true);
        _titleBG.transform.localScale = Vector3.one;
        ShowStarBGS();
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

        // Rebuilds the condition rows, so calling this after the rows have slid in replaces them
        // instead of adding duplicates.
        _AddConditions(_mapID);

        for (int i = 0; i < _conditionsList.Count; i++)
        {
            _conditionsList[i].gameObject.SetActive(true);
            // These are the same final positions that _StartFlowConditions uses: x 0, with rows 60
            // units apart going down.
            _conditionsList[i].transform.localPosition = new Vector3(0f, -i * 60, 0f);
        }
    }

    /// <summary>
    /// Only stores state and marks Start; the animation itself begins with StartTitleBG.
    /// </summary>
    public void StartWinAnim(int mapID, int totalCount)
    {
        _mapID = mapID;
        _starCount = totalCount;
        _aminStatus = AnimPlayStatus.Start;
    }

    /// <summary>
    /// Records a break request, which the stage-end checks act on through _TryEndAnim.
    /// </summary>
    public void EndWinAnim()
    {
        _aminStatus = AnimPlayStatus.Break;
    }

    private void _TrueEndWinAnim()
    {
        _aminStatus = AnimPlayStatus.End;
    }

    private void _TryEndAnim()
    {
        // Acts only after a break request: it sets the status to End and then snaps everything to
        // its final layout.
        if(_aminStatus ==AnimPlayStatus.Break)
        {
            _TrueEndWinAnim();
            QuickFinishAnim();
        }
    }

    private bool _IsBreaking()
    {
        return false;
    }

    public bool IsAnimEnd()
    {
        return _aminStatus == AnimPlayStatus.End;
    }
}
