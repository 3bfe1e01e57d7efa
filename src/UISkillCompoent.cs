/*
 * Skill page for one servant. AddReference caches the left info labels and the right list widgets
 * and subscribes to servant property updates, and SetData or Show rebuilds the page. _Bind clears
 * the selection, builds one data entry per active skill slot from the hero row and hands the list
 * to the drag panel, which calls _OnRefreshItemCallback to bind each cell; the first slot becomes
 * the selection. Clicking a cell leads back into _ShowSkillInfo, which fills the left panel with
 * the name, icon, cooldown, range, level and a description built from damage values. Servant
 * updates rebuild the list and reload the selected skill's learned flag and level.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISkillCompoent : UIRoleBoardLeftBase
{
	private UILabel _skillPoint;
	private UILabel _skillPointCaption;
	private UILabel _skillPointState;
	private UISkillItem _skillItem;
	private UIScrollView _panel;
	private uint _curSkillId;
	private bool _curSkillIsOpen;
	private int _curSkillLevel;
	private UILabel _curSkillLevelLabel;
	private UILabel _curSkillNameLabel;
	private UILabel _curSkillDesLabel;
	private UILabel _curSkillCastRangLabel;
	private UILabel _curSkillCDLabel;
	private UISprite _curSkillIconSprite;
	protected UIDragPanelOptimise _dragPanel;
	private float _cdTimes = 1f;
	private float _cdCircleTime = 300f;
	
	private ViTimeNode1 _tipTimerNode = new ViTimeNode1();
	
	/// <summary>
	/// Handle for the servant-list subscription made in AddReference; RemoveEventListener ends it.
	/// </summary>
	private ViAsynCallback<ReceiveDataServantInPlayerProperty> _ServantCallback = new ViAsynCallback<ReceiveDataServantInPlayerProperty>();
	
	public override void AddEventListener()
	{
		base.AddEventListener();
		_AddItemsEventListener();
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		_RemoveItemsEventListener();
		// Detaching the timer and ending the callback here stops updates from reaching the page
		// after its listeners are removed.
		_tipTimerNode.Detach();
		_ServantCallback.End();
	}
	
	/// <summary>
	/// Cells tracked here receive listener changes, and _Destroy hides and destroys them in reverse
	/// order.
	/// </summary>
	private System.Collections.Generic.List<UISkillItem> _skillSlots = new System.Collections.Generic.List<UISkillItem>();
	
	private void _AddItemsEventListener()
	{
		for (int i = 0; i < _skillSlots.Count; ++i)
		{
			_skillSlots[i].AddEventListener();
		}
	}
	
	private void _RemoveItemsEventListener()
	{
		for (int i = 0; i < _skillSlots.Count; ++i)
		{
			_skillSlots[i].RemoveEventListener();
		}
	}
	
	public override void Show()
	{
		base.Show();

		_Bind();
	}
	
	public override void Hide()
	{
		base.Hide();
	}
	
	public override void AddReference()
	{
		base.AddReference();
		var leftHolder = transform.Find("AnchorsLeft");
		var rightHolder = transform.Find("AnchorsRight");
		_skillPoint 		= 	rightHolder.Find("Skill/Anchor/NameInfo/NumLabel")			.GetComponent<UILabel>();
		_skillPointCaption 	= 	rightHolder.Find("Skill/Anchor/NameInfo/Caption")			.GetComponent<UILabel>();
		_skillPointState	= 	rightHolder.Find("Skill/Anchor/NameInfo/TagLabel")			.GetComponent<UILabel>();
		_skillItem			=	rightHolder.Find("Skill/Anchor/Template")					.GetComponent<UISkillItem>();
		_skillItem					.gameObject		.SetActive(false);
		_panel 				= 	rightHolder.Find("Skill/Anchor/AnchorCenter/Panel")			.gameObject.GetComponent<UIScrollView>();
		_dragPanel 			= 	rightHolder.Find("Skill/Anchor/AnchorCenter/Panel")			.GetComponent<UIDragPanelOptimise>();
		_curSkillIconSprite =	leftHolder.Find("SkillInfo/Icon")							.GetComponent<UISprite>();
		_curSkillCDLabel 	= 	leftHolder.Find("SkillInfo/Time")							.GetComponent<UILabel>();
		_curSkillDesLabel 	= 	leftHolder.Find("SkillInfo/Dec")							.GetComponent<UILabel>();
		_curSkillLevelLabel = 	leftHolder.Find("SkillInfo/Level")							.GetComponent<UILabel>();
		_curSkillNameLabel 	= 	leftHolder.Find("SkillInfo/Name")							.GetComponent<UILabel>();
		_curSkillCastRangLabel=	leftHolder.Find("SkillInfo/Distance")						.GetComponent<UILabel>();
		// From here on, every change to the local player's servant list calls _OnServantUpdate
		// until RemoveEventListener ends the callback.
		Player.LocalPlayer.Property.ServantInPlayerPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback, _OnServantUpdate);
	}
	
	public override void SetData(ulong id)
	{
		base.SetData(id);
		_Show3DModel();
		_Bind();
	}
	
	private void _Show3DModel()
	{
	}

	/// <summary>
	/// Splits seconds into minutes and seconds for UI text 342; for example, 125 gives 2 and 5.
	/// </summary>
	private string _GetSubTime(int subTime)
	{
		int minutes=subTime/60;
		int seconds=subTime%60;
		return string.Format(ViSealedDB<UITextStruct>.Data(342).Name,minutes,seconds);
	}
	private void _SetCaption()
	{
	}
	
	private void _Bind()
	{
		// Clearing the id first lets _BindItems pick slot 1 as the new selection.
		_curSkillId = 0;
		_BindItems();
		_SetCaptionLabelText();
		// If slot 1 has no spell, _curSkillId stays 0 and _ShowSkillInfo returns without changing
		// the panel.
		_ShowSkillInfo(_curSkillId,_curSkillIsOpen,_curSkillLevel);
	}
	
	private void _SetCaptionLabelText()
	{
		_skillPointCaption.text=ViSealedDB<UITextStruct>.Data(361).Name;
	}
	
	private void _OnServantUpdate (uint eventID,  ReceiveDataServantInPlayerProperty node)
	{
		// _curSkillId is not reset here, so the selection is kept across the rebuild, and
		// _SetSkillInfo reloads its learned flag and level.
		_BindItems();
		_SetSkillInfo();
		_ShowSkillInfo(_curSkillId,_curSkillIsOpen,_curSkillLevel);
	}

	private void _SetSkillInfo()
	{
		HeroStruct idToStruc=ViSealedDB<HeroStruct>.Data(LocalPlayerControler.Instance.GetServantProperty(_id).TemplateID);
		// Slot 0 is skipped because slots start at 1. Only the slot whose spell id matches the
		// selection updates the cached flag and level.
		for(int i=1;i<idToStruc.ActiveSkillNodeList.Length;i++)
		{
			SpellStruct3 spellStruc=(SpellStruct3)idToStruc.ActiveSkillNodeList[i].SpellNode;
			if(spellStruc!=null&&_curSkillId==spellStruc.ID)
			{
				_curSkillIsOpen = LocalPlayerControler.GetServantIsLearn(_id,(byte)i);
				_curSkillLevel = LocalPlayerControler.Instance.GetSevantSpellLevel(_id,i);
			}
		}
	}

	/// <summary>
	/// Required level per slot index; for example, slot 3 needs 4. The table covers indices 0 to 4,
	/// so slot indices must stay below 5.
	/// </summary>
	private static int[] NeedLevel={0,1,2,4,7};

	private void _BindItems()
	{
		List<SkillItemLevelUpdateData> duList =new List<SkillItemLevelUpdateData>();

		HeroStruct idToStruc=ViSealedDB<HeroStruct>.Data(  LocalPlayerControler.Instance.GetServantProperty(_id).TemplateID);
		for(int i=1;i<idToStruc.ActiveSkillNodeList.Length;i++)
		{
			SpellStruct3 spellStruc=(SpellStruct3)idToStruc.ActiveSkillNodeList[i].SpellNode;
			if(spellStruc!=null)
			{
				SkillItemLevelUpdateData skillItemData=new SkillItemLevelUpdateData();
				skillItemData.SetSlot((byte)i);
				skillItemData.Init(_id,(uint)spellStruc.ID,NeedLevel[i]);
				duList.Add(skillItemData);
				// The first slot becomes the selection only when none exists, so a rebind after an
				// update keeps the chosen skill.
				if(i==1&&_curSkillId==0)
				{
					_curSkillId=(uint)spellStruc.ID;
					_SetSkillInfo();
				}
			}
		}
		
		// The drag panel receives the whole list and binds the cells through
		// _OnRefreshItemCallback.
		_UpdateStrangerList(duList);
	}
	
	private void _Destroy()
	{
		_RemoveItemsEventListener();
		for (int i = _skillSlots.Count-1 ; i >= 0; --i)
		{
			_skillSlots[i].Hide();
			NGUITools.Destroy(_skillSlots[i].gameObject);
		}
		_skillSlots.Clear();
	}

	
	private HeroStruct _GetPetIcon(ServantInPlayerProperty data)
	{
		uint id = data.TemplateID;
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(id);
		return heroStruct;
	}
	
	protected virtual void _SetAttrList()
	{
		
	}
	
	/// <summary>
	/// Called by the drag panel for each cell. Each call runs AddReference and AddEventListener
	/// again, so a reused cell object is rewired every time.
	/// </summary>
	protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		SkillItemLevelUpdateData data= (SkillItemLevelUpdateData)dataElement;
		
		UISkillBase item = go.GetComponent<UISkillBase>();
		item.AddReference();
		item.AddEventListener();
		
		UISkillItem skillItem=go.GetComponent<UISkillItem>();
		// The cell's click reports back into _ShowSkillInfo, which also makes that skill the new
		// selection.
		skillItem.ShowSkillInfo=_ShowSkillInfo;
		skillItem.SkillId=data.SkillID;
		skillItem.SetSlot(data.GetSlot());

		// 高亮显示当前选择的技能
		if (_curSkillId == skillItem.SkillId)
		{
			item.SetItemBgSpriteName("XuanZhongDiBan", "XuanZhongDiBanDiGuang");
		}
		else
		{
			item.SetItemBgSpriteName("WeiXuanZhongDiBan", "WeiXuanZhongDiBanDiGuang");
		}
		
		SpellStruct3 spellstruct= ViSealedDB<SpellStruct3>.Data(data.SkillID);
		// SetData binds last, after the slot is set, because binding reads the slot.
		item.SetData(data.ID,spellstruct,data.RequireLevel);
	}
	
	private void _UpdateStrangerList(List<SkillItemLevelUpdateData> list)
	{
		_dragPanel.Begin(list, _OnRefreshItemCallback, 4, 0, 0f, null, null,null,true);
	}
	
	private System.Collections.Generic.List<string> _GetSkillDmgValue(SpellStruct3 spellStruct,int skillLevel)
	{
		System.Collections.Generic.List<string> strList=new System.Collections.Generic.List<string>();
		// xdd is 0.01: growth rates are stored in hundredths, and percent and lifetime values are
		// divided by 100 once more.
		float xdd=1f/100;
		for(int i=0;i<spellStruct.Effects.Length;i++)
		{
			SpellStruct3.DamageEffect damageEffect=spellStruct.Effects[i];
			// Each effect adds five strings in this order: damage value, damage percent, buff
			// damage value, buff percent and buff lifetime. For the damage value, DmgValue 200
			// with DmgVA 1000 at level 2 gives 200 + 1 * 1000 * 0.01 = 210.
			strList.Add(AttributeDicManager.Instance().GetAttValue(damageEffect.DmgType,(int)(damageEffect.DmgValue+(skillLevel-1)*damageEffect.DmgVA*xdd)));
			// For example, DmgAddValue 1000 and DmgAddVA 500 at level 3 give (1000 + 2 * 500 *
			// 0.01) * 0.01 = 10.1; the #0.0 format and parse round it to one decimal.
			float dmgAddPercent=float.Parse(((damageEffect.DmgAddValue+(skillLevel-1)*damageEffect.DmgAddVA*xdd)*xdd).ToString("#0.0"));
			strList.Add(string.Format("{0}%",dmgAddPercent));
			
			//附加bu效果
			BuffStruct3 buffStruct=ViSealedDB<BuffStruct3>.Data((int)damageEffect.BuffID);
			// Buff values grow with level by the same formula as the effect's own values.
			strList.Add(AttributeDicManager.Instance().GetAttValue(buffStruct.DmgType,(int)(buffStruct.DmgValue+(skillLevel-1)*buffStruct.DmgVA*xdd)));
			float buffDmgAddPercent=float.Parse(((buffStruct.DmgAddValue+(skillLevel-1)*buffStruct.DmgAddVA*xdd)*xdd).ToString("#0.0"));
			strList.Add(string.Format("{0}%",buffDmgAddPercent));
			// LifeTime is divided by 100 after growth; for example, 500 at level 1 gives 5.0,
			// which prints as 5.
			float buffLifeTime=float.Parse(((buffStruct.LifeTime+(skillLevel-1)*buffStruct.LifeTimeAdd*xdd)*xdd).ToString("#0.0"));
			strList.Add(buffLifeTime.ToString() );
		}
		
		
		return strList;
	}
	
	private void _ShowSkillInfo(uint skillId,bool isOpen,int skillLevel)
	{

		// An id of 0 means there is no selection, so nothing on the panel changes.
		if (skillId == 0)
		{
			return;
		}
		
		
		// 当前选择的技能
		_curSkillId = skillId;
		_curSkillIsOpen=isOpen;
		_curSkillLevel=skillLevel;
		SpellStruct3 skill = ViSealedDB<SpellStruct3>.Data(skillId);


		// The base description is always shown; the effect text with its damage values is added
		// only for a learned skill.
		string desc = string.Format("[caf7ff]{0}[-]",skill.LocalID);

		if(isOpen)
		{
			string tempDesc= string.Format(skill.EffectLocalID,_GetSkillDmgValue(skill,skillLevel).ToArray());
			desc =desc+ "[ff00ff]\n" + tempDesc + "[-]";
		}

		// Each ??? marker in the text becomes a line break.
		string temp=desc.Replace("???","\n");

		//技能介绍
		_curSkillDesLabel.text = temp;
		
		//图标
		_curSkillIconSprite.spriteName = skill.IconName;
		
		//左技名称
		_curSkillNameLabel.text = skill.Name;
		
		// 技能冷却时间
		_curSkillCDLabel.text = string.Format(_GetTextName(105240), skill.CD / 100);
		
		// 技能等级
		_curSkillLevelLabel.text =string.Format("Lv.{0}",skillLevel);

		//技能范围
		_curSkillCastRangLabel.text =string.Format(_GetTextName(105250),skill.CastRang/100);

	}
	
	private void _BackBtnOnClick(UnityEngine.GameObject go)
	{
		// Goes back through the parent of this page's controller.
		_GetController().GetParent().Back();
	}
}
