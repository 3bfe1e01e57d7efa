/*
 * Scene references the seven-day window and its tab component read at runtime.
 */
using UnityEngine;

public class SevenDaysActivityWndView : MonoBehaviour
{
    public GameObject Anchors;
    public UIDragPanelOptimise PanelOptimise;
    public SevenDaysRightComp RightComp;
    public UILabel LblRemainTime;
    public GameObject TemplateSelected;
}
