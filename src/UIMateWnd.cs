/*
 * Window controller for the servant screen. Item views also call it for colour, level-cap and type
 * lookups. AddReference finds the UIMateComponent under Anchors, adding one if it is missing,
 * registers it as a sub panel and caches the fragment panel; Comp and FragComp return null until
 * that has run. The other methods are stateless lookups: quality to level cap, type code to sprite
 * name, rank to a coloured name, and quality to label colour.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIMateWnd : ViewController {

	private UIMateComponent _comp;
	private UIMateFragInfo  _fragComp;


	public readonly int MaxQuality = 10;
	public readonly int MaxStar = 5;

	

	public UIMateWnd(
		WndModuleDefine.WNDMODULE model,
		string wndName,
		string prefabName
		):base(model, wndName, prefabName, -1)
	{

		
	}

	public UIMateComponent Comp
	{
		get { return _comp; }
	}

	public UIMateFragInfo FragComp{
		get{ return _fragComp;
			
		}
	}

	public override void Open()
	{
		base.Open();
	
		
	}

	public override void Back()
	{
		base.Back();
	}

	public override void PopChild(WndModuleDefine.WNDMODULE type)
	{
		base.PopChild(type);
	}
	
	public void _OnCloseCallBack()
	{
		// Closing the window goes through the component's back-button handler, with null as the
		// clicked object.
		_comp._BackBtnOnClick(null);
	}
	/// <summary>
	/// 添加所属组件的引用
	/// </summary>
	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMateComponent>();
		if (_comp == null)
		{
			// Adds the component at runtime when the prefab lacks it, so _comp is set for
			// AddSubPanel.
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMateComponent>();
	
		}
		_fragComp =  WndRootGameobject.transform.Find("Anchors/Frag").GetComponent<UIMateFragInfo>();
		
		AddSubPanel(_comp);
		

	}
	/// <summary>
	/// 部曲 是否可以进行操作
	/// </summary>
	/// <returns><c>true</c>, 可操作, <c>false</c>等级不足.</returns>
	public bool CanOperate()
	{
		return false;
	}
	/// <summary>
	/// 活动的部曲信
	/// </summary>
	/// <returns>The servants.</returns>
	public Dictionary<uint,ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty>> ActiveServants(){
		// Keyed by template ID. When two entries share a template, the first one in the array is
		// kept.
		Dictionary<uint,ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty>> servantDict = 
			new Dictionary<uint, ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty>>();

		foreach(var servant in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array){
			if(!servantDict.ContainsKey (servant.Property.TemplateID.Value))
				servantDict.Add (servant.Property.TemplateID.Value,servant);
		}
		return servantDict;
	}
	/// <summary>
	/// 进阶后的最大等级限制
	/// </summary>
	/// <returns>The lv.</returns>
	/// <param name="quality">Quality.</param>
	public int LimitLv(int quality){
		// The cap rises by 10 per quality step: 0 gives 20, 2 gives 40 and 4 gives 60. Negative
		// values and values above 4 also give 60.
		switch (quality) {
		case 0:
			return 20;
		case 1:
			return 30;
		case 2:
			return 40;
		case 3:
			return 50;
		case 4:
			return 60;
		default:
			return 60;
		}
	}

	/// <summary>
	/// Type codes 0 to 2 map to sprite names, and any other code gives an empty string.
	/// </summary>
	public string GetType(int type){
		switch (type) {
		case 0:
			return 	"fangyu";
		case 1:
			return 	"gongji";
		case 2:
			return 	"fuzhu";
		default:
			return string.Empty;
		}
	}

	public string GetColorFormatStr(int rank,string name){
		// A rank of 0 or less is raised to 1 before the colour table lookup.
		if (rank <= 0) 
			rank = 1;
		ColorStruct  color = ViSealedDB<ColorStruct>.Data (rank);
		string namestr;
		// Produces NGUI colour markup. When SubRank is above 0 it is appended to the name, so name
		// "A" with SubRank 2 becomes "[colour]A+2[-]".
		if (color.SubRank > 0) {
			namestr = string.Format ("[{0}]{1}+{2}[-]", color.ColorFormatStr, name,color.SubRank);

		} else {
			namestr = string.Format ("[{0}]{1}[-]", color.ColorFormatStr, name);
			
		}
		return namestr;
	}

	/// <summary>
	/// Colours the given label for qualities 1 to 5, uses white for any other value, and returns
	/// the same label so the call can be chained.
	/// </summary>
	public UILabel GetLabColor(UILabel lab,int quality){
		switch (quality) {
		case 1:
			lab.color = Color.white;
			return lab;
		case 2:
			lab.color = Color.green;
			return lab;
		case 3:
			lab.color = Color.blue;
			return lab;
		case 4:
			lab.color = Color.magenta;
			return lab;
		case 5:
			lab.color = Color.yellow;
			return lab;
		default:
			lab.color = Color.white;
			return lab;
		}
	}

}
