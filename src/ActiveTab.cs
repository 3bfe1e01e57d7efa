/*
 * Tab view that restyles itself on selection. Init caches the background sprite and caption label.
 * SetSelected then swaps the background sprite, optionally its depth, and the caption colour, so
 * Init must run first.
 */
using UnityEngine;

///激活的Tab
public class ActiveTab : BaseTab
{

	private UISprite _BG;
	private UILabel _label;

	private bool _isDepthDefined;
	private int _selectedDepth = 1;
	private int _unSelectedDepth = 2;


	public override void SetSelected(bool bActive)
	{
		base.SetSelected(bActive);

		if (bActive)
		{
			_BG.spriteName = "DiBan2";
		}
		else
		{
			_BG.spriteName = "DiBan2BianAn";
		}

		// Depth changes only after SetDepths has been called; until then the default values are
		// ignored and the sprite keeps its prefab depth.
		if (_isDepthDefined)
		{
			if (bActive)
			{
				_BG.depth = _selectedDepth;
			}
			else
			{
				_BG.depth = _unSelectedDepth;
			}
		}

		_SetFontColor(bActive);
	}

	protected void _SetFontColor(bool bActive)
	{
		if (bActive)
		{
			_label.color = new Color(253.0f / 255.0f, 233.0f / 255.0f, 143.0f / 255.0f);
		}
		else
		{
			_label.color = new Color(219.0f / 255.0f, 205.0f / 255.0f, 143.0f / 255.0f);
		}
	}

	public virtual void SetDepths(int selected, int unSelected)
	{
		_isDepthDefined = true;
		_selectedDepth = selected;
		_unSelectedDepth = unSelected;

	}

	public override void Init()
	{
		base.Init();
		_BG = transform.Find("Background").GetComponent<UISprite>();
		_label = transform.Find("Caption").GetComponent<UILabel>();

	}
}
