/*
 * Fills a role icon. AddReference caches the child sprites and labels, and the base class's _Bind
 * step then sets the icon, name and color in that order. The icon and level label come from the
 * local player's servant property, found by the data's ID, and that servant's hero template. The
 * name is the local player's role name wrapped in a rank color format. The color sprite and rank
 * points use characterID as the rank type. RoleIconDataBase carries those two fields.
 */
using UnityEngine;

public class UIRoleIconBase : EntityIconBase
{
	protected UISprite _colorSprite;
	protected UILabel _nameLabel;
	protected UISprite _iconSprite;
	
	RankPoint _rankPoint;
	UISprite _elmentSprite;
	UILabel _levelLabel;
	
	public override void AddReference ()
	{
		base.AddReference ();
		_iconSprite = transform.Find("Icon").GetComponent<UISprite>();
		_colorSprite = transform.Find("Color").GetComponent<UISprite>();
		_nameLabel = transform.Find("NameInfo/NameLabel").GetComponent<UILabel>();
		_rankPoint = transform.Find("ColorPoint").GetComponent<RankPoint>();
		_elmentSprite = transform.Find("Elment").GetComponent<UISprite>();
		_levelLabel = transform.Find("NameInfo/LevelLabel").GetComponent<UILabel>();
	}

	public override void AddEventListener ()
	{
		base.AddEventListener();
	}

	public override void RemoveEventListener ()
	{
		base.RemoveEventListener();
	}

	public override void Show ()
	{
		base.Show ();
	}
	
	public override void Hide ()
	{
		base.Hide ();
	}
	
	public override void SetData (object data)
	{
		base.SetData (data);
	}

	protected override void _Bind()
	{
		base._Bind();
		
		_SetRoleIcon();
		
		_SetName();
		
		_SetColor();
	}

	protected virtual void _SetRoleIcon()
	{
		string iconName = _GetIcon();
		// A null or empty template icon name falls back to the "TouXiang" sprite, so the icon
		// never shows a blank sprite name.
		if (string.IsNullOrEmpty(iconName))
		{
			_iconSprite.spriteName = "TouXiang";
		}
		else
		{
			_iconSprite.spriteName = iconName;
		}
	}
	
	protected ulong _GetID()
	{
		// _data must be a RoleIconDataBase; with any other type the `as` cast yields null and
		// reading ID throws.
		return (_data as RoleIconDataBase).ID;
	}
		
	protected virtual string _GetIcon()
	{
		ServantInPlayerProperty servant=LocalPlayerControler.Instance.GetServantProperty(_GetID());
		
		var servantStruct=ViSealedDB<HeroStruct>.Data(servant.TemplateID);
		
		// Setting the level label here is a side effect of fetching the icon, so an override of
		// _GetIcon that skips it leaves the level label unset.
		_levelLabel.text=servant.HeroLevel.ToString();
		
		return servantStruct.IconName;
	}
	
	protected virtual string _GetName()
	{
		return Player.LocalPlayer.Property.RoleName.Value;
	}
	
	protected virtual int _GetLevel()
	{
		return LocalPlayerControler.Instance.GetLocalServantLevel();
	}
	
	protected virtual void _SetName()
	{
		string format = _GetColorFormatStr(_GetRankType());
		// The format returned for the rank is expected to hold a {0} slot, which receives the role
		// name.
		string text = string.Format(format, _GetName());
		_nameLabel.text = text;
	}
		
	protected virtual void _SetColor()
	{
		string format = _GetColorFormatStr(_GetRankType());
		
		ColorStruct colorStruct=ViSealedDB<ColorStruct>.Data(_GetRankType());
		
		_colorSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(_GetRankType());

		_rankPoint.SetData(_GetRankType()); 
	}

	protected virtual int _GetRankType ()
	{
		// characterID is used as the rank type, both for the name color format and for the color
		// sprite and rank points.
		return (_GetData() as RoleIconDataBase).characterID;
	}
}

public class RoleIconDataBase : EntityIconDataBase
{
	public int characterID;
	public ulong ID;
}
