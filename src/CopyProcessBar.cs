/*
 * Tab whose selection state swaps the Icon sprite between two names; Init caches that sprite and
 * SetSelected needs it, without calling the base class for either.
 */
using UnityEngine;


public class CopyProcessBar : BaseTab {

    UISprite _Icon;

    public override void SetSelected(bool bActive) {

        if (bActive) {
            _Icon.spriteName = "DiJiYe1";
        }
        else {
            _Icon.spriteName = "DiJiYe2";

        }

    }


    public override void SetData(object data) {

        _data = data;
    }

    public override void Init() {
        _Icon = transform.Find("Icon").GetComponent<UISprite>();



    }


}
