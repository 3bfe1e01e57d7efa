/*
 * Plays the boss warning effect. AddReference caches the "FX_BossWarning" object and its "Words"
 * child, then hides both. BossWaring replays the two effects and starts the "boss" background
 * track through SoundManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBossAppearComponent : BaseSubPanelComp
{
    private GameObject _bgObj;

    private GameObject _windObj;

    private GameObject _fontsRoot;

    private GameObject _fontsTempRoot;

    private GameObject _font;
    private GameObject _fX_BossWarning;
    private GameObject _wordsObj;

    private List<GameObject> _fontsTempObj = new List<GameObject>();

    private List<GameObject> _fontsList = new List<GameObject>();

    public float LastTime = 1.5f;

    public float ShadeTime = 1f;

    public float FlowTime = 0.5f;

    public float DelayTime = 0.5f;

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

        _fX_BossWarning = transform.Find("FX_BossWarning").gameObject;
        _wordsObj = transform.Find("FX_BossWarning/Words").gameObject;

        // The effects start hidden, so they appear only when BossWaring runs.
        _InitEffects();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// 暗化场景,显示字体特效
    /// </summary>
    public void BossWaring()
    {
        _Init();
        _StartBG();

        SoundManager.Instance.PlayBG("boss", 1f);
    }

    private void _InitEffects()
    {
        _fX_BossWarning.gameObject.SetActive(false);
        _wordsObj.SetActive(false);
        _wordsObj.transform.localScale = Vector3.one;
    }

    private void _PlayEffects()
    {
        // Switching the object off and on again restarts its effects even if it is already active.
        _fX_BossWarning.SetActive(false);
        _fX_BossWarning.SetActive(true);

        _wordsObj.SetActive(false);
        // Scale is reset before reactivation so each run starts at unit scale, whatever an earlier
        // run left behind.
        _wordsObj.transform.localScale = Vector3.one;
        _wordsObj.SetActive(true);
    }

    private void _StartBG()
    {

        _PlayEffects();
    }

    private void _Init()
    {
    }
}
