/*
 * Fills and animates the notify panel. SetData stores the type and payload, and initView reads the
 * payload by type: a SpellStruct3 for skills, a uint task ID for achievements, a
 * FriendTalentSkillNode for talents, and nothing for FUNCTION_RESTAIN. Show starts a coroutine
 * that slides the AnchorCenter group in from the right, holds it there, slides it out to the left
 * and then asks the window manager to destroy this resident window. Hide stops that coroutine.
 */
using System.Collections;
using UnityEngine;

public class UIFuntionNotifyWndComponent : BaseSubPanelComp
{
    private Vector3 mHidePos;
    private Vector3 mShowPos;
    private UIFuntionNotifyWnd.FunctionNotifyType functionNotifyType;
    private object data;
    private UISprite Icon;
    private UITexture SkillIcon;
    private UILabel DescLabel;
    private UILabel TitleLabel;
    private GameObject AnchorCenter;

    public override void Show()
    {
        base.Show();
        StartCoroutine(StartAnimation());
    }

    public override void Hide()
    {
        base.Hide();
        StopAllCoroutines();
    }

    public override void AddReference()
    {
        base.AddReference();
        DescLabel = transform.Find("AnchorCenter/DescLabel").GetComponent<UILabel>();
        TitleLabel = transform.Find("AnchorCenter/TitleLabel").GetComponent<UILabel>();
        Icon = transform.Find("AnchorCenter/Icon").GetComponent<UISprite>();
        SkillIcon = transform.Find("AnchorCenter/SkillIcon").GetComponent<UITexture>();
        AnchorCenter = transform.Find("AnchorCenter").gameObject;

        transform.localPosition = new Vector3(0, 0, -1000);
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    public void SetData(UIFuntionNotifyWnd.FunctionNotifyType type, object data)
    {
        functionNotifyType = type;
        this.data = data;
        initView();
    }

    private void initView()
    {
        if (functionNotifyType == UIFuntionNotifyWnd.FunctionNotifyType.FUNCTION_SKILL)
        {
            // The as casts give null if data is not a SpellStruct3, so the payload must match the
            // skill type.
            UICommonItemHeadComponent.SetSkillIconTexture(SkillIcon, (data as SpellStruct3).IconName, true);
            TitleLabel.text = _GetTextName(102700);
            DescLabel.text = (data as SpellStruct3).Name;
        }
        else if (functionNotifyType == UIFuntionNotifyWnd.FunctionNotifyType.FUNCTION_ACHIEVEMENT)
        {
            Icon.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Tasks);
            // Unboxing succeeds only if the boxed value is exactly a uint; a boxed int or any
            // other integer type throws InvalidCastException.
            uint taskId = (uint)data;
            TaskStruct epsStruct = ViSealedDB<TaskStruct>.Data(taskId);
            Icon.spriteName = epsStruct.TaskIcon;
            TitleLabel.text = _GetTextName(102710);
            DescLabel.text = epsStruct.Name;
        }
        else if (functionNotifyType == UIFuntionNotifyWnd.FunctionNotifyType.FUNCTION_RESTAIN)
        {

        }
        else if (functionNotifyType == UIFuntionNotifyWnd.FunctionNotifyType.FUNCTION_TALENT)
        {
            FriendshipStruct.FriendTalentSkillNode node = (FriendshipStruct.FriendTalentSkillNode)data;
            UICommonItemHeadComponent.SetSkillIconTexture(SkillIcon, node.FriendSkill.Data.IconName, true);
            TitleLabel.text = _GetTextName(102730);
            DescLabel.text = node.FriendSkill.Data.Name;
        }
    }


    private IEnumerator StartAnimation()
    {
        mShowPos = Vector3.zero;

        // The group starts 1000 units to the right and moves to zero over 0.2 s. The 1.5 s wait
        // covers that move plus about 1.3 s at rest, then a 0.2 s move to -1000 and a 0.5 s wait
        // come before teardown, about 2 s in all.
        AnchorCenter.transform.localPosition = Vector3.zero + new Vector3(1000, 0, 0);
        iTween.MoveTo(AnchorCenter, iTween.Hash("position", mShowPos, "time", 0.2f,
            "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        
        yield return new WaitForSeconds(1.5f);

        iTween.MoveTo(AnchorCenter, iTween.Hash("position", mShowPos - new Vector3(1000, 0, 0), "time", 0.2f,
           "easetype", iTween.EaseType.easeInCubic, "islocal", true));

        yield return new WaitForSeconds(0.5f);

        // Destroys the window by its module ID, so Hide's StopAllCoroutines matters only if the
        // window is hidden before this point.
        cWndManager.Instance.OutCallDestoryResidentWnd(_GetController().mWndModule);
        yield return null;
    }
}
