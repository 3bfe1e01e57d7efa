/*
 * Lets a hero head be dragged between formation slots. While dragging, its children move to z
 * -1000. On release it finds the target cell, and if that cell is a different, open slot it asks
 * the container to swap the two positions. It then snaps back to its own place.
 */
using UnityEngine;
using Assets.Script.Game;


public class UITowerFormationCellDragDropComponent : UIDragDropItem {
    int pos;

    override protected void OnDragStart() {
        base.OnDragStart();
        for(int i = 0; i < transform.childCount; i++) {
            Transform child = gameObject.transform.GetChild(i);
            child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y, -1000);
        }
    }

    override protected void OnDragDropRelease(GameObject surface) {
        base.OnDragDropRelease(surface);
        GameObject dragInObj = null;
        // A drop lands either on a cell tagged FormationCell or on another head, whose grandparent
        // is its cell (head, HeadContainer, cell). Drops on this head's own cell are ignored.
        if(surface.tag == "FormationCell") {
            dragInObj = surface;
        } else if(surface.name == "UICommonItemHeadComponent") {
            dragInObj = surface.transform.parent.parent.gameObject;
        }
        if(dragInObj != null && dragInObj != transform.parent.parent.gameObject) {
            UITowerFormationCellComponent cellComponent = dragInObj.transform.GetComponent<UITowerFormationCellComponent>();
            if(cellComponent != null && cellComponent.isOpen) {
                AllWndInstance.Instance.TowerEntranceWndInstance.Comp.ChangeFormation(pos, cellComponent.pos);
            }
        }

        // The head always returns to its container; a swap redraws both cells through
        // UpdateFormationView.
        transform.localPosition = Vector3.zero;
    }

    public void initData(int pos) {
        this.pos = pos;
    }
    void OnDestroy() {
    }

    void OnClick() {
        AllWndInstance.Instance.TowerEntranceWndInstance.Comp.openForamtionWnd(pos);
    }
}
