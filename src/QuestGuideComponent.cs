/*
 * Quest guide panel built on the top-right anchor object inherited from BaseWindow. AddReference
 * finds the guide button, its labels and icon, and a QuestGuideTemplete child, and passes
 * reference and listener setup on to that template. Clicking the guide button looks up the NPC
 * registered for the Copy type and moves the local player to it. Hiding the panel also hides the
 * template, and _SetNPCTalkGuide and _SetCopyTaskGuide switch a quest between the button view and
 * the template view.
 */
using UnityEngine;

public class QuestGuideComponent : BaseWindow
{
    private GameObject _guideBtn;

    private GameObject _buttonRoot;

    private UILabel _npcNameLabel;
    private UILabel _copyNameLabel;

    private UISprite _npcIcon;

    private QuestGuideTemplete _commonTaskTemplete;

    private int _starsShaderLevel = 2990;

    public QuestGuideComponent()
    {
    }

    public override void Show()
    {
        base.Show();
        UpdateQuest();
    }

    public override void Hide()
    {
        base.Hide();
        _commonTaskTemplete.Hide();
    }


    public override void AddReference()
    {
        base.AddReference();
        // Every lookup is relative to _AnchorTopRightObj, and the template's own AddReference runs
        // here so that its button is found before AddEventListener binds it.
        _buttonRoot = _AnchorTopRightObj.transform.FindChild("ButtonRoot").gameObject;
        _guideBtn = _AnchorTopRightObj.transform.FindChild("ButtonRoot/Button").gameObject;
        _npcNameLabel = _AnchorTopRightObj.transform.FindChild("ButtonRoot/Button").FindChild("NameLabel").GetComponent<UILabel>();

        _npcIcon = _AnchorTopRightObj.transform.Find("ButtonRoot/Button/Icon").GetComponent<UISprite>();

        _commonTaskTemplete = _AnchorTopRightObj.transform.Find("CommonTaskGuideTemplete").GetComponent<QuestGuideTemplete>();

        _copyNameLabel = _AnchorTopRightObj.transform.FindChild("ButtonRoot/Button").FindChild("CopyNameLabel").GetComponent<UILabel>();

        _commonTaskTemplete.AddReference();

        _BindEffectShader();

    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        _commonTaskTemplete.AddEventListener();
        UIEventListener.Get(_guideBtn).onClick = this._GuideHandle;

    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _commonTaskTemplete.RemoveEventListener();
    }

    /// <summary>
    /// 请求前往PVP NPC
    /// </summary>
    private void _PvpBtnOnClick(GameObject go)
    {
        _TryGoToNPC(NPCTaskWinData.PVP);

    }

    /// <summary>
    /// TryGetByType fills npcData through ref; when no NPC is registered for the type, the player
    /// does not move.
    /// </summary>
    private void _TryGoToNPC(NPCTaskWinData data)
    {
        NPCTaskStruct npcData = new NPCTaskStruct();
        if (NPCTaskDicManager.Instance().TryGetByType((int)data, ref npcData))
        {
            Player.LocalPlayer.MoveToNPC((uint)npcData.NPC.Data.ID);
        }
    }
    private void _GuideHandle(GameObject go)
    {
        _TryGoToNPC(NPCTaskWinData.Copy);
    }

    private void MoveToTransferNPC()
    {
        int transferNPCId = unchecked((int)ConstValue.VALUE_TransferNPCID);
        Player.LocalPlayer.MoveToNPC((uint)transferNPCId);
    }
    public void UpdateQuest()
    {

    }

    void Update()
    {
        if (_guideBtn != null)
        {
        }
    }
    private void _BindEffectShader()
    {
    }

    private void _StartScaleHead()
    {
    }

    /// <summary>
    /// Shows the NPC button view: hides the template, shows the button root and fills the icon and
    /// labels from the quest and its end NPC; _SetCopyTaskGuide does the reverse and passes the
    /// quest to the template.
    /// </summary>
    private void _SetNPCTalkGuide(QuestStruct kStruct)
    {
        _commonTaskTemplete.Hide();
        _buttonRoot.SetActive(true);
        _npcIcon.spriteName = kStruct.EndNpc.PData.IconName;
        _npcNameLabel.text = kStruct.Note;
        _copyNameLabel.text = kStruct.EndNpc.PData.Name;
    }

    private void _SetCopyTaskGuide(QuestStruct kStruct)
    {
        _buttonRoot.SetActive(false);
        _commonTaskTemplete.Show();
        _commonTaskTemplete.SetData(kStruct);
    }

    protected override void _OnTopRightFlowEnd()
    {
    }
}
