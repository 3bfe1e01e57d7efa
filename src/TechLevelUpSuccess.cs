/*
 * Shows a tech level-up notice. SetData stores the property and tech type, writes the property's
 * TechLevel into LevelLabel when both are non-null, then activates this GameObject even if the
 * label was skipped.
 */
using UnityEngine;

/// <summary>
/// 帮派科技升级成功的提示：显示升级的科技与新等级
/// </summary>
public class TechLevelUpSuccess : MonoBehaviour
{
    public UILabel LevelLabel;

    private FactionTechProperty mProperty;
    private FactionTechType mTechType;

    public void SetData(FactionTechProperty _property, FactionTechType _techType)
    {
        mProperty = _property;
        mTechType = _techType;
        if (LevelLabel != null && _property != null)
        {
            LevelLabel.text = _property.TechLevel.ToString();
        }
        gameObject.SetActive(true);
    }
}
