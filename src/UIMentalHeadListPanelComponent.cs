using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scrollable list of the player's servants on the mind power screen (a UIDragPanelOptimise on
/// this object). Each row shows the hero's icon ("Icon") and a "Tip" mark when a book of that
/// servant can be improved; a click shows the servant's books. "SelectView" marks the servant
/// shown. The list is ordered by level (highest first) and then by template id.
/// </summary>
public class UIMentalHeadListPanelComponent : MonoBehaviour
{
    private UIDragPanelOptimise _dragPanel;
    private GameObject _selectView;
    private List<ReceiveDataServantInPlayerProperty> _servants = new List<ReceiveDataServantInPlayerProperty>();
    private int _selectedID = 0;

    public void init()
    {
        _dragPanel = GetComponent<UIDragPanelOptimise>();
        Transform select = transform.Find("SelectView");
        _selectView = select != null ? select.gameObject : null;
    }

    public void RemoveEventListener()
    {
    }

    public void InitMentalHeadList()
    {
        _servants.Clear();
        foreach (var node in Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            if (node.Property.TemplateID.Value != 0)
            {
                _servants.Add(node.Property);
            }
        }
        _servants.Sort(_Compare);
        if (_dragPanel != null)
        {
            _dragPanel.Begin<ReceiveDataServantInPlayerProperty>(_servants, _OnRefreshItemCallback, 9, 0);
        }
    }

    /// <summary>
    /// Orders the list again; the list keeps its own order (level, then template id) whatever
    /// sort the servant screen uses.
    /// </summary>
    public void UpdateSortView(int sortType)
    {
        InitMentalHeadList();
    }

    public void UpdateSelectedView(int templateID)
    {
        _selectedID = templateID;
        if (_selectView != null)
        {
            _selectView.SetActive(false);
        }
        if (_dragPanel != null)
        {
            _dragPanel.ExChangeGCGameObjectAndUpdateData(false, true);
        }
    }

    public void UpdateRedTipView()
    {
        if (_dragPanel != null)
        {
            _dragPanel.ExChangeGCGameObjectAndUpdateData(false, true);
        }
    }

    private int _Compare(ReceiveDataServantInPlayerProperty a, ReceiveDataServantInPlayerProperty b)
    {
        int byLevel = b.HeroLevel.Value.CompareTo(a.HeroLevel.Value);
        if (byLevel != 0)
        {
            return byLevel;
        }
        return a.TemplateID.Value.CompareTo(b.TemplateID.Value);
    }

    private void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ReceiveDataServantInPlayerProperty servant = (ReceiveDataServantInPlayerProperty)dataElement;
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(servant.TemplateID.Value);
        Transform icon = go.transform.Find("Icon");
        if (icon != null)
        {
            icon.GetComponent<UISprite>().spriteName = hero.IconName;
        }
        Transform tip = go.transform.Find("Tip");
        if (tip != null)
        {
            tip.gameObject.SetActive(AllWndInstance.Instance.MentalWndInstance.hasTip(
                LocalPlayerControler.Instance.GetServantProperty(servant.ID.Value)));
        }
        if ((int)servant.TemplateID.Value == _selectedID && _selectView != null)
        {
            _selectView.transform.parent = go.transform;
            _selectView.transform.localPosition = Vector3.zero;
            _selectView.SetActive(true);
        }
        UIEventListener.Get(go).parameter = (int)servant.TemplateID.Value;
        UIEventListener.Get(go).onClick = _OnHeadClick;
    }

    private void _OnHeadClick(GameObject go)
    {
        int templateID = (int)UIEventListener.Get(go).parameter;
        AllWndInstance.Instance.MentalWndInstance.SetData(templateID);
    }
}
