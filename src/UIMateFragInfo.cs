/*
 * Popup that shows a companion's fragment progress. Awake finds its widgets, hides the road
 * template and wires the cover and return buttons to close the popup. SetData fills the title, the
 * count and the fragment icon from a MateCommonInfo.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMateFragInfo : MonoBehaviour
{
    private GameObject _coverBtn;
    private GameObject _returnBtn;
    private GameObject _roadTemplate;
    private UILabel _titleLab;
    private UILabel _cntLab;

    private UISprite _fragIcon;
    private UIGrid _gridRoot;

    List<GameObject> _roads = new List<GameObject>();

    void Awake()
    {
        _coverBtn = transform.Find("Cover").gameObject;
        _returnBtn = transform.Find("Return").gameObject;
        _gridRoot = transform.Find("FragPanel/Root").GetComponent<UIGrid>();
        _titleLab = transform.Find("LabTitle").GetComponent<UILabel>();
        _cntLab = transform.Find("LabCnts").GetComponent<UILabel>();
        _fragIcon = transform.Find("Icon").GetComponent<UISprite>();
        _roadTemplate = transform.Find("RoadTemp").gameObject;
        _roadTemplate.SetActive(false);

        UIEventListener.Get(_coverBtn).onClick = _Close;
        UIEventListener.Get(_returnBtn).onClick = _Close;
    }

    public void SetData(MateCommonInfo info)
    {
        // The title uses UI text 103330 as the format string, with the companion name as {0} and
        // UI text 103331 as {1}.
        _titleLab.text = string.Format(ViSealedDB<UITextStruct>.GetData(103330
            ).Name, info.Name, ViSealedDB<UITextStruct>.GetData(103331).Name);
        // The count reads owned over needed; for example, Frag 7 and Needfrag 20 show "7/20".
        _cntLab.text = string.Format("{0}/{1}", info.Frag, info.Needfrag);
        _fragIcon.spriteName = info.FragIcon;
    }

    private void _Close(GameObject go)
    {
        gameObject.SetActive(false);
    }

    private void _OpenFuBen(GameObject go)
    {
        // Hides this popup first, then closes the companion window and opens the copy window.
        gameObject.SetActive(false);
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MATE);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COPY);
    }
}
