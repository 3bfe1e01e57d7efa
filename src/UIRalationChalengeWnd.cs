/*
 * A window controller that finds or adds the challenge panel on the "Anchors" child and forwards
 * data to it.
 */
using UnityEngine;

public class UIRalationChalengeWnd : ViewController  {
	
	private UIRalationChalenge _comp;

	public UIRalationChalengeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model,wndName,prefabName,-1){
	}

	public UIRalationChalenge Comp{
		get{
			return _comp;
		}
	}

	public override void Open(){
		
		base.Open ();
	}

	public override void AddReference ()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRalationChalenge>();
		if(_comp == null){
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRalationChalenge>();
		}
		AddSubPanel(_comp);
	}

    public void SetData(FriendshipStruct ralaionCost, int index)
    {
        // _comp exists only after AddReference has run. Calls made before that are ignored.
        if (_comp != null)
        {
            _comp._SetData(ralaionCost, index);
        }
    }
}
