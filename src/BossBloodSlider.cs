/*
 * Shows boss health as stacked layers of one bar. setHPLayer divides the range from 0 to 1 into
 * equal slices. SetValue finds the slice the value falls in, fills the bar with the fraction
 * inside that slice, colours it by slice and writes the slice number to a sibling "RoundTag"
 * sprite. SetHPStyle does nothing here, so colour comes only from SetValue.
 */
using UnityEngine;

public class BossBloodSlider : BloodSlider {
	
	
	public Transform background;
	
	
	protected int hpLayerCount = 1;
	protected float slicevalue = 1.0f;
	
	
	public override void SetValue(float value)
	{
        UISprite Hp = foreground.GetComponent<UISprite>();
        // Needs a sibling named RoundTag that has a UISprite; the lookup runs on every call.
        UISprite roundTag = transform.parent.Find("RoundTag").GetComponent<UISprite>();
	
		
        // For example, value 0.55 with 3 layers (slice 1/3) gives ceil(1.65) = 2, so the tag reads
        // X2 and realvalue is (0.55 - 0.333)/0.333 ≈ 0.65. Value 0 gives index 0 and an empty bar.
        int index = Mathf.CeilToInt(value / slicevalue);
				
		float _s = 0;
		int _width = 0;
		
	    float realvalue = index > 0 ? (value - (index - 1)*slicevalue)/slicevalue : 0;
		
		_IsInAreaSize(realvalue, out _width, out _s);
			
		roundTag.spriteName = string.Format("X{0}",index);//设置数量
		   
		Hp.width = _width;  //设置进度条的宽度
		
		
		Hp.spriteName = _GetForegroundSpriteName(index - 1);
		
		foreground.transform.localScale = new Vector3(_s, 1, 1);
		
		
	} 
	
	   private string _GetForegroundSpriteName(int color) {
        string _spriteName = "hp_red_s";
        switch (color) {
            case 0: _spriteName = "hp_green_s";
                break;
            case 1: _spriteName = "hp_blue_s";
                break;
            case 2: _spriteName = "hp_red_s";
                break;
            default: _spriteName = "hp_red_s";
                break;
        }
        return _spriteName;
    }


    public override void SetHPStyle(int color) {

    }
	
	public void setHPLayer(int count) {
		// A count below 1 is raised to 1, so slicevalue never divides by zero.
		hpLayerCount = (count>=1)?count:1;
		slicevalue = 1.0f/hpLayerCount;
		}
}
