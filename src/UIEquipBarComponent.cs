/*
 * A role-board panel that forwards every lifecycle call and SetData to its base class.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEquipBarComponent : UIRoleBoardLeftBase {

    /// <summary>
    /// Declared for equip slots but not filled or read by any member of this class.
    /// </summary>
    private List<UIEquipSlot> _boxList = new List<UIEquipSlot>();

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

    public override void AddReference() {
        base.AddReference();
    }

    public override void SetData(ulong id) {
        base.SetData(id);
    }
}
