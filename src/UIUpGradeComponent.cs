/*
 * Shows the fragment progress for upgrading a mate and checks upgrade requests. AddReference finds
 * the labels, icon, progress bar and Return button, and must run before AddEventListener, which
 * wires Return to the upgrade handler. SetData by id fetches the mate info, fills the title, count
 * text and progress bar, and refreshes the tip marker; package changes repeat this with the stored
 * id. An upgrade click that passes its checks raises OnChangedSuccessed and OnEffectedFinished for
 * listeners.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 布偶，神像升级组件
/// </summary>
public class UIUpGradeComponent : UIRoleBoardLeftBase
{
    public UIDelegate.Dele OnChangedSuccessed;
    public UIDelegate.Dele OnEffectedFinished;

    private GameObject _coverBtn;
    private GameObject _returnBtn;
    private GameObject _roadTemplate;

    private UILabel _titleLab;
    private UILabel _cntLab;
    private UISprite _fragIcon;
    private UIGrid _gridRoot;
    private UIDampTemplate _fragRoot;

    private List<GameObject> _roads = new List<GameObject>();

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_returnBtn).onClick = _UpGradeBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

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
        _returnBtn = transform.Find("Return").gameObject;
        _gridRoot = transform.Find("FragPanel/Root").GetComponent<UIGrid>();
        _titleLab = transform.Find("LabTitle").GetComponent<UILabel>();
        _cntLab = transform.Find("LabCnts").GetComponent<UILabel>();
        _fragIcon = transform.Find("Icon").GetComponent<UISprite>();
        _roadTemplate =  transform.Find("RoadTemp").gameObject;

        _roadTemplate.SetActive(false);

        _fragRoot = transform.Find("FragRoot").GetComponent<UIDampTemplate>();
        _fragRoot.AddReference();
    }

    public override void SetData(ulong id)
    {
        base.SetData(id);

        MateCommonInfo info = _GetMateCommonInfo(id);
        SetData(info);
        _SetEnableTags();
    }

    public void SetData(MateCommonInfo info)
    {
        _titleLab.text = string.Format("{0}{1}", info.Name, _GetTextName(77));//升级
        // Shows owned over needed fragments, e.g. 3 of 5 as "3/5"; the progress bar uses the same
        // two values.
        _cntLab.text = string.Format("{0}/{1}", info.Frag, info.Needfrag);
        _fragRoot.SetMaxValue(info.Needfrag);
        _fragRoot.SetValue(info.Frag);
        _fragIcon.spriteName = info.FragIcon;
    }

    private void _Close(GameObject go)
    {
        gameObject.SetActive(false);
    }

    private void _OpenFuBen(GameObject go)
    {
        gameObject.SetActive(false);
        // Hides this component before asking the HUD to open the copy window.
        AllWndInstance.Instance.MainMenuInstance.HudComp.OpenWnd(WndModuleDefine.WNDMODULE.WND_COPY);
    }

    protected override void _OnPackageChanged()
    {
        base._OnPackageChanged();
        SetData(_id);
        _SetEnableTags();
    }

    private void _UpGradeBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        MateCommonInfo info = _GetMateCommonInfo(_id);
        // The quality cap is checked first, so a mate at max quality gets that message even when
        // fragments are also short.
        if (info.Quality >= AllWndInstance.Instance.MateInstance.MaxQuality)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(79));//已达到最高品质
            return;
        }

        if (info.Frag < info.Needfrag)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(80));//碎片不足
            return;
        }

        // _ShowUpStateEffect first calls _HideUpStateEffect, so OnEffectedFinished fires once
        // right away, then OnChangedSuccessed, and once more after one second through Invoke.
        _ShowUpStateEffect();
        // Invoke finds the method by its name string, so renaming _HideUpStateEffect silently
        // stops the delayed call.
        Invoke("_HideUpStateEffect", 1.0f);
    }

    private void _ShowUpStateEffect()
    {
        _HideUpStateEffect();
        if (OnChangedSuccessed != null)
        {
            OnChangedSuccessed();
        }
    }

    private void _HideUpStateEffect()
    {
        if (OnEffectedFinished != null)
        {
            OnEffectedFinished();
        }
           
    }

    private void _SetEnableTags()
    {
        // The TipPoint marker under the Return button is shown exactly when _IsCanUpGrade returns
        // true.
        _returnBtn.transform.Find("TipPoint").gameObject.SetActive(_IsCanUpGrade());
    }

}
