/*
 * Shows a progress bar that animates from a start value toward a target value, with a label giving
 * the target as a whole percent of max. AddReference must run first, since it finds the bar.
 */
using UnityEngine;

public class UIBattleSpaceProcessComponent : NBaseWindow
{
    private UIDampTemplate _damp;

    private UILabel _processLabel;

    public override void Show()
    {
        base.Show();
        
    }

    public void ShowSpaceProcess(int start, int target, int max)
    {
        _damp.Show();
        _damp.SetProcessTime(0.3f);
        _damp.SetMaxValue(max);
        _damp.SetValue(start);
        _damp.SetDeltaValue(target);

        _processLabel = _damp.transform.Find("NumLabel").GetComponent<UILabel>();
        // Integer division truncates: target 37 and max 120 give 30. A max of 0 throws.
        int value = target * 100 / max;
        _processLabel.text = string.Format(_GetTextName(197), value);
    }

    public void HideSpaceProcess()
    {
        _damp.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        _damp = transform.Find("AnchorBottom/BottomLeft/ProcessRoot").GetComponent<UIDampTemplate>();
        _damp.AddReference();
        _damp.Hide();
    }

}
