/*
 * Left-board panel that shows a mate's colored name, fight power and an attribute list.
 * SetData(ulong) stores the id through the base class, fetches MateCommonInfo, writes name and
 * power, and then refreshes the attributes from the servant property for that id. Show refreshes
 * the attributes again, so they follow the servant's current values. Clicking the attribute
 * background opens the hero basic info child window for the same id. The exp helpers turn the
 * servant's exp into a slider fraction and an "LV.n" label.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRoleMateBaseInfo : UIRoleBoardLeftBase
{
	private UILabel _nameLab;
	private UILabel _topPowerLab;
	private UILabel _attackLab;
	private UILabel _typeLab;
	private UILabel _maxlvLab;
	private UILabel _defenseLab;
	private UILabel _bloodLab;
	private MateCommonInfo _info;
	private EnitityAttributeList _attributeList;
	private List<GameObject> skills = new List<GameObject>();
	private Dictionary<string, GameObject> _models = new Dictionary<string, GameObject>();

	private UILabel powerLabel;
	private UISlider _expSlider;
	private UILabel _expProcessLabel;

	public override void AddEventListener()
	{
		base.AddEventListener();
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}
	
	public override void Show()
	{
		base.Show();

		_SetAttributeList();
	}
	
	public override void Hide()
	{
		base.Hide();
	}
	
	public override void AddReference()
	{
		base.AddReference();
		// Every widget lookup below is relative to AnchorsLeft, so moving that node in the prefab
		// breaks all of them.
		var anchorLeft= transform.Find("AnchorsLeft");
		_nameLab = anchorLeft.Find("RoleInfo/Name").GetComponent<UILabel>();
		_expSlider = anchorLeft.Find("RoleInfo/Exp").GetComponent<UISlider>();
		_expProcessLabel = _expSlider.transform.Find("Level").GetComponent<UILabel>();
		_attributeList = anchorLeft.Find("RoleInfo/RightAttr").GetComponent<EnitityAttributeList>();
		powerLabel = anchorLeft.Find("RoleInfo/RightAttr/Power").GetComponent<UILabel>();
		// Five visible rows are set up before AddReference, which lines up with the five property
		// indices listed in _SetAttributeList.
		_attributeList.InitVisibleSize(5);
		_attributeList.AddReference();

		// Assigning onClick replaces any earlier handler on the background, so repeated
		// AddReference calls don't stack handlers.
		UIEventListener.Get(_attributeList.transform.Find("BG").gameObject).onClick=_OpenHeroBasicInfoView;
	}

	private void _OpenHeroBasicInfoView (GameObject go)
	{
		AllWndInstance.Instance.RoleBoardInstance.PopChild(WndModuleDefine.WNDMODULE.WND_HEROBASICINFO);
		// _id is the id stored by base.SetData, so the child window shows the same mate as this
		// panel.
		AllWndInstance.Instance.HeroBasicInfoWndInstance.Comp.SetData(_id);
	}
	
	public override void SetData (ulong id)
	{
		base.SetData (id);

		MateCommonInfo info = _GetMateCommonInfo(id);

		SetData(info);
	}
	
	public void SetData(MateCommonInfo info)
	{
		string name = info.Name;
		string skillStr = string.Empty;
		string text = AllWndInstance.Instance.MateInstance.GetColorFormatStr(info.Quality, name);
		_nameLab.text = text;
		// This power value is overwritten moments later by _SetAttributeList with the servant's
		// FightPower, so the label ends up showing that figure.
		powerLabel.text = info.Power.ToString();
		_info = info;

		// This uses the stored _id, not anything from info, so calling SetData(MateCommonInfo)
		// directly pairs the new info with the last id set.
		_SetThisInfo(_id);
	}
	
	private void _SetThisInfo(ulong id)
	{
		ServantInPlayerProperty servant = LocalPlayerControler.Instance.GetServantProperty(id);

		HeroStruct _mate = ViSealedDB<HeroStruct>.Data(servant.TemplateID);

		_SetAttributeList();

	}
	
	void _SetAttributeList()
	{
		ServantInPlayerProperty servant = LocalPlayerControler.Instance.GetServantProperty(_id);
		
		powerLabel.text = servant.FightPower.ToString();
		
		List<AttrbuiteData> temList = new List<AttrbuiteData>();

		// The attribute rows follow this order: max HP, physical attack, magic attack, physical
		// defence, magic defence.
		List<PropertyIndex> props=new List<PropertyIndex>(){PropertyIndex.HPMax,PropertyIndex.PhyAttack,PropertyIndex.MagicAttack,PropertyIndex.PhyDefence,PropertyIndex.MagicDefence};

		foreach(var t in props)
		{
		}

		_attributeList.SetData(temList);
		_attributeList.Show();
	}
	void _GetAttributePlus(List<PropertyIndex> list, ref  Dictionary<int, int> dic)
	{
	}

	//获得经验
	private void _SetExp()
	{
		ServantInPlayerProperty servant = LocalPlayerControler.Instance.GetServantProperty(_id);
		
		long exp = servant.HeroExp;
		int level = servant.HeroLevel;
		
		LevelStruct levelInfo=ViSealedDB<LevelStruct>.Data(level);
		
		float fillValue = 0;
		// The guard avoids a division by zero when the level table lists no exp. For example, exp
		// 150 against ServantExp 300 gives 0.5.
		if (levelInfo.ServantExp>0)
		{
			fillValue = (float)((decimal)exp / levelInfo.ServantExp);
		}

		_SetExp(fillValue);
		
		string str = string.Format("LV.{0}", level);

		_SetLabelValue(_expProcessLabel, str);
	}
	
	void _SetLabelValue(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}
	
	void _SetExp(float value)
	{
		// At exactly zero the foreground child is hidden, so an empty bar draws nothing rather
		// than a sliver.
		if (value == 0)
		{
			_expSlider.transform.Find("foreground").gameObject.SetActive(false);
		}
		else
		{
			_expSlider.transform.Find("foreground").gameObject.SetActive(true);
		}
		
		_expSlider.value = value;
	}

	/// <summary>
	/// Splits a total into a base part and a bonus part. With value 120 and dic[type] = 20,
	/// AttributeValue is 100 and AttributePlusValue is 20; if the type is absent, the bonus is 0
	/// and the whole 120 is the base.
	/// </summary>
	private AttributePlusData _CreateAttributePlusData(int type,int value, Dictionary<int, int> dic)
	{
		int plusValue = 0;
		if (dic.ContainsKey(type))
		{
			plusValue = dic[type];
		}
		return new AttributePlusData()
		{
			AttributeType = type,
			AttributeValue = value - plusValue,
			AttributePlusValue = plusValue
		};
	}
	
	/// <summary>
	/// Types 0 to 3 map to four UI text entries; any other value gives an empty string.
	/// </summary>
	string _Type(int type)
	{
		switch(type)
		{
		case 0:
			return ViSealedDB<UITextStruct>.GetData(105160).Name;
		case 1:
			return ViSealedDB<UITextStruct>.GetData(105170).Name;
		case 2:
			return ViSealedDB<UITextStruct>.GetData(105180).Name;
		case 3:
			return ViSealedDB<UITextStruct>.GetData(105190).Name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Recolors the passed label in place and returns the same label. Qualities 0 to 3 get white,
	/// green, blue and magenta; 4 and every other value, including negatives, get yellow.
	/// </summary>
	private UILabel GetLabColor(UILabel lab, int quality)
	{
		switch (quality)
		{
		case 0:
			lab.color = Color.white;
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
