/*
 * One obtain-source row in the tracking window, built from a LootNode that points either to a
 * space or to a system feature. SetData stores the node and controller, wires the track and sweep
 * buttons, and calls initView. initView fills the labels, greys the track button when the target
 * is not open and, for spaces, shows sweep buttons, star ratings and the daily entries left in
 * elite spaces. For an open elite space it subscribes to that space's TodayEnterCount so the row
 * redraws when entries change. Track and sweep clicks are forwarded to the item-track window
 * instance.
 */
using System;
using UnityEngine;

public class UITrackJumpItemComponent : MonoBehaviour
{
    [SerializeField]
    private GameObject TrackBtn;
    [SerializeField]
    private UILabel NameLabel;
    [SerializeField]
    private UILabel DescLabel;
    [SerializeField]
    private UILabel TipLabel;
    [SerializeField]
    private GameObject SweepBtn;
    [SerializeField]
    private GameObject SweepGreyBtn;
    [SerializeField]
    private GameObject StarContainer;
    private LootNode trackNode;
    private ViewController controler;
    /// <summary>
    /// Holds the track button's sprite name as first seen, so a redraw can undo greying applied by
    /// an earlier initView.
    /// </summary>
    private string trackBtnSpriteName;
    private ViAsynCallback<ViReceiveDataNode, object> _TodayEnterCountCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Ends any earlier subscription before attaching, so repeated initView calls from the callback
    /// itself never stack handlers. Nothing is attached when the player has no record for the
    /// space.
    /// </summary>
    public void addPropertyListener()
    {
        this.removePropertyListener();
        ReceiveDataEliteSpaceProperty eliteSpaceRecordBySpaceId = LocalPlayerControler.Instance.GetEliteSpaceRecordBySpaceId((uint) this.trackNode.LootValue);
        if (eliteSpaceRecordBySpaceId != null)
        {
            eliteSpaceRecordBySpaceId.TodayEnterCount.CallbackList.Attach(this._TodayEnterCountCallback, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._TodayEnterCountUpdatedCallback));
        }
    }

    public void AddEventListener()
    {
        UIEventListener.Get(this.TrackBtn).onClick = new UIEventListener.VoidDelegate(this.OnTrackBtnClick);
        // The sweep buttons are optional in the prefab; both route to the same handler.
        if (this.SweepBtn != null)
        {
            UIEventListener.Get(this.SweepBtn).onClick = new UIEventListener.VoidDelegate(this.OnSweepBtnClick);
        }
        if (this.SweepGreyBtn != null)
        {
            UIEventListener.Get(this.SweepGreyBtn).onClick = new UIEventListener.VoidDelegate(this.OnSweepBtnClick);
        }
    }

    private void initView()
    {
        UISprite trackBtnBackground = this.TrackBtn.transform.Find("Background").GetComponent<UISprite>();
        // Captured only once, on the first call; every later call restores that sprite before the
        // greying rules below run.
        if (this.trackBtnSpriteName == null)
        {
            this.trackBtnSpriteName = trackBtnBackground.spriteName;
        }
        trackBtnBackground.spriteName = this.trackBtnSpriteName;
        if (this.SweepBtn != null)
        {
            this.SweepBtn.SetActive(false);
        }
        if (this.SweepGreyBtn != null)
        {
            this.SweepGreyBtn.SetActive(false);
        }
        if (this.StarContainer != null)
        {
            this.StarContainer.SetActive(false);
        }
        this.TipLabel.gameObject.SetActive(false);
        if (this.trackNode.LootType.Value == (int)LootType.LOOT_TYPE_SPACE)
        {
            SpaceStruct space = ViSealedDB<SpaceStruct>.Data(trackNode.LootValue);
            // A record with ID 0 counts as a missing space; the ID is logged and the whole row is
            // hidden.
            if (space.ID == 0)
            {
                HayDebug.LogError("关卡不存在::::::" + this.trackNode.LootValue);
                base.gameObject.SetActive(false);
                return;
            }
            bool isElite = space.FightSpaceType.Value == (int)SpaceType.ELITE_SPACE;
            // Space names are split on the middle dot. For example, "A·B" puts B in NameLabel and
            // A in DescLabel, with A shown as-is for elite spaces and formatted through a text
            // entry otherwise. A name without a dot fills both labels.
            string[] nameParts = space.Name.Split(new char[] { '·' });
            if (nameParts.Length > 1)
            {
                this.NameLabel.text = nameParts[1];
                if (isElite)
                {
                    this.DescLabel.text = nameParts[0];
                }
                else
                {
                    this.DescLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(0x733).Name, nameParts[0]);
                }
            }
            else
            {
                this.NameLabel.text = space.Name;
                this.DescLabel.text = space.Name;
            }
            bool isOpen = LocalPlayerControler.Instance.IsSpaceOpen((uint) this.trackNode.LootValue, false);
            if (!isOpen)
            {
                this.TipLabel.gameObject.SetActive(true);
                // For a closed space, the tip is placed 10 units right of the description's end
                // and the track button switches to the HuiSeAnNiu96 sprite.
                this.TipLabel.transform.localPosition = new Vector3(this.DescLabel.transform.localPosition.x + this.DescLabel.width + 10f, this.TipLabel.transform.localPosition.y, this.TipLabel.transform.localPosition.z);
                this.TrackBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu96";
            }
            else if (isElite)
            {
                // Entries left equal ChallengeTimes minus today's entries, clamped at 0. For
                // example, 3 allowed with 1 used appends "(2/3)". With no record, the full count
                // is shown.
                int challengeTimes = space.ChallengeTimes;
                ReceiveDataEliteSpaceProperty eliteSpaceRecordBySpaceId = LocalPlayerControler.Instance.GetEliteSpaceRecordBySpaceId((uint) space.ID);
                if (eliteSpaceRecordBySpaceId != null)
                {
                    challengeTimes -= eliteSpaceRecordBySpaceId.TodayEnterCount.Value;
                }
                challengeTimes = Math.Max(0, challengeTimes);
                this.DescLabel.text = this.DescLabel.text + string.Format("({0}/{1})", challengeTimes, space.ChallengeTimes);
                this.addPropertyListener();
            }
            // Sweep buttons appear only when both exist in the prefab and the space is an elite or
            // battle space; the grey one is used when the space is closed.
            if ((this.SweepGreyBtn != null) && (this.SweepBtn != null))
            {
                if ((space.FightSpaceType.Value == (int)SpaceType.ELITE_SPACE) || (space.FightSpaceType.Value == (int)SpaceType.BATTLE_SPACE))
                {
                    if (!isOpen)
                    {
                        this.SweepGreyBtn.SetActive(true);
                    }
                    else
                    {
                        this.SweepBtn.SetActive(true);
                    }
                    // Stars are shown only for spaces with IsBigSpace above zero. The three
                    // sprites Star_0 to Star_2 use Xing for each earned star and XingQuSe for the
                    // rest, so 2 stars light Star_0 and Star_1.
                    if ((this.StarContainer != null) && (space.IsBigSpace > 0))
                    {
                        this.StarContainer.transform.localPosition = new Vector3(this.NameLabel.transform.localPosition.x + this.NameLabel.width + 10f, this.StarContainer.transform.localPosition.y, this.StarContainer.transform.localPosition.z);
                        this.StarContainer.SetActive(true);
                        int stars = LocalPlayerControler.Instance.GetStars((uint) space.ID, false);
                        for (int i = 0; i < 3; i++)
                        {
                            UISprite star = this.StarContainer.transform.Find("Star_" + i).GetComponent<UISprite>();
                            if (i < stars)
                            {
                                star.spriteName = "Xing";
                            }
                            else
                            {
                                star.spriteName = "XingQuSe";
                            }
                        }
                    }
                }
            }
        }
        else if (this.trackNode.LootType.Value == (int)LootType.LOOT_TYPE_SYSTEM)
        {
            TaskDirectType_LevelLimitType_Pair pair = ViSealedDB<TaskDirectType_LevelLimitType_Pair>.Data(trackNode.LootValue);
            this.NameLabel.text = pair.Name;
            this.DescLabel.text = pair.Note;
            // A system row only greys the track button when the feature is closed; the button
            // stays clickable.
            if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen((LevelLimitType) pair.LevelLimitType.Value, false))
            {
                this.TrackBtn.transform.Find("Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu96";
            }
        }
        // A positive HideTrackBtn hides the track button for either loot type.
        this.TrackBtn.SetActive(this.trackNode.HideTrackBtn <= 0L);
    }

    private void OnSweepBtnClick(GameObject go)
    {
        // Reads the tracked data from the window instance's Comp, so it needs that component to
        // exist when the button is clicked.
        AllWndInstance.Instance.LevelInfoWndInstance.SetTrackData(AllWndInstance.Instance.UIItemTrackWndInstance.Comp.data, WndModuleDefine.WNDMODULE.WND_None);
        AllWndInstance.Instance.UIItemTrackWndInstance.SweetSpace((uint) this.trackNode.LootValue, 1, AllWndInstance.Instance.UIItemTrackWndInstance, 1);
    }

    private void OnTrackBtnClick(GameObject go)
    {
        AllWndInstance.Instance.UIItemTrackWndInstance.TrackSystem(this.trackNode, this.controler);
    }

    public void removePropertyListener()
    {
        this._TodayEnterCountCallback.End();
    }

    public void RemoveEventListener()
    {
        this.removePropertyListener();
    }

    public void SetData(LootNode value, ViewController controler)
    {
        this.trackNode = value;
        this.controler = controler;
        this.AddEventListener();
        this.initView();
    }

    /// <summary>
    /// Fires when the elite space's entry count changes and redraws the entire row.
    /// </summary>
    private void _TodayEnterCountUpdatedCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        this.initView();
    }
}
