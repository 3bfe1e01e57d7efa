/*
 * One difficulty button in the activity difficulty list. It shows either a level lock or the
 * difficulty icon for its position, and a click opens the stage window for its stage. init must
 * run before SetData, because it looks up the child widgets and attaches the click handler, to
 * LeftIcon only. SetData then stores the stage, picks the reward row from the activity type and
 * draws the button.
 */
using UnityEngine;

public class UIDifficultyComponent : MonoBehaviour
{
    private UIActivityDifficultyWndComponent _wndComponent;
    private int index = 0;
    private ActivitySpace space;
    private ActivityRewardStruct activityRewardStruct;
    private UISprite Icon;
    private UISprite LeftIcon;
    private UISprite RightIcon;
    private UILabel TipLabel;
    #region 脚本工具生成的代码
    public virtual void init()
    {
        Icon = transform.Find("Icon").GetComponent<UISprite>();
        LeftIcon = transform.Find("LeftIcon").GetComponent<UISprite>();
        RightIcon = transform.Find("RightIcon").GetComponent<UISprite>();
        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
        UIEventListener.Get(LeftIcon.gameObject).onClick = _OnClick;
    }
    #endregion

    public virtual void SetData(int idx, ActivitySpace value, UIActivityDifficultyWndComponent cmp)
    {
        _wndComponent = cmp;
        space = value;
        // Type 1 or 2 picks reward row 1 or 2; other types use row 0.
        int type = 0;
        if(space.ActivityType.Value == 1)
        {
            type = 1;
        }
        else if(space.ActivityType.Value == 2)
        {
            type = 2;
        }

        activityRewardStruct = ViSealedDB<ActivityRewardStruct>.Data(type);

        index = idx;
        initView();
    }

    private void _OnClick(GameObject go)
    {
        // Locked when the stage needs a higher level than the player has; the notice shows the
        // needed level followed by text 100620.
        if (space.NeedLevel > Player.LocalPlayer.Property.Level.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, space.NeedLevel + ViSealedDB<UITextStruct>.Data(100620).Name);
            return;
        }
        // Switch to the stage window first, then fill it with this stage and its reward row.
        AllWndInstance.Instance.ActivityDifficultyWndWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ACTIVITY_TWO);
        AllWndInstance.Instance.ActivityTwoWndWndInstance.SetData(space, activityRewardStruct);
    }

    private void initView()
    {
        // A locked button hides the difficulty icon, shows the needed level and draws both side
        // icons from the grey atlas.
        if (space.NeedLevel > Player.LocalPlayer.Property.Level.Value)
        {
            TipLabel.gameObject.SetActive(true);
            Icon.gameObject.SetActive(false);
            TipLabel.text = space.NeedLevel + ViSealedDB<UITextStruct>.Data(100630).Name;
            LeftIcon.atlas = RightIcon.atlas = AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.UIActivityAtlas);
        }
        else
        {
            TipLabel.gameObject.SetActive(false);
            Icon.gameObject.SetActive(true);

            // Sprite names come from the position, so index 2 gives difficulty_2 and
            // difficulty_icon_2.
            Icon.spriteName = "difficulty_" + index;
            LeftIcon.atlas = RightIcon.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.UIActivityAtlas);
        }

        LeftIcon.spriteName = RightIcon.spriteName = "difficulty_icon_" + index;
        // Both side icons are resized to their sprite's native size after the atlas and sprite
        // change.
        LeftIcon.MakePixelPerfect();
        RightIcon.MakePixelPerfect();

    }
}
