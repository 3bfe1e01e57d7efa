/*
 * Shows one formation slot of the tower team. SetData stores a servant template ID, with 0 meaning
 * empty, and redraws. initView unlocks the slot when the player's level reaches the
 * CraftPosUnLockList entry at pos. It shows the lock, tip and add icon to match, and for a filled
 * slot builds a hero head once and gives it a drag-drop component tied to pos. A click on a locked
 * slot shows the unlock level; on an open slot it asks the tower window to open the formation
 * window for that slot.
 */
using UnityEngine;

public class UITowerFormationCellComponent : MonoBehaviour {
    [SerializeField]
    public int pos;
    [SerializeField]
    private GameObject AddIcon;
    [SerializeField]
    private GameObject HeadContainer;
    [SerializeField]
    private GameObject LockIcon;
    [SerializeField]
    private GameObject DuiZhangSprite;
    /// <summary>
    /// 开放等级
    /// </summary>
    [SerializeField]
    private UILabel TipLabel;

    private UICommonItemHeadComponent headComponent;
    private UITowerFormationCellDragDropComponent dragDropComponent;

    [HideInInspector]
    public bool isOpen;
    [HideInInspector]
    public int servantTemplateId;

    void Awake() {
    }

    public void SetData(int servantTemplateId) {
        this.servantTemplateId = servantTemplateId;
        initView();
    }

    void initView() {
        int openLevel = ConstValue.CraftPosUnLockList.Value[pos];
        isOpen = Player.LocalPlayer.Property.Level.Value >= openLevel;
        if(!isOpen) {
            LockIcon.SetActive(true);
            TipLabel.gameObject.SetActive(true);
            TipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1319).Name, openLevel);
        } else {
            LockIcon.SetActive(false);
            TipLabel.gameObject.SetActive(false);
        }

        // The add icon appears only on an empty, unlocked slot; it reads LockIcon, which was set
        // just above.
        AddIcon.SetActive(servantTemplateId == 0 && !LockIcon.activeSelf);

        if(servantTemplateId > 0) {
            HeadContainer.SetActive(true);
            // The head is built once and reused on later SetData calls, with only its data
            // refreshed.
            if(headComponent == null) {
                GameObject itemGameObject = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
                itemGameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                itemGameObject.transform.localPosition = new Vector3(0, 0, 0);
                headComponent = itemGameObject.transform.GetComponent<UICommonItemHeadComponent>();
            }
            ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantTemplateId);
            headComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, servantTemplateId, true, -1, 1, receiveDataServantInPlayerProperty.HeroStar.Value, receiveDataServantInPlayerProperty.HeroLevel.Value, false, false, 0);
            headComponent.EnableBoxCollider(true);
            // The drag component is reused if present and always given this slot's pos. Renaming
            // the head lets a drop on it be recognized as a drop on this cell.
            dragDropComponent = headComponent.gameObject.GetComponent<UITowerFormationCellDragDropComponent>();
            if(dragDropComponent == null) {
                dragDropComponent = headComponent.gameObject.AddComponent<UITowerFormationCellDragDropComponent>();
            }
            dragDropComponent.initData(pos);
            headComponent.gameObject.name = "UICommonItemHeadComponent";
        } else {
            HeadContainer.SetActive(false);
        }
    }

    void OnClick() {
        // The unlock level is checked again here instead of trusting isOpen, which only changes on
        // SetData.
        int openLevel = ConstValue.CraftPosUnLockList.Value[pos];
        if(Player.LocalPlayer.Property.Level.Value < openLevel) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(105880).Name, openLevel));
            return;
        }

        AllWndInstance.Instance.TowerEntranceWndInstance.Comp.openForamtionWnd(pos);
    }
}
