/*
 * Splits a bar into BlockCount equal segments by laying BlockCount - 1 separator sprites, cloned
 * from SliderSpliteBar, over the foreground. AddReference clamps the inspector counts and calls
 * _InitBlocks. _InitBlocks destroys old separators, creates new ones keyed by index in _sliders,
 * widens the foreground to MaxPiex - 2 and records its scale. SetValue then stretches only the
 * foreground's x scale. The style setters store the colour through the base class and apply it
 * through _SetItemHPColor, which subclasses override.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlockSlider : ExtSlider {
	
	
	public int BlockCount = 1;
	public int MarginSize = 1;
	public Transform SliderSpliteBar;
	
	protected Dictionary<int, UISprite> _sliders = new Dictionary<int, UISprite>();
	
	private int _count = 1;
	private int _deltaSize;

	private int _panding;
	
	
	private Vector3 _forPos = Vector3.zero;

	
	
	public override void AddReference()
	{
		base.AddReference();
		// A value of 0 or less is raised to 1, because _GetLength and _GetMarginWidth divide by
		// BlockCount.
		if(BlockCount <= 0)
			BlockCount = 1;
		
		_count = BlockCount;
		
		if(MarginSize <= 0)
			MarginSize = 1;
		
		_InitBlocks();
	}
	
	public override void SetHPStyle(string colorName)
	{
		base.SetHPStyle(colorName);
		foreground.gameObject.GetComponent<UISprite>().spriteName = colorName;
        _SetItemHPColor(0);
	}
	
	protected virtual void _SetItemHPColor(int index)
	{
		foreground.gameObject.GetComponent<UISprite>().spriteName = _colorName;
	}
	
	public override void SetHPStyle(int color)
	{
		base.SetHPStyle(color);
		// The chosen name is kept in _colorName, so _SetItemHPColor applies the same sprite.
		_colorName = _GetForegroundSpriteName(color);
		foreground.gameObject.GetComponent<UISprite>().spriteName = _GetForegroundSpriteName(color);
        _SetItemHPColor(0);
	}
	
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
	
	
	protected virtual void _InitBlocks()
	{
		_Destroy();
		
		// With BlockCount 4 this creates three separators, keys 0 to 2, placed at block boundaries
		// 1 to 3.
		for(int i =0; i < _count - 1 ; i++)
		{
			_InitNewItem(i);
		}

        foreground.gameObject.SetActive(true);
		
		foreground.gameObject.GetComponent<UISprite>().width = MaxPiex - 2;
		// The scale captured here supplies the fixed y and z that SetValue reuses.
		_forPos = foreground.transform.localScale;
	}
	
	protected virtual void _InitNewItem(int index)
	{
		if(index < _count)
			_sliders[index] = _GetNewSlider(index);
	}
	
	
	protected UISprite _GetNewSlider(int index)
	{
		UISprite _item = NGUITools.AddChild(gameObject, SliderSpliteBar.gameObject).GetComponent<UISprite>();
		
		_item.name = index.ToString();
		
		_item.width = MarginSize;
			
		_item.transform.localPosition = _GetPosOfItem(index + 1);
		
		return _item;
	}
	
	protected virtual Vector3 _GetPosOfItem(int index)
	{
		// Step between separators is margin plus block length. For example, MaxPiex 200,
		// BlockCount 4 and MarginSize 2 give length 200/4 - 2 = 48 and margin 0/4 + 2 = 2, so the
		// step is 50 and separator k sits at foreground x + 1 + (k+1)*50.
		float _offset = _GetMarginWidth() + _GetLength();
		
		return new Vector3(foreground.transform.localPosition.x + _GetMarginWidth()/2 + index * _offset, foreground.transform.localPosition.y, foreground.transform.localPosition.z);
	}

	
	private Vector3 _GetForScale()
	{
		return _forPos;
	}
	
	
	private float _GetMarginWidth()
	{
		// Spreads the pixels left over by integer division across the blocks. With MaxPiex 203 and
		// the same counts as above, 3 spare pixels give a margin of 3/4 + 2 = 2.75.
		int _size = MaxPiex - (_GetLength() * BlockCount) - (MarginSize * BlockCount);
		return (float)_size/BlockCount + MarginSize;
	}
	
	protected int _GetLength()
	{
		return MaxPiex/BlockCount - MarginSize;
	}
	
	
	public override void SetValue(float value)
	{
		float _v = _CheckValue(value);
		
		// Only x follows the value; y and z come from the scale recorded in _InitBlocks.
		foreground.transform.localScale = new Vector3(value, _GetForScale().y, _GetForScale().z);
	}
	
	protected virtual void _SetWidth(int index)
	{
		
	}
	
	
	protected virtual void _SetWidth(int index, float mod)
	{
		
	}
	
	
	protected virtual void _HideItem(int index)
	{
		
	}
	
	protected virtual void _Destroy()
	{
		// Each separator's GameObject is destroyed inside the loop. The dictionary is cleared only
		// afterwards, because removing entries while enumerating Keys would throw.
		foreach( int key in _sliders.Keys)
		{
			_DestroyIndex(key);
		}
		
		_sliders.Clear();
	}
	
	
	protected virtual void _DestroyIndex(int key)
	{
		NGUITools.Destroy(_sliders[key].gameObject);
	}
	
}
