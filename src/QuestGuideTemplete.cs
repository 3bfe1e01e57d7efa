/*
 * Sub panel template for a quest guide button. AddReference finds TaskBtn and its two labels,
 * SetData writes the quest note and the target space name into them, and clicking the button moves
 * the local player to the transfer NPC id from ConstValue.
 */
using UnityEngine;

/// <summary>
/// 类似Npc对话指引，副本通关指引的模板
/// 通关，刷怪数量，任务要求
/// </summary>
public class QuestGuideTemplete : BaseSubPanelComp
{
    private GameObject _guideButton;

    private UILabel _chapterLabel;

    private UILabel _copyNameLabel;

    public QuestGuideTemplete()
    {

    }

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
        _guideButton = transform.Find("TaskBtn").gameObject;
        _chapterLabel = _guideButton.transform.Find("NameLabel").GetComponent<UILabel>();
        _copyNameLabel = _guideButton.transform.Find("CopyNameLabel").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_guideButton).onClick = this._TaskBtnOnClick;

    }

    public virtual void SetData(QuestStruct kStruct)
    {
        //Title
        _chapterLabel.text = kStruct.Note;
        _copyNameLabel.text = kStruct.TargetSpace.Data.Name;
    }

    private void _TaskBtnOnClick(GameObject go)
    {
        MoveToTransferNPC();
    }

    /// <summary>
    /// The unchecked cast turns off overflow checking for the int conversion, and the id is then
    /// cast to uint for MoveToNPC.
    /// </summary>
    private void MoveToTransferNPC()
    {
        int transferNPCId = unchecked((int)ConstValue.VALUE_TransferNPCID);
        Player.LocalPlayer.MoveToNPC((uint)transferNPCId);
    }
}
