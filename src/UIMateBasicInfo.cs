/*
 * Fills a detail panel from one MateCommonInfo. Awake caches the icon sprite and labels found by
 * fixed child paths, and SetData then writes the icon, the name with its level, the job type text,
 * and the power, attack, defense and HP values. The name label is also tinted by quality, and the
 * job type is turned into text through a ViSealedDB lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMateBasicInfo : MonoBehaviour {

    private UILabel _nameLab;
    private UILabel _topPowerLab;
    private UILabel _attackLab;
    private UILabel _typeLab;
    private UILabel _maxlvLab;
    private UILabel _defenseLab;
    private UILabel _bloodLab;
    private UISprite _iconSprite;
    private System.Collections.Generic.List<GameObject> skills = new System.Collections.Generic.List<GameObject>();

    private MateCommonInfo _info;

    private System.Collections.Generic.Dictionary<string, GameObject> _models =
        new System.Collections.Generic.Dictionary<string, GameObject>();

    private void Awake()
    {
		// SetData uses these cached references, so this must have run first, and every path must
		// exist under this transform or GetComponent is called on null.
		_iconSprite = transform.Find ("IconInfo/Icon").GetComponent<UISprite> ();
		_nameLab = transform.Find ("IconInfo/LabName").GetComponent<UILabel> ();
        _topPowerLab = transform.Find("IconInfo/Power").GetComponent<UILabel>();

		_attackLab = transform.Find ("RightAttr/Values/Attack").GetComponent<UILabel> ();
		_defenseLab = transform.Find ("RightAttr/Values/Defense").GetComponent<UILabel> ();
		_typeLab = transform.Find ("RightAttr/Values/Type").GetComponent<UILabel> ();
		_maxlvLab = transform.Find ("RightAttr/Values/MaxLv").GetComponent<UILabel> ();
		_bloodLab = transform.Find ("RightAttr/Values/HP").GetComponent<UILabel>();
    }
		
	public void SetData(MateCommonInfo info)
    {
        _iconSprite.spriteName = info.Icon;
        // A level of 0 is shown as 1, so name X at level 0 reads "X Lv.1". GetLabColor sets the
        // colour and returns the same label so its text can be set in one expression.
        GetLabColor(_nameLab, info.Quality).text = string.Format("{0} Lv.{1}", info.Name, info.Level == 0 ? 1 : info.Level);
        _typeLab.text = _Type(info.Type);
        _topPowerLab.text = string.Format("{0}", info.Power);
        _attackLab.text = string.Format("{0}", info.Attack);
        _defenseLab.text = string.Format("{0}",info.Defense);
		_bloodLab.text = string.Format ("{0}", info.Blood);
		_info = info;
    }
    private string _Type(int type)
    {
        // Each of the four job types maps to the Name of a fixed UI text entry; any other value
        // gives an empty string.
        switch (type)
        {
            case (int)eServantJobType.Alley :
                return ViSealedDB<UITextStruct>.GetData(103280).Name  ;  
            case (int)eServantJobType.Assault :
                return ViSealedDB<UITextStruct>.GetData(103290).Name;  
            case (int)eServantJobType.Blaster :
                return ViSealedDB<UITextStruct>.GetData(103300).Name;  
            case (int)eServantJobType.Gunner :
                return ViSealedDB<UITextStruct>.GetData(103310).Name;  
            default:
                return string.Empty;
        }
    }

    private UILabel GetLabColor(UILabel lab, int quality)
    {
        // Quality 0 to 3 gives white, green, blue and magenta; 4 and every other value, negatives
        // included, give yellow.
        switch (quality)
        {
            case 0:
                lab.color =Color.white;
                return lab;
            case 1:
                lab.color = Color.green;
                return lab;
            case 2:
                lab.color = Color.blue;
                return lab;
            case 3:
                lab.color = Color.magenta;
                return lab;
            case 4:
                lab.color = Color.yellow;
                return lab;
            default:
                lab.color = Color.yellow;
                return lab;
        } 
    }
}
