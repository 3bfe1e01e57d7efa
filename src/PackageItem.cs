//物品图标
public class PackageItem : UISlotBase
{
	private UISprite _bgScprite = null;
	private UISprite _effectSprite = null;


	private UILabel _infoNumLabel;
	protected UILabel _numLabel = null;
	private UISprite _rankSprite;


	public ReceiveDataItemProperty Data
	{
		get { return _data; }
	}


	/// <summary>
	/// Caches child widgets by path and blanks the count label; this must run before SetData, since
	/// _Bind writes to these fields.
	/// </summary>
	public override void Init()
	{
		base.Init();

		_numLabel = transform.Find("Label").GetComponent<UILabel>();
		_effectSprite = transform.Find("EffectBG").GetComponent<UISprite>();
		_rankSprite = transform.Find("QualityBG").GetComponent<UISprite>();
		_numLabel.text = string.Empty;
	}

	public override void SetData(ReceiveDataItemProperty data)
	{
		base.SetData(data);
		_data = data;
		_Bind();

	}

	public void SetSelected(bool bActive)
	{
		_effectSprite.gameObject.SetActive(bActive);
	}

	protected override void _Bind()
	{
		base._Bind();

		// The stack count is shown as plain text, e.g. a StackCount of 12 becomes "12".
		_numLabel.text = _data.StackCount.Value.ToString();

		// The NumLabel child is optional; when present it shows the count through UI text 311,
		// used as a format template with the count as {0}.
		if (transform.Find("NumLabel") != null)
		{
			_infoNumLabel = transform.Find("NumLabel").GetComponent<UILabel>();
			_infoNumLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(311).Name, _data.StackCount.Value);
		}



		// Quality frame: the item template found by TemplateID gives a colour grade, which the
		// local player controller maps to a sprite name.
		string spritename = LocalPlayerControler.Instance.GetItemRankSpriteName(ViSealedDB<ItemStruct>.Data(_data.TemplateID.Value).GetColor());

		_rankSprite.spriteName = spritename;

		bool bIsWeapon = _IsWeapon();
		if (bIsWeapon)
		{
			_numLabel.text = "1";
		}
	}





	private bool _IsWeapon()
	{
		return false;

	}

}
