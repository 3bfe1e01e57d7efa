/*
 * The settings a buff controller is built from. The manager fills the template id, controller name
 * and control flag from the buff table.
 */
using System.Collections.Generic;

/// <summary>
/// The configuration a buff controller is set up from.
/// </summary>
public class BuffControllerContextConfigData
{
    public enum BuffExitType
    {
        NORMALEXIT,
    }

    public enum UIEffectType
    {
        NONE,
        BOSSMAINUIEFFECT,
    }

    public int BuffTemplateID;
    public string BuffControllerName = string.Empty;
    public bool BuffNeedControlCharacter;
    public bool NeedReceiveSkillExportEvent;
    public bool SkillBinding;
    public int BuffExportDeltaValue;
    public UIEffectType UIEffect;

    /// <summary>
    /// A readonly field, so the list is never null; the getter hands out this same list for callers
    /// to edit in place.
    /// </summary>
    private readonly List<CustomConfigDataEntry> _userDefineData = new List<CustomConfigDataEntry>();

    public List<CustomConfigDataEntry> GetUserDefineData()
    {
        return _userDefineData;
    }
}
