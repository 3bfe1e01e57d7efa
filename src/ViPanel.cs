/*
 * Places a target NGUI panel at a fixed depth, either absolute or relative to a base panel.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class ViPanel : MonoBehaviour
{
    public int TargetDepth;
    public UIPanel TargetPanel;
    public UIPanel BasePanel;

    //======================================
    public void Reset()
    {
        if (TargetPanel != null)
        {
            if (BasePanel == null)
            {
                TargetPanel.depth = TargetDepth;
            }
            else
            {
                TargetPanel.depth = BasePanel.depth + TargetDepth;
            }
        }
    }
}
