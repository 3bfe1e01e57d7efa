/*
 * One row of the mental combine list: it binds its child widgets once, draws a book's head, name
 * and level, and mirrors the selection flag of the UIMentalCombineItemData it shows. Clicks go to
 * itemClickCallback, except in transition mode, where books above strength level 1 are masked and
 * refuse selection with a notice.
 */
using UnityEngine;

public class UIMentalCombineItem : MonoBehaviour
{
    private UILabel labelName;
    private UICommonItemHeadComponent headComponent;
    private UISprite spriteSelected;
    private UIMentalCombineItemData _data;
    private bool _inited = false;
    private UIMentalCombain.UI_State uiState;
    private GameObject MaskSprite;

    public UIDelegate.Dele<GameObject, UIMentalCombineItem> itemClickCallback;

    /// <summary>
    /// Guarded by _inited, so references and the click handler are bound once however often the
    /// list reuses the row.
    /// </summary>
    public void Init()
    {
        if (!_inited)
        {
            addReference();
            addEventLisntener();
            isSelected = false;
            _inited = true;
        }
    }


    protected void addReference()
    {
        labelName = transform.Find("LabelName").GetComponent<UILabel>();
        spriteSelected = transform.Find("SpriteSelected").GetComponent<UISprite>();
        MaskSprite = transform.Find("MaskSprite").gameObject;
    }

    private void onClick(GameObject go)
    {
        // 转换状态下，等级大于1的心法不可选
        if (uiState == UIMentalCombain.UI_State.MentalTransiton && _data.mentalProperty.StrengthLevel > 1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1385).Name);
            return;
        }
        // 否则调用回调函数点击心法头像
        if (itemClickCallback != null)
        {
            itemClickCallback(go, this);
        }
    }


    protected void addEventLisntener()
    {
        UIEventListener.Get(gameObject).onClick = onClick;
    }




    public UIMentalCombineItemData data
    {
        get
        {
            return _data;
        }
        
    }

    /// <summary>
    /// Moves the onSelect subscription from the previous item to the new one, so a reused row
    /// follows only the item it now shows; initView reads d without a null check.
    /// </summary>
    public void SetData(UIMentalCombineItemData d, UIMentalCombain.UI_State uiState)
    {
        this.uiState = uiState;
        if (_data != null)
        {
            _data.onSelect -= onDataSelect;
        }
        _data = d;
        if (_data != null)
        {
            _data.onSelect += onDataSelect;
        }
        initView();
    }


    private void onDataSelect(UIMentalCombineItemData d)
    {
        // Reads the stored item's flag rather than the argument; both are the same item while the
        // subscription is current.
        isSelected = _data.isSelected;
    }


    protected void initView()
    {
        MaskSprite.SetActive(false);
        // The head component is created under this row on the first draw and reused afterwards.
        if (headComponent == null)
        {
            GameObject obj = UICommonItemHeadComponent.CreateItemGameObject(transform);
            obj.SetActive(true);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            headComponent = obj.GetComponent<UICommonItemHeadComponent>();
        }

        // Same rule as in onClick: in transition mode, books above strength level 1 get the mask.
        if (uiState == UIMentalCombain.UI_State.MentalTransiton && _data.mentalProperty.StrengthLevel > 1)
        {
			MaskSprite.SetActive(true);
        }
        headComponent.SetData(GameItemType.GAME_ITEM_TYPE_MENTAL, _data.mentalBookStruct.ID, true, -1, 1, 0, _data.mentalProperty.StrengthLevel, false, false, 0);
        headComponent.ShowBetterMentalTipView(0);

        labelName.text = _data.mentalBookStruct.Name;
        labelName.Invalidate(false);
        spriteSelected.Invalidate(false);
        headComponent.Invalidate();
        // Syncs the highlight with the item's flag after the view is redrawn.
        isSelected = _data.isSelected;
    }


    /// <summary>
    /// Row-side selection state; setting it only toggles the highlight sprite and does not write
    /// back to the item.
    /// </summary>
    public bool isSelected
    {
        get
        {
            return _selected;
        }
        set
        {
            _selected = value;
            spriteSelected.gameObject.SetActive(_selected);
        }
    }

    private bool _selected = false;

    private MentalBookProperty _targetMbp;
}
