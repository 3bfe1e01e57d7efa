/*
 * Shows one shared skill info tip while its object is pressed and hides it on release. SetData
 * stores the skill template ID, level and servant data, and init hooks the press handler. On the
 * first press the tip panel is loaded under the window root and given a
 * UISkillInfoTipPanelComponent. On every press it is filled through that component's SetData and
 * placed beside the pressed control.
 */
using UnityEngine;

public class UISkillTipPanelComponent : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares a single tip panel.
    /// </summary>
    public static GameObject UISkillInfoTipPanel;
    private int templeteID;
    private int skillLevel;
    private bool isServantSkill;
    private ServantInPlayerProperty servantInPlayerProperty;

    public void init()
    {
        UIEventListener.Get(this.gameObject).onPress = this._onPress;
    }

    public void SetData(int templeteID, int skillLevel, bool isServantSkill = false, ServantInPlayerProperty servantInPlayerProperty = default(ServantInPlayerProperty))
    {
        // Level 0 is stored as 1, so the tip never shows level 0.
        if (skillLevel == 0) skillLevel = 1;
        this.isServantSkill = isServantSkill;
        this.skillLevel = skillLevel;
        this.templeteID = templeteID;
        this.servantInPlayerProperty = servantInPlayerProperty;
    }

    void _onPress(GameObject go,bool isPress)
    {
        if (isPress)
        {
            if (UISkillInfoTipPanel == null)
            {
                UISkillInfoTipPanel = ResourceModule.LoadGameObject("P_UISkillInfoTipPanel", ResType.T_UIWnd);
                UISkillInfoTipPanel.transform.parent = cWndManager.Instance.Root.transform;
                UISkillInfoTipPanel.transform.localScale = new Vector3(1f, 1f, 1f);
                // The info component is added and initialized only at that first load.
                UISkillInfoTipPanel.AddComponent<UISkillInfoTipPanelComponent>().init();
            }
            UISkillInfoTipPanel.SetActive(true);
            UISkillInfoTipPanelComponent skillInfoTipCompontnet = UISkillInfoTipPanel.GetComponent<UISkillInfoTipPanelComponent>();
            skillInfoTipCompontnet.SetData(templeteID, skillLevel, isServantSkill, servantInPlayerProperty);

            Camera _guiCam = NGUITools.FindCameraForLayer(gameObject.layer);
            Vector3 _showPosOffset = CalculateShowPosOffset(_guiCam, transform.position, UISkillInfoTipPanel);
            // The offset, with an extra -1000 on z, is read in this control's local space and
            // turned into a world position.
            UISkillInfoTipPanel.transform.position = this.transform.TransformPoint(_showPosOffset + new Vector3(0, 0, -1000.0f));
        }
        else
        {
            // Release hides the panel only if it was loaded; the Unity object check is also false
            // for a destroyed panel.
            if (UISkillInfoTipPanel)
                UISkillInfoTipPanel.SetActive(false);
        }
    }

    private Vector3 CalculateShowPosOffset(Camera guiCam, Vector3 controlPos, GameObject go)
    {
        var controllPos = guiCam.WorldToScreenPoint(controlPos);
        UISprite bg = go.transform.Find("bg").GetComponent<UISprite>();
        Vector3 offset = Vector3.zero;

        // Places the tip toward the screen centre: a control on the right half moves the tip left
        // by half the bg width, and one on the top half moves it down. Example: a 1280x720 camera
        // with the control at (900, 200) gives x = -bg.width / 2 and y = +bg.height / 2, using
        // integer division.
        if (controllPos.x >= guiCam.pixelWidth * 0.5f)
        {
            offset.x = -bg.width / 2;
        }
        else
        {
            offset.x = bg.width / 2;
        }
        if (controllPos.y >= guiCam.pixelHeight * 0.5f)
        {
            offset.y = -bg.height / 2;
        }
        else
        {
            offset.y = bg.height / 2;
        }
        return offset;
    }
}
