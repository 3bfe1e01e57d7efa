using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Chapter splash: shows the SplashStruct lines of a chapter one after another on the
/// "Anchors/SplashText" label, each for its PeriodDelay in seconds, then closes itself, clears
/// InChapterMovie (the battle settlement waits on it) and calls the end callback. The lines run
/// on the game's dispatcher object, which lives as long as the game.
/// </summary>
public class UISplashWnd : ViewController
{
    public bool InChapterMovie = false;

    private List<SplashStruct> _lines = new List<SplashStruct>();
    private UIDelegate.Dele _onEnd;
    private int _playID = 0;        // a new SetData stops the lines of the one before
    private UILabel _textLabel;

    public UISplashWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void AddReference()
    {
        Transform textTransform = WndRootGameobject.transform.Find("Anchors/SplashText");
        _textLabel = textTransform != null ? textTransform.GetComponent<UILabel>() : null;
    }

    public void SetData(int chapterID, UIDelegate.Dele onEnd = null)
    {
        _onEnd = onEnd;
        _lines.Clear();
        List<SplashStruct> all = ViSealedDB<SplashStruct>.Datas;
        for (int i = 0; i < all.Count; i++)
        {
            if (all[i] != null && all[i].ChapterID == chapterID)
            {
                _lines.Add(all[i]);
            }
        }
        _playID++;
        cGameChiefDispatcher.Instance.MainRoot.GetComponent<cGameChiefDispatcherHelper>().StartCoroutine(_Play(_playID));
    }

    private IEnumerator _Play(int playID)
    {
        for (int i = 0; i < _lines.Count; i++)
        {
            if (playID != _playID)
            {
                yield break;
            }
            if (_textLabel != null)
            {
                _textLabel.text = _lines[i].SplashText;
            }
            yield return new WaitForSeconds(_lines[i].PeriodDelay);
        }
        if (playID != _playID)
        {
            yield break;
        }
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPLASH_WND);
        InChapterMovie = false;
        UIDelegate.Dele onEnd = _onEnd;
        _onEnd = null;
        if (onEnd != null)
        {
            onEnd();
        }
    }
}
