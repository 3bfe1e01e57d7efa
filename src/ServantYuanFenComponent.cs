/*
 * Shows the two bond tiers for the formation's slot-0 hero: how many formation heroes share its
 * special type, and the bonuses for two and for three such members. init must run first: it finds
 * the widgets, keeps the icons' normal atlas and builds a grey copy for tiers not reached.
 * initView counts matches the same way the cell title does, looks up each tier's property list and
 * colours text and icons green or grey. Clicking the component opens the servant tip for the
 * slot-0 hero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ServantYuanFenComponent : MonoBehaviour {
	private UISprite SpecialTypeIcon2;
	private UISprite SpecialTypeIcon3;
	private UILabel DescLabel2;
	private UILabel DescLabel3;
	private UILabel CountLabel2;
	private UILabel CountLabel3;
	private UIAtlas greyAtlas;
	private UIAtlas colorAtlas;
	public void init(){
		this.SpecialTypeIcon2 = this.transform.Find ("Item2/Container/Icon").GetComponent<UISprite>();
		this.SpecialTypeIcon3 = this.transform.Find ("Item3/Container/Icon").GetComponent<UISprite>();
		this.DescLabel2 = this.transform.Find ("Item2/DescLabel").GetComponent<UILabel>();
		this.DescLabel3 = this.transform.Find ("Item3/DescLabel").GetComponent<UILabel>();
		this.CountLabel2 = this.transform.Find ("Item2/Container/Label").GetComponent<UILabel>();
		this.CountLabel3 = this.transform.Find ("Item3/Container/Label").GetComponent<UILabel>();
		this.colorAtlas = this.SpecialTypeIcon2.atlas;
		
		Material grayScaleMaterial = new Material(Shader.Find("Unlit/Transparent Greyed"));
		// The grey atlas is a clone of Icon3's atlas. It gets a new material using the
		// Unlit/Transparent Greyed shader with the original material's properties copied, so the
		// same sprite names draw in grey.
		this.greyAtlas = (UnityEngine.Object.Instantiate(this.SpecialTypeIcon3.atlas)) as UIAtlas;
		grayScaleMaterial.CopyPropertiesFromMaterial(this.SpecialTypeIcon3.atlas.spriteMaterial);
		this.greyAtlas.spriteMaterial = grayScaleMaterial;
		UIEventListener.Get(this.gameObject).onClick = this.OnSpecialTypeIconClick;
	}

	private void OnSpecialTypeIconClick(GameObject go) {
		AllWndInstance.Instance.FormationWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_TIP);
		AllWndInstance.Instance.UIServantTipWndInstance.SetData(this.servantTemplate);
	}
	public void SetData(Dictionary<int,int> formationDic){
		this.initView (formationDic);
	}
	/// <summary>
	/// Slot 0's template id, set by initView and read by the click handler.
	/// </summary>
	int servantTemplate;
	public void initView(Dictionary<int,int> formationDic){
		int count = 1;
		// Indexing throws KeyNotFoundException when slot 0 is absent.
		servantTemplate = formationDic[0];
		HeroStruct _currentHeroStruct = ViSealedDB<HeroStruct>.Data(servantTemplate);
		foreach(var kv in formationDic){
			if(kv.Value > 0 && kv.Value != servantTemplate){
				HeroStruct _heroStruct = ViSealedDB<HeroStruct>.Data(kv.Value);
				if(_heroStruct.HeroSpecialType == _currentHeroStruct.HeroSpecialType){
					count++;
				}
			} 
		}
		string content = string.Empty;
		//第二个成员
		FtemFateStruct fFtemFateStruct = ViSealedDB<FtemFateStruct>.Data(_currentHeroStruct.HeroSpecialType * 1000 + 2);
		Color colorGray = new Color(191f / 255f, 200f / 255f, 200f / 255f);
		this.SpecialTypeIcon2.spriteName = string.Format("HeroSpecialType_{0}", _currentHeroStruct.HeroSpecialType);
		content = string.Empty;
		for(int i = 0; i < fFtemFateStruct.OnFtemPropertyNodeList.Length; i++)
		{
			FtemFateStruct.OnFtemPropertyNode node = fFtemFateStruct.OnFtemPropertyNodeList[i];
			// Only nodes with a positive id and a positive value are listed, each as name+value
			// followed by the ??? separator.
			if(node.PropertyID.Value > 0 && node.PropertyValue > 0)
			{
				content += string.Format("{0}+{1}", AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(node.PropertyID.Value), AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(node.PropertyID.Value, node.PropertyValue)) + "???";
			}
		}
		if(content.Length > 3)
		{
			content = content.Substring(0, content.Length - 3);
		}
		// The final separator has been cut off. The remaining separators become newlines and then
		// two spaces, so all bonuses show on one line.
		this.DescLabel2.text = content.Replace("???", "\n").Replace("\n", "  ");
		// Tier two turns green once the count reaches 2; tier three needs 3.
		this.DescLabel2.color = count >= 2 ? Color.green : colorGray;
		this.CountLabel2.color = count >= 2 ? Color.green : colorGray;
		this.SpecialTypeIcon2.atlas = count >= 2 ? colorAtlas : greyAtlas;
		//第三个成员
		this.SpecialTypeIcon3.spriteName = string.Format("HeroSpecialType_{0}", _currentHeroStruct.HeroSpecialType);
		content = string.Empty;
		fFtemFateStruct = ViSealedDB<FtemFateStruct>.Data(_currentHeroStruct.HeroSpecialType * 1000 + 3);
		for(int i = 0; i < fFtemFateStruct.OnFtemPropertyNodeList.Length; i++)
		{
			FtemFateStruct.OnFtemPropertyNode node = fFtemFateStruct.OnFtemPropertyNodeList[i];
			if(node.PropertyID.Value > 0 && node.PropertyValue > 0)
			{
				content += string.Format("{0}+{1}", AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(node.PropertyID.Value), AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(node.PropertyID.Value, node.PropertyValue)) + "???";
			}
		}
		if(content.Length > 3)
		{
			content = content.Substring(0, content.Length - 3);
		}
		this.DescLabel3.text = content.Replace("???", "\n").Replace("\n", "  ");
		this.DescLabel3.color = count >= 3 ? Color.green : colorGray;
		this.CountLabel3.color = count >= 3 ? Color.green : colorGray;
		this.SpecialTypeIcon3.atlas = count >= 3 ? colorAtlas : greyAtlas;
	}
}
