/*
 * Caches references to a value label and a bonus label and otherwise forwards each lifecycle call
 * to its base.
 */
using UnityEngine;

public class UIEnitityChipProcessCompoent : BaseSubPanelComp {
    private UILabel _oldValueLabel;
    private UILabel _plusValueLabel;

    public override void AddReference() {
        base.AddReference();
        _oldValueLabel = transform.Find("Label").GetComponent<UILabel>();
        // Both the Label and PlusLabel children must exist, or the lookups throw.
        _plusValueLabel = transform.Find("PlusLabel").GetComponent<UILabel>();
    }

    public override void AddEventListener() {
        base.AddEventListener();
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    public override void Show() {
        base.Show();
    }

    public override void Hide() {
        base.Hide();
    }
}
