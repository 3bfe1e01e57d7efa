/*
 * Fills a bar from a value between 0 and 1. It clamps with _CheckValue, turns the value into a
 * pixel width and x scale with _IsInAreaSize, and applies both to the foreground UISprite.
 * SetHPStyle chooses the foreground sprite from a colour index. SetMaxLayer only stores a count
 * for subclasses.
 */
using UnityEngine;

public class BloodSlider : BaseSubPanelComp {

	public Transform foreground;
	protected UISprite indeximage;
	
	protected int _hpColorStyle;
	protected string _colorName = string.Empty;
	
	public int MinPiex;
	public int MaxPiex;
	
	protected int _maxLayer = 1;
	
	
	
	
	public virtual void SetValue(float value)
	{
		float _v = _CheckValue(value);
		float _s = 0;
		int _width = 0;
		_IsInAreaSize(_v, out _width, out _s);
        foreground.GetComponent<UISprite>().width = _width;
        foreground.transform.localScale = new Vector3(_s, 1, 1); 
	}

	public virtual void SetHPStyle(int color)
	{
		
		_hpColorStyle = color;
		foreground.gameObject.GetComponent<UISprite>().spriteName = _GetForegroundSpriteName(color);
	}
	
	/// <summary>
	/// Indices 0 and 1 map to green and blue. Index 2 and every other value, including negatives,
	/// fall back to red.
	/// </summary>
	protected virtual string _GetForegroundSpriteName(int color)
	{
		string _spriteName = "hp_red_s";
		switch(color)
		{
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
	
	
	public virtual void  SetMaxLayer(int layCount)
	{
		_maxLayer = layCount;
	}
	
	
	protected float _CheckValue(float value)
	{
		float _v = value;
		if(value < 0)
			_v = 0;
		else if(value > 1)
			_v = 1;
		return _v;
	}

	/// <summary>
	/// Below MinPiex pixels, the width stays at MinPiex and scale shrinks instead. For example,
	/// MaxPiex 100, MinPiex 10 and value 0.04 give 4 px, so width is 10 and scale is 0.4.
	/// </summary>
	protected virtual bool _IsInAreaSize(float value, out int width, out float scale)
	{
        float _v = value * MaxPiex;
		if(_v < MinPiex)
		{
			width = MinPiex;
			scale = _v/MinPiex;
			return false;
		}
		width = (int)_v;
		scale = 1;
		return false;
	}
	
	
}
