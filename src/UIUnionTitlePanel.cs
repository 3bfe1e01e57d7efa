/*
 * Drives the union list panel: it shows union rows, lets the player search for a union, apply to
 * one, or create one, and sends each choice as a request to the UIUnionWnd instance. Awake wires
 * every button and fills the static texts from the ViSealedDB text table. Both refresh methods
 * first empty the grid container, then start a coroutine that waits 0.1s. The coroutine marks each
 * union as already applied when its FactionID is in the apply list, then passes the resulting
 * UnionInfoStruct list to dragPanel with a per-row callback. isEnterUnion is set from outside and
 * decides which buttons and which last-column header appear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIUnionTitlePanel : MonoBehaviour
{
    public UIInput SearchInput;
    public UIInput UnionIDInput;
    public GameObject SearchUnionBtn;

    public GameObject CreateUnionBtn;

    //一键申请按钮
    public GameObject OneKeyEnterBtn;
    public GameObject OneKeyEnterBtnForGray;
    public UILabel[] HeaderLabels;
    //创建帮派弹窗
    public GameObject CreateUnionPanel;
    public GameObject MakeSureCreateUnionBtn;
    public GameObject QuitCreateUnionPanelBtn;
    public UIInput createUnionNameInput;
    public UIInput publicNoticeInput;
    public UILabel createUnionCostLb;

    [Header("在路人情况下，当前选中申请的帮派")]
    public UIUnionListItemComponent CurrRequestUnionItem;
    [Header("帮派列表，单个条目预设")]
    public UIUnionListItemComponent unionListItems;
    public UIDragPanelOptimise dragPanel;

    public UIGridContainer UnionGridContainer;
    /// <summary>
    /// When this is non-zero after a union list rebuild and the player has no union, the list
    /// scrolls to this index once and the value is reset to 0.
    /// </summary>
    public int CurrSelectedIndexForUnionList = 0;

    [Header("标题栏")]
    public UILabel titleOpLabel;

    /// <summary>
    /// Cached in Awake; MyGameObj fills it lazily if it is read before Awake runs.
    /// </summary>
    private GameObject mGameObj = null;

    /// <summary>
    /// Pairs one union's row data with whether the player has already applied to it, so rows from
    /// search results and from the ranked list both use one item type.
    /// </summary>
    public class UnionInfoStruct
    {
        public FactionRankProperty property;
        public bool isRequest;
        public UnionInfoStruct()
        {
        }
        public UnionInfoStruct(FactionRankProperty property, bool isRequest)
        {
            this.property = property;
            this.isRequest = isRequest;
        }

        /// <summary>
        /// Copies only the listed fields into a new FactionRankProperty; any other field of that
        /// type keeps its default value.
        /// </summary>
        public UnionInfoStruct(FactionProperty property, bool isRequest)
        {
            this.property = new FactionRankProperty()
            {
                FactionName = property.FactionName,
                FactionID = property.FactionID,
                FactionLevel = property.FactionLevel,
                ActiveValue = property.ActiveValue,
                MasterName = property.MasterName,
                MasterShowHeroID = property.MasterShowHeroID,
                MemberCount = property.MemberCount,
                NoticeMessage = property.NoticeMessage,
            };
            this.isRequest = isRequest;
        }
    }

    private void Awake()
    {
        this.mGameObj = this.gameObject;
        UIEventListener.Get(SearchUnionBtn).onClick = SearchUnionBtnOnClick;
        UIEventListener.Get(CreateUnionBtn).onClick = CreateUnionBtnOnClick;
        UIEventListener.Get(MakeSureCreateUnionBtn).onClick = MakeSureCreateUnionBtnOnClick;
        UIEventListener.Get(QuitCreateUnionPanelBtn).onClick = QuitCreateUnionPanelBtnOnClick;

        UIEventListener.Get(OneKeyEnterBtn).onClick = OneKeyEnterBtnOnClick;
        // The gray one-key button does not send a request; it only shows a touch notice.
        UIEventListener.Get(OneKeyEnterBtnForGray).onClick =
            go =>
            {
                var needshow = ViSealedDB<UITextStruct>.GetData(51982).Name;
                // The resident notice window is activated first, so that its instance is ready
                // before ShowMessage is called on it.
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, needshow);
            };

        // Shows the raw creation cost value with no other text around it.
        createUnionCostLb.text = string.Format("{0}", ConstValue.FactionCreateCost.Value);

        // The create dialog starts hidden and is opened only through CreateUnionBtn.
        HideCreateUnionPanel();
        //各个列表的标题
        InitHeaderLabels();
        //特殊文本处理
        SomeTextHandle();
    }
    //一些静态的文本处理 
    private void SomeTextHandle()
    {
        // These paths are relative to the parent transform, so this panel must stay a sibling of
        // the Dialogs node; Transform.Find returns null for a path that is not there.
        var label1 = transform.parent
            .Find("Dialogs/MakerSureCreateUnion/BG/Label1").GetComponent<UILabel>();
        var label2 = transform.parent
            .Find("Dialogs/MakerSureCreateUnion/BG/Label2").GetComponent<UILabel>();
        var label3 = transform.parent
            .Find("Dialogs/MakerSureCreateUnion/BG/Label3").GetComponent<UILabel>();
        var label4 = transform.parent
            .Find("Dialogs/MakerSureCreateUnion/BG/Label4").GetComponent<UILabel>();
        label1.text = ViSealedDB<UITextStruct>.GetData(51951).Name;
        label2.text = ViSealedDB<UITextStruct>.GetData(51952).Name;
        label3.text = ViSealedDB<UITextStruct>.GetData(51953).Name;
        label4.text = ViSealedDB<UITextStruct>.GetData(51954).Name;
    }
    //展示按钮逻辑
    private void OneKeyEnterBtnDisplayHandle(bool needshow)
    {
        // The active button and the gray button are toggled in opposite states, so at most one of
        // them shows; the gray one may be unassigned.
        OneKeyEnterBtn.SetActive(needshow);
        if (this.OneKeyEnterBtnForGray != null)
        {
            OneKeyEnterBtnForGray.SetActive(!needshow);
        }
    }

    //标题栏根据标题j判断显示策略
    private void InitHeaderLabels()
    {
        // The header texts are written only when exactly five labels are assigned; any other count
        // leaves the labels unchanged.
        if (HeaderLabels.Length == 5)
        {
            HeaderLabels[0].text = ViSealedDB<UITextStruct>.GetData(51900).Name;
            HeaderLabels[1].text = ViSealedDB<UITextStruct>.GetData(51901).Name;
            HeaderLabels[2].text = ViSealedDB<UITextStruct>.GetData(51902).Name;
            HeaderLabels[3].text = ViSealedDB<UITextStruct>.GetData(51903).Name;
            HeaderLabels[4].text = ViSealedDB<UITextStruct>.GetData(51904).Name;
        }
        this.SearchInput.defaultText = ViSealedDB<UITextStruct>.GetData(51906).Name;
    }

    /// <summary>
    /// Read by ShowPanel and by both refresh methods; this class never sets it.
    /// </summary>
    public bool isEnterUnion { get; set;}
    private void showActiveLable()
    {
        if (HeaderLabels.Length == 5)
        {
            // The fifth header label switches between two texts; this one is used once the player
            // has joined.
            HeaderLabels[4].text = ViSealedDB<UITextStruct>.GetData(51904).Name;
        }
    }
    private void showOperationLabel()
    {
        if (HeaderLabels.Length == 5)
        {
            HeaderLabels[4].text = ViSealedDB<UITextStruct>.GetData(51905).Name;
        }
    }
    /// <summary>
    /// Before joining, the apply-to-all and create buttons are shown and the last column takes the
    /// operation header; AfterEnterUnionStyleBtn hides both and restores the other header.
    /// </summary>
    private void BeforeEnterUnionStyleBtn()
    {
        OneKeyEnterBtn.SetActive(true);
        this.OneKeyEnterBtnForGray.SetActive(false);
        CreateUnionBtn.SetActive(true);
        showOperationLabel();
    }

    private void AfterEnterUnionStyleBtn()
    {
        OneKeyEnterBtn.SetActive(false);
        this.OneKeyEnterBtnForGray.SetActive(false);
        CreateUnionBtn.SetActive(false);
        showActiveLable();
    }

    //路人查找帮派
    public void RefreshSearchUnionList(List<FactionProperty> list, List<FactionApplyProperty> FactionApplyPropertyList)
    {
        // The apply-to-all button shows only when the player has not joined and the list is
        // non-empty; an empty list shows the gray button instead.
        if (!this.isEnterUnion)
        {
            bool needshow = list.Count > 0;
            this.OneKeyEnterBtnDisplayHandle(needshow);
        }
        // The grid is emptied right away, before the delayed rebuild starts.
        this.UnionGridContainer.controlList.Clear();
        this.UnionGridContainer.MaxCount = 0;
        StartCoroutine(DelayRefreshSearchUnionList(list, FactionApplyPropertyList));
    }

    System.Collections.IEnumerator DelayRefreshSearchUnionList(List<FactionProperty> list, List<FactionApplyProperty> FactionApplyPropertyList)
    {
        yield return new WaitForSeconds(0.1f);
        List<UnionInfoStruct> infos = new List<UnionInfoStruct>();
        // For each union, the loop scans the apply list; a match adds an applied entry and breaks,
        // which leaves j below Count. For example, IDs [5,7] with applications [7] give 5
        // unapplied (j reaches 1, which equals Count) and 7 applied, so each union gets one entry,
        // in list order.
        for (int i = 0; i < list.Count; i++)
        {
            int j = 0;
            for (j = 0; j < FactionApplyPropertyList.Count; ++j)
            {
                if (list[i].FactionID == FactionApplyPropertyList[j].FactionID)
                {
                    infos.Add(new UnionInfoStruct(list[i], true));
                    break;
                }
            }

            if (j == FactionApplyPropertyList.Count)
            {
                infos.Add(new UnionInfoStruct(list[i], false));
            }
        }
        if (infos != null)
        {
            UIUnionWnd.GameUnionTypeEnum currentType = UIUnionWnd.GameUnionTypeEnum.Game_Union_Type_SearchUnion;
            // The list type name is passed so that dragPanel can tell search results from the
            // ranked list.
            this.dragPanel.Begin<UnionInfoStruct>(infos, this._OnRefreshSearchUnionItemCallback, 4, currentType.ToString());
        }
    }
    /// <summary>
    /// Data of any other type is ignored; the hasUnion flag tells the row how to show its controls.
    /// </summary>
    void _OnRefreshSearchUnionItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIUnionListItemComponent item = go.GetComponent<UIUnionListItemComponent>();
        if (dataElement is UnionInfoStruct)
        {
            item.SetData((UnionInfoStruct)dataElement, AllWndInstance.Instance.UIUnionWndInstance.hasUnion);
        }
    }

    //帮派列表
    public void RefreshUnionList(List<FactionRankProperty> list, List<FactionApplyProperty> FactionApplyPropertyList)
    {
        if (!this.isEnterUnion)
        {
            bool needshow = list.Count > 0;
            this.OneKeyEnterBtnDisplayHandle(needshow);
        }
        this.UnionGridContainer.controlList.Clear();
        this.UnionGridContainer.MaxCount = 0;
        // The coroutine starts only while the panel is active in the hierarchy, since Unity cannot
        // start coroutines on an inactive object; otherwise the grid stays empty until the next
        // refresh.
        if (this.MyGameObj.activeInHierarchy) StartCoroutine(DelayRefreshUnionList(list, FactionApplyPropertyList));
    }

    System.Collections.IEnumerator DelayRefreshUnionList(List<FactionRankProperty> list, List<FactionApplyProperty> FactionApplyPropertyList)
    {
        yield return new WaitForSeconds(0.1f);
        List<UnionInfoStruct> infos = new List<UnionInfoStruct>();
        for (int i = 0; i < list.Count; i++)
        {
            int j = 0;
            for (j = 0; j < FactionApplyPropertyList.Count; ++j)
            {
                if (list[i].FactionID == FactionApplyPropertyList[j].FactionID)
                {
                    infos.Add(new UnionInfoStruct(list[i], true));
                    break;
                }
            }

            if (j == FactionApplyPropertyList.Count)
            {
                infos.Add(new UnionInfoStruct(list[i], false));
            }
        }
        // The list is handed to dragPanel only when both input lists are non-null.
        if (list != null && FactionApplyPropertyList != null)
        {
            UIUnionWnd.GameUnionTypeEnum currentType = UIUnionWnd.GameUnionTypeEnum.Game_Union_TYPE_Union;
            this.dragPanel.Begin<UnionInfoStruct>(infos, this._OnRefreshUnionItemCallback, 4, currentType.ToString());
            if(!AllWndInstance.Instance.UIUnionWndInstance.hasUnion)
            {
                // A further 0.2s wait comes before the saved index is scrolled to, and resetting
                // the index afterwards makes the scroll happen once.
                yield return new WaitForSeconds(0.2f);
                if (this.CurrSelectedIndexForUnionList != 0)
                {
                    dragPanel.ForceScroll(this.CurrSelectedIndexForUnionList);
                    this.CurrSelectedIndexForUnionList = 0;

                }
            }
        }
    }

    void _OnRefreshUnionItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        UIUnionListItemComponent item = go.GetComponent<UIUnionListItemComponent>();
        if (dataElement is UnionInfoStruct)
        {
			// Unlike search rows, ranked rows are told their position in the scroll view.
			item.theIndexInScrollView = index;
            item.SetData((UnionInfoStruct)dataElement, AllWndInstance.Instance.UIUnionWndInstance.hasUnion);
        }
    }

    //回调
    void OneKeyEnterBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.UIUnionWndInstance.RequestOneKeyJoinUnion();
    }

    void SearchUnionBtnOnClick(GameObject go)
    {
        if (this.SearchInput != null)
        {
            // The search box text is sent unchanged as the search key.
            AllWndInstance.Instance.UIUnionWndInstance.RequestFindUnionByKey(SearchInput.value);
        }
    }

    void CreateUnionBtnOnClick(GameObject go)
    {
        ShowCreateUnionPanel();
    }

    void MakeSureCreateUnionBtnOnClick(GameObject go)
    {
        if(this.createUnionNameInput != null)
        {
            // Only the name input is sent with the create request.
            AllWndInstance.Instance.UIUnionWndInstance.RequestCreateUnion(this.createUnionNameInput.value);
        }
    }

    void QuitCreateUnionPanelBtnOnClick(GameObject go)
    {
        HideCreateUnionPanel();
    }

    //show/hide
    public void ShowPanel()
    {
        // The panel is activated first, then the button layout is chosen from isEnterUnion.
        this.MyGameObj.SetActive(true);
        if (isEnterUnion)
        {
            AfterEnterUnionStyleBtn();
        }
        else if (!isEnterUnion)
        {
            BeforeEnterUnionStyleBtn();
        }

    }

    public void HidePanel()
    {
        this.MyGameObj.SetActive(false);
    }

    public void HideCreateUnionPanel()
    {
        if (this.CreateUnionPanel != null)
        {
            CreateUnionPanel.SetActive(false);
        }
    }

    void ShowCreateUnionPanel()
    {
        if (this.CreateUnionPanel != null)
        {
            // The dialog texts are reloaded from the text table each time it opens, not only in
            // Awake.
            this.SomeTextHandle();
            CreateUnionPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Returns the cached GameObject, filling the cache on first use if Awake has not run yet.
    /// </summary>
    public GameObject MyGameObj
    {
        get
        {
            if (this.mGameObj == null)
            {
                this.mGameObj = this.gameObject;
            }
            return this.mGameObj;
        }
    }
}
