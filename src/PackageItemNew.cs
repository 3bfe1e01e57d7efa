/*
 * Bag slot widget that shows one item's count and a selection highlight. AddReference caches the
 * count label and highlight sprite, so it must run before SetData or SetSelected. SetData stores
 * the item and rebinds it: the label shows StackCount, or "1" when _IsWeapon reports a weapon.
 */
using UnityEngine;

public class PackageItemNew : UISlotBaseNew
{

	private UISprite _bgScprite;
    private UISprite _effectSprite;
    protected UILabel _numLabel;
	
    public override void AddReference()
    {
        base.AddReference();

        _numLabel = transform.Find(@"Text/Label").GetComponent<UILabel>();
        _effectSprite = transform.Find(@"Back/EffectBG").GetComponent<UISprite>();
    }

    public ReceiveDataItemProperty Data
    {
        get { return _data; }
    }
    
    public override void SetData(ReceiveDataItemProperty data)
    {
        base.SetData(data);
		_data = data;

        _Bind();
    }
    
    public virtual void SetSelected(bool bActive)
    {
        _effectSprite.gameObject.SetActive(bActive);
    }
    
    protected override void _Bind()
    {
        base._Bind();
        _numLabel.text = _data.StackCount.Value.ToString();
		
		bool isWeapon = _IsWeapon();

		if (isWeapon)
		{
			_numLabel.text = "1";
		}

	}
}
