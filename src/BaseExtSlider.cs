/*
 * Draws a horizontal bar whose fill follows a value from 0 to 1. SetValue clamps the input with
 * _CheckValue and turns it into a pixel width and an x scale with _IsInAreaSize. It then writes
 * both onto the foreground UISprite. The colour and layer setters only store fields that
 * subclasses read.
 */
using UnityEngine;

public class BaseExtSlider<T> : BaseSubPanelComp {

	public Transform foreground;
	public Transform background;
	public int MinPiex;
	public int MaxPiex;
	
	protected int _hpColorStyle;
	protected string _colorName = string.Empty;
	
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
	
	public virtual void SetHPStyle(string colorName)
	{
		_colorName =colorName;
	}
	
	public virtual void SetHPStyle(int color)
	{
		_hpColorStyle = color;
	}
	
	public virtual void SetMaxLayer(int layCount)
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
	/// A width under MinPiex is held at MinPiex, and the sprite shrinks through scale instead. For
	/// example, MaxPiex 200, MinPiex 20 and value 0.05 give 10 px, so width is 20 and scale is 0.5.
	/// Both paths return false.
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
