/*
 * Builds a segmented health bar. AddReference clamps BlockCount and MarginSize to at least 1, then
 * _InitBlocks clears old separators and clones SliderSpliteBar BlockCount - 1 times at even x
 * steps over the foreground. The foreground width becomes MaxPiex - 2 and its scale is kept, so
 * SetValue later changes only x. The colour setters store the style in base fields and set the
 * foreground sprite through _SetItemHPColor, which subclasses can override.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossSlider :  ExtSlider
{
	
	
	public int BlockCount = 1;
	public int MarginSize = 1;
	
	public Transform SliderSpliteBar;
	
	
	
	private int _count = 1;
	private int _deltaSize;
	
	protected Dictionary<int, UISprite> _sliders = new Dictionary<int, UISprite>();
	
	private int _panding;

	
	
	private Vector3 _forPos = Vector3.zero;
	
	public override void AddReference()
	{
		base.AddReference();
		// Raising 0 or less to 1 keeps the later divisions by BlockCount defined.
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
		// Storing the name first lets _SetItemHPColor reapply the same sprite.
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
		
		// Separators sit only between blocks, so a BlockCount of 1 creates none.
		for(int i =0; i < _count - 1 ; i++)
		{
			_InitNewItem(i);
		}

        foreground.gameObject.SetActive(true);
		
		foreground.gameObject.GetComponent<UISprite>().width = MaxPiex - 2;
		_forPos = foreground.transform.localScale;
	}
	
	protected virtual void _InitNewItem(int index)
	{
		// Overwrites any earlier entry under the same index in _sliders.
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
		// Separator k is placed at block boundary k, counting from 1. With MaxPiex 100, BlockCount
		// 2 and MarginSize 1, the length is 49 and the margin 1, so the step is 50 and boundary 1
		// sits at foreground x + 0.5 + 50.
		float _offset = _GetMarginWidth() + _GetLength();
		
		return new Vector3(foreground.transform.localPosition.x + _GetMarginWidth()/2 + index * _offset, foreground.transform.localPosition.y, foreground.transform.localPosition.z);
	}

	
	private Vector3 _GetForScale()
	{
		return _forPos;
	}
	
	
	private float _GetMarginWidth()
	{
		// Returns the pixels left over after whole blocks and margins, shared per block, plus
		// MarginSize. With MaxPiex 101 and 2 blocks of length 49, the 1 spare pixel gives 1/2 + 1
		// = 1.5.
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
		
		// y and z stay at the values captured in _InitBlocks; only x tracks the input.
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
		// Destroys every separator before clearing the dictionary, since removing keys during
		// enumeration would throw.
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
