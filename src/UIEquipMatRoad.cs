/*
 * A popup that shows a strengthen material's name and icon. Clicking either the background cover
 * or the return button hides the popup. Data arrives through SetData, which the strengthen panel
 * calls after opening the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEquipMatRoad : MonoBehaviour
{
    GameObject _coverBtn;
    GameObject _returnBtn;
    GameObject _roadTemplate;

    UILabel _titleLab;
    UISprite _matIcon;
    UIGrid _gridRoot;

    List<GameObject> _roads = new List<GameObject>();

    void Awake()
    {
        _coverBtn = transform.Find("Backg/Cover").gameObject;
        _returnBtn = transform.Find("Return").gameObject;
        _gridRoot = transform.Find("MatPanel/Root").GetComponent<UIGrid>();
        _titleLab = transform.Find("Item/LabName").GetComponent<UILabel>();
        _matIcon = transform.Find("Item/Icon").GetComponent<UISprite>();
        _roadTemplate = transform.Find("RoadTemp").gameObject;
        _roadTemplate.SetActive(false);

        UIEventListener.Get(_coverBtn).onClick = _Close;
        UIEventListener.Get(_returnBtn).onClick = _Close;
    }

    public void SetData(StrengMat info)
    {
        _titleLab.text = string.Format("{0}", info.MatName);
        _matIcon.spriteName = info.MatIcon;
    }

    void _Close(GameObject go)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides this popup, closes the equipment window and brings up the resident copy window, in
    /// that order.
    /// </summary>
    void _OpenFuBen(GameObject go)
    {
        gameObject.SetActive(false);
        cWndManager.Instance.CloseWnd(WndModuleDefine.WNDMODULE.WND_EQUIP);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COPY);
    }
}
