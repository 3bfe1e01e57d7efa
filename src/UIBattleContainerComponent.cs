/*
 * Drives a three-row star-condition panel for ordinary battles, filled from LevelDataCensus star
 * descriptions. init caches the rows and collapse button, then builds the view. Rows without a
 * description are hidden. Every frame, Update recolours each row's star from the live settle and
 * condition checks. For SocietyWar maps, the visible descriptions go to the union fight window and
 * this panel hides itself. The collapse button toggles the extra rows.
 */
using UnityEngine;

public class UIBattleContainerComponent: UnityEngine.MonoBehaviour {
    private UILabel StarLabel;
    private GameObject DownBtn;
    private GameObject Task0;
    private GameObject Task1;
    private GameObject Task2;
    public bool spreadOut = true;
    private SpaceStruct _spaceStruct;

    public virtual void init() {
        StarLabel = transform.Find("AssetStar/StarLabel").GetComponent<UILabel>();
        DownBtn = transform.Find("DownBtn").gameObject;
        Task0 = transform.Find("Task0").gameObject;
        Task1 = transform.Find("Task1").gameObject;
        Task2 = transform.Find("Task2").gameObject;
        // A flipped Y scale is the button's "expanded" look, matching spreadOut starting as true.
        DownBtn.transform.localScale = new Vector3(1, -1, 1);
        // Both rows are switched on first so that initTaskView's activeSelf checks reflect only
        // whether a description exists.
        Task1.SetActive(true); Task2.SetActive(true);
        AddEventListener();
        initView();
    }
    
    public void AddEventListener() {
        UIEventListener.Get(DownBtn).onClick = OnDownBtnClick;
    }
    public void RemoveEventListener() {
        _spaceStruct = null;
    }
    public void initView() {
        UpdateStarLabel();
        initTaskView();
        // This must come after initTaskView, because the SocietyWar branch reads the row
        // visibility that initTaskView sets.
        _spaceStruct = ViSealedDB<SpaceStruct>.Data(cGameChiefDispatcher.MapID);
        if (_spaceStruct != null && _spaceStruct.FightSpaceType.Value == (int)AllEnum.LevelType.SocietyWar)
        {
            string[] StrTask;
            // activeInHierarchy also needs every parent to be active. If this container is
            // inactive, both checks fail and only one description is sent.
            if (Task2.activeInHierarchy)
            {
                StrTask = new string[3];
                StrTask[0] = LevelDataCensus.Instance.GetStarDes(0);
                StrTask[1] = LevelDataCensus.Instance.GetStarDes(1);
                StrTask[2] = LevelDataCensus.Instance.GetStarDes(2);
            }
            else if (Task1.activeInHierarchy)
            {
                StrTask = new string[2];
                StrTask[0] = LevelDataCensus.Instance.GetStarDes(0);
                StrTask[1] = LevelDataCensus.Instance.GetStarDes(1);
            }
            else
            {
                StrTask = new string[1];
                StrTask[0] = LevelDataCensus.Instance.GetStarDes(0);
            }
            AllWndInstance.Instance.UIUnionCopyFightWndInstance.AllConditionLbHandle(StrTask);
            Task0.SetActive(false); Task1.SetActive(false); Task2.SetActive(false);
            DownBtn.SetActive(false);
        }
    }
    public void UpdateStarLabel() {
    }

    /// <summary>
    /// Collapsing turns Task0's background on and moves Task2 onto Task0's position. Expanding puts
    /// Task2 back at its fixed place.
    /// </summary>
    private void OnDownBtnClick(GameObject go) {
        spreadOut = !spreadOut;
        if (spreadOut)
        {
            DownBtn.transform.localScale = new Vector3(1, -1, 1);
            // Expanding re-shows each row whose extra description exists. Otherwise only
            // the button flips.
            if (LevelDataCensus.Instance.GetStarDes(1) != null)
            {
                Task0.transform.Find("bg").gameObject.SetActive(false);
                Task1.SetActive(true);
                Task2.SetActive(LevelDataCensus.Instance.GetStarDes(2) != null);
                Task2.transform.localPosition = new Vector3(-265, -90, 0);
            }
            
        }
        else
        {            
            DownBtn.transform.localScale = new Vector3(1, 1, 1);
            Task0.transform.Find("bg").gameObject.SetActive(true);
            Task1.SetActive(false); Task2.SetActive(false);
            Task2.transform.localPosition = this.Task0.transform.localPosition;
        }
    }

    public void CmpTask(bool rewardStar) {
    }
    /// <summary>
    /// Refreshes the star sprites every frame, whether or not the rows are visible.
    /// </summary>
    public void Update()
    {
        updateTaskView();
    }
    public void updateTaskView()
    {
        // _spaceStruct is null until initView runs and again after RemoveEventListener, and either
        // case stops the per-frame refresh.
        if (_spaceStruct != null)
        {
            if (_spaceStruct.FightSpaceType.Value == (int)AllEnum.LevelType.SocietyWar) return;
            //获得第一个星
            if (LevelConditionManager.IsSettle)
                Task0.transform.Find("Stars/Star0").GetComponent<UISprite>().spriteName = "Xing";
            else
                Task0.transform.Find("Stars/Star0").GetComponent<UISprite>().spriteName = "XingQuSe";
            //获得第二个星
            if (LevelDataCensus.Instance.GetStarActure(_spaceStruct.StarConditionList[0].ContitionNode2))
                Task1.transform.Find("Stars").transform.Find("Star0").GetComponent<UISprite>().spriteName = "Xing";
            else
                Task1.transform.Find("Stars/Star0").GetComponent<UISprite>().spriteName = "XingQuSe";
            //获得第三个星
            if (LevelDataCensus.Instance.GetStarActure(_spaceStruct.StarConditionList[0].ContitionNode3))
                Task2.transform.Find("Stars/Star0").GetComponent<UISprite>().spriteName = "Xing";
            else
                Task2.transform.Find("Stars/Star0").GetComponent<UISprite>().spriteName = "XingQuSe";
        }
    }
    /// <summary>
    /// Fills each row's label from its star description. A null description hides that row, and a
    /// hidden Task2 is parked on Task0's spot.
    /// </summary>
    void initTaskView() {
        Task0.transform.Find("NameLabel").GetComponent<UILabel>().text = LevelDataCensus.Instance.GetStarDes(0);
        if (LevelDataCensus.Instance.GetStarDes(1) != null){
            Task1.transform.Find("NameLabel").GetComponent<UILabel>().text = LevelDataCensus.Instance.GetStarDes(1);
        }else{
            Task1.SetActive(false);
        }
        if (LevelDataCensus.Instance.GetStarDes(2) != null){            
            Task2.transform.Find("NameLabel").GetComponent<UILabel>().text = LevelDataCensus.Instance.GetStarDes(2);
        }else{
            Task2.SetActive(false);
            Task2.transform.localPosition = this.Task0.transform.localPosition;
        }
        // With only the first condition present, its star icons and the collapse button are
        // hidden, leaving a plain background row.
        if (!Task1.activeSelf && !Task2.activeSelf)
        {
            Task0.transform.Find("Stars").gameObject.SetActive(false);
            Task0.transform.Find("bg").gameObject.SetActive(true);
            DownBtn.SetActive(false);
        }
    }
    public void hideTaskView() {
    }
}
