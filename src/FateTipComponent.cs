/*
 * Shows a short popup tip with a sound. Each public Show method plays UI sound 36, fills the
 * content label, sets up an icon or a texture, and chooses between the fate label and the suite
 * label, then starts DelayedDestroy. DelayedDestroy waits AlivePeriod seconds, destroys the
 * resident window of the owning controller's module and pops DelayShowWindow. The equip and role
 * icons are new item-head objects created under IconTrans on every call, and EquipIcon and
 * RoleIcon hold only the latest one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class FateTipComponent : BaseSubPanelComp
{
    [UnityEngine.Header("装备图标位置")][SerializeField] private Transform IconTrans;
    private UICommonItemHeadComponent EquipIcon;
    private UICommonItemHeadComponent RoleIcon;

    [UnityEngine.Header("技能图标"), UnityEngine.SerializeField]
    private UITexture SkillIcon;

    [UnityEngine.Header("造福万民图标"), UnityEngine.SerializeField]
    private UISprite BlessIcon;


    [UnityEngine.Header("技能底框"), UnityEngine.SerializeField]
    private UISprite SkillBg;

    [UnityEngine.Header("内容"), UnityEngine.SerializeField]
    private UILabel Content;

    [UnityEngine.Header("缘分激活"), UnityEngine.SerializeField]
    private UILabel FateTipLabel;

    [UnityEngine.Header("套装属性激活"), UnityEngine.SerializeField]
    private UILabel SuiteTipLabel;

    [UnityEngine.Header("显示时间"), UnityEngine.SerializeField]
    private float AlivePeriod = 2;


    public void ShowEquip(string text, int equipID)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[36], 150);
        Content.text = text;

        // An equipID of zero or below shows the text with no icon. ShowSuite has no such check.
        if (equipID > 0)
        {
            EquipIcon = UICommonItemHeadComponent.CreateItemGameObject(IconTrans).GetComponent<UICommonItemHeadComponent>();
            EquipIcon.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipID, true,-1,1,0,0);
            EquipIcon.gameObject.SetActive(true);
        }

        FateTipLabel.gameObject.SetActive(true);
        SuiteTipLabel.gameObject.SetActive(false);

        StartCoroutine(DelayedDestroy());
    }

    public void ShowRole(string text, int roleID)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[36], 150);
        Content.text = text;


        RoleIcon = UICommonItemHeadComponent.CreateItemGameObject(IconTrans).GetComponent<UICommonItemHeadComponent>();
        // Unlike the equip icon, the hero icon takes its star value from the HeroStruct row, so
        // roleID must have a row in that table.
        RoleIcon.SetData(GameItemType.GAME_ITEM_TYPE_HERO, roleID, true, -1, 1, ViSealedDB<HeroStruct>.Data(roleID).StarValue, 0);
        RoleIcon.gameObject.SetActive(true);


        FateTipLabel.gameObject.SetActive(true);
        SuiteTipLabel.gameObject.SetActive(false);

        StartCoroutine(DelayedDestroy());
    }

    public void ShowSuite(string text, int equipID)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[36], 150);
        Content.text = text;

        EquipIcon = UICommonItemHeadComponent.CreateItemGameObject(IconTrans).GetComponent<UICommonItemHeadComponent>();
        EquipIcon.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipID, true, -1, 1, 0, 0);
        EquipIcon.gameObject.SetActive(true);

        // The fate label is hidden before the lookups, so a missing equip or suite row leaves
        // neither label visible.
        FateTipLabel.gameObject.SetActive(false);

        var equipStruct = ViSealedDB<EquipStruct>.Data(equipID);
        // With no equip or suite data this starts DelayedDestroy and returns without showing
        // the suite label.
        if (equipStruct == null)
        {
            StartCoroutine(DelayedDestroy());
            return;
        }
        var suiteInfo = ViSealedDB<EquipSuitStruct>.Data(equipStruct.EquipSuitID);
        if (suiteInfo == null)
        {
            StartCoroutine(DelayedDestroy());
            return;
        }

        SuiteTipLabel.gameObject.SetActive(true);
        // UI text entry 1349 serves as the format string, and the suite name fills its {0}
        // argument.
        SuiteTipLabel.text = string.Format(ActivityHelper.GetStrFromUITextStruct(1349), suiteInfo.Name);

        StartCoroutine(DelayedDestroy());
    }

    public void ShowSkill(SpellStruct3 openSkill)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[36], 150);
        Content.text = openSkill.Name;
        // ShowSkill shows both the skill texture and its frame, while ShowTelentLevelUp shows only
        // the texture.
        SkillIcon.gameObject.SetActive(true);
        UICommonItemHeadComponent.SetSkillIconTexture(SkillIcon, openSkill.IconName, true);
        SkillBg.gameObject.SetActive(true);

        FateTipLabel.gameObject.SetActive(true);
        SuiteTipLabel.gameObject.SetActive(false);
        // The fate label text is replaced here. ShowEquip, ShowRole and ShowSuite keep whatever
        // text it already had.
        FateTipLabel.text = ViSealedDB<UITextStruct>.Data(100550).Name;

        StartCoroutine(DelayedDestroy());
    }

    public void ShowTitle(TitleStruct titleStruct)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[36], 150);
        Content.text = titleStruct.Name;

        FateTipLabel.gameObject.SetActive(true);
        SuiteTipLabel.gameObject.SetActive(false);
        FateTipLabel.text = ViSealedDB<UITextStruct>.Data(100560).Name;

        StartCoroutine(DelayedDestroy());
    }

    public void ShowTelentLevelUp(TelentStruct telentStruct)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[36], 150);
        Content.text = telentStruct.TelentName;
        SkillIcon.gameObject.SetActive(true);
        UICommonItemHeadComponent.SetSkillIconTexture(SkillIcon, telentStruct.TelentIcon, true);

        FateTipLabel.gameObject.SetActive(true);
        SuiteTipLabel.gameObject.SetActive(false);
        FateTipLabel.text = ViSealedDB<UITextStruct>.Data(100570).Name;

        StartCoroutine(DelayedDestroy());
    }

    public void ShowJudianBless()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[36], 150);
        // The header and the content both come from the UI text table, so this tip takes no
        // arguments and shows the bless sprite instead of an item icon.
        FateTipLabel.text = ViSealedDB<UITextStruct>.Data(1849).Name;
        Content.text = ViSealedDB<UITextStruct>.Data(1850).Name;
        BlessIcon.gameObject.SetActive(true);
        FateTipLabel.gameObject.SetActive(true);
        SuiteTipLabel.gameObject.SetActive(false);
        StartCoroutine(DelayedDestroy());
    }

    /// <summary>
    /// Runs once per Show call. After the wait it destroys this window's resident module and then
    /// calls PopWindow on DelayShowWindow.
    /// </summary>
    private IEnumerator DelayedDestroy()
    {
        yield return new WaitForSeconds(AlivePeriod);

        cWndManager.Instance.OutCallDestoryResidentWnd(_GetController().mWndModule);

        DelayShowWindow.Instance.PopWindow();
    }
}
