/*
 * Tab widget that reskins itself on selection: Init caches the Background sprite and Caption
 * label, and SetSelected then tints both, so Init must run before any SetSelected call. SetData
 * calls the base version and then stores the object in _data.
 */
using UnityEngine;


public class CopyActiveTab : BaseTab {

    UISprite _BG;
    UILabel _label;
    public override void SetSelected(bool bActive) {
        base.SetSelected(bActive);
        if (bActive) {
            // Both states use the same sprite; only the tint below tells them apart.
            _BG.spriteName = "button_box_04";
            _BG.color = new Color(1f, 1f, 1f);
        }
        else {
            _BG.spriteName = "button_box_04";
            // Unselected tint is the RGB triple 240, 180, 160 scaled into Unity's 0 to 1 range.
            _BG.color = new Color(240f / 255, 180f / 255, 160f / 255);
        }
        _SetFontColor(bActive);
    }


    public override void SetData(object data) {

        base.SetData(data);

        _data = data;

    }
    public override void Init() {
        base.Init();
        _BG = transform.Find("Background").GetComponent<UISprite>();
        _label = transform.Find("Caption").GetComponent<UILabel>();
    }

    protected void _SetFontColor(bool bActive) {
        if (bActive) {
            _label.color = new Color(253f / 255, 233f / 255, 143f / 255);
        }
        else {
            _label.color = new Color(219f / 255, 205f / 255, 143f / 255);
        }
    }
}
