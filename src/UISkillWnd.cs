/// <summary>
/// Window controller for the skill page: AddReference finds or adds the UISkillCompoent on the
/// Anchors child and registers it as a sub-panel, and SetData forwards the servant id to it once it
/// exists.
/// </summary>
public class UISkillWnd : ViewController
{
	private UISkillCompoent _comp;
	public UISkillCompoent Comp{ get{return _comp;} }
	
	public UISkillWnd(WndModuleDefine.WNDMODULE model,string wndName,string prefabName) : base(model, wndName, prefabName,-1){}
	
	public override void Open()
	{
		base.Open();
	}
	
	public override void AddReference() 
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISkillCompoent>();
		if (_comp == null)
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISkillCompoent>();
		
		AddSubPanel (_comp);
	}
	
	public void SetData(ulong id)
	{
		if (_comp != null)
		{
			_comp.SetData(id);
		}
	}
}
