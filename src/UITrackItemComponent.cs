/*
 * Shows one drop source as a row with two labels and a jump button. The source is either a story
 * space or a game module. SetData stores the loot node and controller, then initView fills the
 * labels and greys every active widget when the source is not yet open. The button hands the node
 * to the item-track window. init must run before SetData, because it finds the labels and wires
 * the button.
 */
using UnityEngine;

public class UITrackItemComponent : MonoBehaviour
{
    private LootNode trackNode;

    private GameObject TrackBtn;
    private UILabel TrackLabel1;
    private UILabel TrackLabel2;

    private ViewController controler;

    public void init()
    {
        TrackBtn = transform.Find("TrackBtn").gameObject;
        TrackLabel1 = transform.Find("TrackLabel1").GetComponent<UILabel>();
        TrackLabel2 = transform.Find("TrackLabel2").GetComponent<UILabel>();
        AddEventListener();
    }
    public void AddEventListener() {
        UIEventListener.Get(TrackBtn).onClick = OnTrackBtnClick;
    }
    public void RemoveEventListener() {

    }

    public void SetData(LootNode value, ViewController controler) 
    {
        this.trackNode = value;
        this.controler = controler;
        initView();
    }
    private void initView() {
        // LootValue holds a space ID or a module table ID, chosen by LootType; other loot types
        // leave the row unchanged.
        if (trackNode.LootType.Value == (int)trackType.TRACK_JUMP_2_SPACE)
        {
            SpaceStruct spaceStruct = ViSealedDB<SpaceStruct>.Data(trackNode.LootValue);
            // A table lookup with ID 0 means no such space, so the row is hidden.
            if (spaceStruct.ID == 0)
            {
                gameObject.SetActive(false);
                return;
            }
            bool isEliteSpace = false;
            StorySpaceStruct storySpaceStruct = AllWndInstance.Instance.LevelChapterWndInstance.GetStoryStructBySpaceId(spaceStruct.ID, out isEliteSpace);
            // With no story entry the labels keep their earlier text.
            if (storySpaceStruct != null)
            {
                TrackLabel1.text = storySpaceStruct.Name;
                TrackLabel2.text = spaceStruct.Name;
                TrackLabel2.transform.localPosition = new Vector3(TrackLabel2.transform.localPosition.x, -50f, TrackLabel2.transform.localPosition.z);

                bool check = LocalPlayerControler.Instance.IsSpaceOpen((uint)trackNode.LootValue, true);
                Color color = new Color(1.0f, 1.0f, 1.0f);
                if (!check)
                {
                    color = new Color(0.5f, 0.5f, 0.5f);
                }
                // Without includeInactive only active widgets are recoloured; grey 0.5 marks a
                // locked source.
                UIWidget[] widgets = gameObject.transform.GetComponentsInChildren<UIWidget>();
                foreach (var widget in widgets)
                {
                    widget.color = color;
                }
                // Elite spaces add remaining attempts for today. Example: ChallengeTimes 3 with 5
                // entries gives max(0, -2) = 0, shown as "(0/3)".
                if (isEliteSpace)
                {
                    int remainCount = spaceStruct.ChallengeTimes;
                    var record = LocalPlayerControler.Instance.GetEliteSpaceRecordBySpaceId((uint)spaceStruct.ID);
                    if (null != record)
                    {
                        remainCount -= record.TodayEnterCount.Value;
                    }
                    remainCount = Mathf.Max(0, remainCount);
                    TrackLabel1.text += string.Format("({0}/{1})", remainCount, spaceStruct.ChallengeTimes);
                }
            }
        } else if (trackNode.LootType.Value == (int)trackType.TRACK_JUMP_2_MODULE) {
            TaskDirectType_LevelLimitType_Pair trackModule = ViSealedDB<TaskDirectType_LevelLimitType_Pair>.Data(trackNode.LootValue);
            TrackLabel1.text = trackModule.Name;
            TrackLabel2.text = trackModule.Note;
            bool check = AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen((LevelLimitType)trackModule.LevelLimitType.Value, false);
            Color color = new Color(1.0f, 1.0f, 1.0f);
            if (!check)
            {
                color = new Color(0.5f, 0.5f, 0.5f);
            }
            UIWidget[] widgets = gameObject.transform.GetComponentsInChildren<UIWidget>();
            foreach (var widget in widgets)
            {
                widget.color = color;
            }
        }
    }

    private void OnTrackBtnClick(GameObject go) {
        // Inside the equip master window the parent controller is passed, so the jump goes through
        // that window and not through the nested one.
        if (controler.GetParent() != null && controler.GetParent() == AllWndInstance.Instance.UIEquipMasterWndInstance) {
            AllWndInstance.Instance.UIItemTrackWndInstance.TrackSystem(trackNode, controler.GetParent());
        } else {
            AllWndInstance.Instance.UIItemTrackWndInstance.TrackSystem(trackNode, controler);
        }
    }
}
