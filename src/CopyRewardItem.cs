/*
 * Reward icon that also sets an EffectBG sprite from the item's rank colour, found in Init and
 * filled in each _Bind.
 */
using UnityEngine;


public class CopyRewardItem : UIItemBase {
   UISprite _colorSprite;

    public CopyRewardItem() {
    }

    public override void Init() {
        base.Init();

        _colorSprite = base.transform.Find("EffectBG").GetComponent<UISprite>();
    }

    protected override void _Bind() {
        base._Bind();
        
        

        int color = _GetItemStruct().GetColor();
        // A colour of 0 falls back to rank 1, so an item with colour 0 gets the rank-1 sprite.
        if (color == 0) {
            color = 1;
        }

        _colorSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(color);
    }
}
