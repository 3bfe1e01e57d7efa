/*
 * Puts a second sprite behind a block slider's foreground so a boss bar shows the next layer's
 * colour beneath the current one. After the blocks are built, _CreateLaySprite clones the
 * foreground one depth lower. Whenever the style changes, _SetItemHPColor shows that sprite for
 * styles above 0, hides it at 0 or below, and sets it to the colour of layer _hpColorStyle - 1.
 */
using UnityEngine;

public class BossBlockSlider : BlockSlider {
	
	public UIDelegate.Dele<int> ONHPColorChagned;
	
	private UISprite _laySprite;
	private bool _isLayActive;
	

	
	
	protected override void _InitBlocks()
	{
		base._InitBlocks();
		_CreateLaySprite();
		
	}
	
	protected override void _SetItemHPColor(int index)
	{
        // Reads _laySprite, which exists only after AddReference has run _InitBlocks, so styles
        // must be set after that. _isLayActive mirrors the sprite's state so SetActive is called
        // only on a change.
        if (_hpColorStyle <= 0)
		{
			_HideItem(index);
			if(_isLayActive)
			{
				_isLayActive = false;
				_laySprite.gameObject.SetActive(false);
			}
		}else{
			
            _SetWidth(index, 1);
			_laySprite.spriteName = _GetForegroundSpriteName(_hpColorStyle - 1);
			if(!_isLayActive)
			{
				_laySprite.gameObject.SetActive(true);
				_isLayActive = true;
			}
		}
		
		// Whatever branch ran above, the lay sprite finally shows the colour of the layer below the current style.
		_laySprite.spriteName = _GetForegroundSpriteName(_hpColorStyle - 1);
	}
	
	
	
	
	private  void _CreateLaySprite()
	{
		// The clone starts in the foreground's current active state, so _isLayActive is read from
		// it rather than assumed. A depth one lower draws it beneath the foreground.
		_laySprite = NGUITools.AddChild(gameObject, foreground.gameObject).GetComponent<UISprite>();
		
		_laySprite.transform.localPosition = foreground.localPosition;
		_isLayActive = _laySprite.gameObject.activeSelf;
		
		_laySprite.depth = foreground.GetComponent<UISprite>().depth - 1;
	}

	
	protected override void _SetWidth(int index)
	{
		base._SetWidth(index);
	}
	
	
	protected override void _SetWidth(int index, float mod)
	{
		base._SetWidth(index, mod);
	}
	
	protected override void _HideItem(int index)
	{
		base._HideItem(index);
	}
	
	/// <summary>
	/// The top layer (_maxLayer - 1) turns yellow when it is above 2; other layers alternate, even
	/// red and odd orange. With _maxLayer 5, colour 4 gives yellow, 3 orange and 2 red, while -1
	/// gives -1 % 2 = -1 and falls to red. Being private, it serves only this class's calls;
	/// BlockSlider.SetHPStyle still uses its own mapping.
	/// </summary>
	private string _GetForegroundSpriteName(int color)
	{
		int _c = color;
		if(color == _maxLayer - 1 && color > 2)
		{
			
			_c = 2;
		}else{
			_c = color % 2;
		}
		
		
		string _spriteName = "hp_red_s";
		switch(_c)
		{
		case 0: _spriteName = "hp_red_s";
			break;
		case 1: _spriteName = "hp_orange_s";
			break;
		case 2: _spriteName = "hp_yellow_s";
			break;
		default: _spriteName = "hp_red_s";
			break;
		}	
		return _spriteName;
	}
	
	
	
}
