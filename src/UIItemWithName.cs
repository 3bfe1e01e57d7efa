/// <summary>
/// Item slot with a name label and a quality frame. Init caches both, and _Bind writes the item
/// name wrapped in a white colour tag. It then picks the frame sprite from the item's colour grade,
/// treating grade 0 as 1.
/// </summary>
public class UIItemWithName : UIItemBase
{

	protected UILabel _nameLabel;
	private UISprite _itemEffectSripte;


	public override void Init()
	{
		base.Init();
		_nameLabel = transform.Find("Label").GetComponent<UILabel>();
		_itemEffectSripte = transform.Find("EffectBG").GetComponent<UISprite>();


	}

	protected override void _Bind()
	{
		base._Bind();
		int color = _GetItemStruct().GetColor();
		if ( color == 0)
			color = 1;
		string colorstr = ViSealedDB<ColorStruct>.Data(color).ColorFormatStr;
		colorstr = "[FFFFFF]{0}[-]";
		_nameLabel.text = string.Format(colorstr, _GetName());
		_BindColor();


	}

	private void _BindColor()
	{
		int color = _GetItemStruct().GetColor();
		if ( color == 0)
			color = 1;

		_itemEffectSripte.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(color);

	}
}
