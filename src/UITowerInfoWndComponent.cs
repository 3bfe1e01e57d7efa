/*
 * Shows the details of one tower entry: its name, note and reward items on the right, and in the
 * center a column of StepItem rows, one row per two floors. SetData stores the entry, looks up its
 * SpaceStruct by SpaceID and rebuilds both sides, so AddReference must already have found the
 * labels and grids. The component also drives a BaoXiangRewardInfoComponent: it calls that panel's
 * AddReference, AddEventListener and RemoveEventListener from its own, and hides the panel through
 * the close callback it hands over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITowerInfoWndComponent : BaseWinPanel
{
    CraftSpace space;
    SpaceStruct spaceStruct;
    ReceiveDataActivityProperty receiveDataActivityProperty;

    BaoXiangRewardInfoComponent _rewardInfoComponent;

    UILabel _nameLabel;
    UILabel _decLabel;
    UILabel _curProgressLabel;
    UIGrid Grid;

    GameObject _backBtn;
    GameObject _fightBtn;

    UIGrid _stepGrid;
    StepItem _stepItem;
    List<GameObject> _stepItems = new List<GameObject>();

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        Transform rightChild = transform.Find("AnchorRight");
        Transform centerChild = transform.Find("AnchorCenter");
        Transform topleftChild = transform.Find("AnchorTopLeft");

        _SetAnchorBase(rightChild.gameObject, UIAnchor.Side.TopRight);
        _SetAnchorBase(centerChild.gameObject, UIAnchor.Side.Center);
        _SetAnchorBase(topleftChild.gameObject, UIAnchor.Side.TopLeft);

        _backBtn = topleftChild.Find("BackBtn").gameObject;

        _fightBtn = rightChild.Find("Board/Buttons/FightBtn").gameObject;

        _nameLabel = rightChild.Find("Board/Text/Name").GetComponent<UILabel>();
        _decLabel = rightChild.Find("Board/Text/Dec").GetComponent<UILabel>();
        _curProgressLabel = rightChild.Find("Board/Text/Progress").GetComponent<UILabel>();
        Grid = rightChild.Find("Board/Grid").GetComponent<UIGrid>();

        _stepGrid = centerChild.Find("Panel/Grid").GetComponent<UIGrid>();
        _stepItem = centerChild.Find("Panel/Templete").GetComponent<StepItem>();

        _rewardInfoComponent = centerChild.Find("RewardShow").GetComponent<BaoXiangRewardInfoComponent>();
        // The reward panel's references and close callback are set up here by hand, not by the
        // base class.
        _rewardInfoComponent.AddReference();
        _rewardInfoComponent.SetDele(_CloseBaoxiang);

        transform.localPosition = new Vector3(0, 0, -1000);

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(_fightBtn).onClick = _FightBtnOnClick;
        _rewardInfoComponent.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _rewardInfoComponent.RemoveEventListener();
    }

    #region Init Data
    public void SetData(CraftSpace value)
    {
        space = value;
        spaceStruct = ViSealedDB<SpaceStruct>.Data(space.SpaceID.Value);

        _InitView();
    }

    private void _InitView()
    {
        #region 右侧
        _nameLabel.text = spaceStruct.Name;
        _decLabel.text = spaceStruct.Note;

        // maxStep is the total floor count of the current tower. It decides both the number of
        // rows and which slot gets the final-floor model.
        int maxStep = AllWndInstance.Instance.TowerWndInstance.currentTowerTotalCount();
        int reward = space.CraftValue;
        RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(reward);
        List<GameObject> list = UICommonItemHeadComponent.createItemList(Grid.transform, rewardStruct, true);
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = list[i];
            go.SetActive(true);
            // Each reward item is reset to unit scale and the origin, so the grid's Reposition
            // alone decides where it sits.
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, 0, 0);
        }
        Grid.repositionNow = true;
        Grid.Reposition();
        #endregion

        #region 左侧
        // Rows from an earlier SetData are removed first, so repeated calls do not pile up rows.
        _ClearStepItem();
        // The row count is (maxStep + 1) / 2 with integer division: 7 floors give 4 rows, 6 give
        // 3, and 0 gives none.
        for (int i = 0; i < (maxStep + 1) / 2; i++)
        {
            StepItem item = NGUITools.AddChild(_stepGrid.gameObject, _stepItem.gameObject).GetComponent<StepItem>();
            item.SetData(i, maxStep, space);
            item.gameObject.SetActive(true);
            // Rows are named 9, 8, 7 and so on by row index; past row 9 the names become negative.
            item.gameObject.name = (9 - i).ToString();
            item.SetDele(_ShowBaoXiang);
            _stepItems.Add(item.gameObject);
        }
        _stepGrid.repositionNow = true;
        _stepGrid.enabled = true;
        _stepGrid.Reposition();
        #endregion
    }
    #endregion

    private void _ShowBaoXiang(int index)
    {
        CraftSpace baoxiang = ViSealedDB<CraftSpace>.Data(index);
    }

    /// <summary>
    /// Handed to the reward panel in AddReference, so that panel's background click hides it.
    /// </summary>
    private void _CloseBaoxiang()
    {
        _rewardInfoComponent.Hide();
    }

    /// <summary>
    /// Destroys every row made by the last _InitView and empties the list. With no rows it does
    /// nothing.
    /// </summary>
    private void _ClearStepItem()
    {
        if (_stepItems.Count > 0)
        {
            foreach (GameObject go in _stepItems)
            {
                NGUITools.Destroy(go);
            }
            _stepItems.Clear();
        }
    }

    #region Event Handle
    /// <summary>
    /// Goes back through the parent controller, then plays the click sound.
    /// </summary>
    private void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceEnum.ButtonClick], 150, 1);
    }

    private void _FightBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }
    #endregion

}
