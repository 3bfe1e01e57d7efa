/*
 * Difficulty picker panel. AddReference finds the close button, the row template and the grid, and
 * moves the panel to z -1000. Each Show clears the grid and adds one copy of the template per
 * ActivitySpace in data, handing each copy its index, its entry and this panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIActivityDifficultyWndComponent : BaseWinPanel
{

    private List<ActivitySpace> data;

    private GameObject _closeBtn;

    private GameObject DifficultyPrefab;

    private UIGrid Grid;

    public UIActivityDifficultyWndComponent()
    {  
    }

    public override void Show()
    {
        base.Show();
        initView();
    }

    public override void Hide()
    {
        base.Hide();
    }

    
    public override void AddReference()
    {
        base.AddReference();

        _closeBtn = (transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject);
        DifficultyPrefab = transform.Find("AnchorCenter/DifficultyPrefab").gameObject;
        Grid = transform.Find("AnchorCenter/DifficultyPanel/Grid").gameObject.GetComponent<UIGrid>();

        // Sets the panel's local z to -1000.
        transform.localPosition = new Vector3(0, 0, -1000);    
    }
    
    public override  void AddEventListener()
    {
        base.AddEventListener();
        //Close Button
        UIEventListener.Get(_closeBtn).onClick = _BackBtnOnClick;
    }
    
    public override  void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(List<ActivitySpace> value)
    {
        data = value;
    }

    /// <summary>
    /// initview
    /// </summary>
    void initView()
    {
        int count = Grid.gameObject.transform.childCount;
        for (int i = count - 1; i > -1; i--)
        {
            GameObject child = (Grid.gameObject.transform.GetChild(i)).gameObject;
            NGUITools.Destroy(child);
        }

        // data must be set through SetData before Show; an empty list leaves the grid with no
        // rows.
        for (int i = 0; i < data.Count; i++)
        {
            GameObject go = NGUITools.AddChild(Grid.gameObject, DifficultyPrefab);
            go.SetActive(true);

            UIDifficultyComponent difficulty = go.GetComponent<UIDifficultyComponent>();

            // The row template may already carry the component. init runs only when the component
            // is added here.
            if (difficulty == null)
            {
                difficulty = go.AddComponent<UIDifficultyComponent>();
                difficulty.init();
            }
            difficulty.SetData(i, data[i],this);
        }

        Grid.repositionNow = true;
        Grid.Reposition();
    }

    void _BackBtnOnClick(GameObject go)
    {
        // Plays the UI sound, closes the panel, then returns the parent controller to its previous
        // view.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
        _ClientClose();
        _GetController().GetParent().Back();
    }

}
