/*
 * Test HUD with two buttons under Right. Button0 fires skill 200000 through the player's command.
 * Button1 toggles automatic play and switches its label between two UI texts. Show reapplies the
 * stored flag, and because _isOpen starts true, the first Show turns auto play on.
 */
using UnityEngine;

public class TestHudComponent : BaseSubPanelComp
{
    private GameObject _funBtn0;

    private GameObject _funBtn1;
    private UILabel _funBtn1Label;

    private bool _isOpen = true;

    public override void Show()
    {
        base.Show();
        this._SetAutoPlayModle();
        return;
    }

    public override void Hide()
    {
        base.Hide();
        return;
    }

    public override void AddReference()
    {
        base.AddReference();
        _funBtn0 = transform.Find("Right/Button0").gameObject;
        _funBtn1 = transform.Find("Right/Button1").gameObject;
        // These lookups must succeed before AddEventListener or Show runs, because both use the
        // objects found here.
        _funBtn1Label = _funBtn1.transform.Find("Label").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_funBtn0).onClick = _FunBtn0Handle;
        UIEventListener.Get(_funBtn1).onClick = _FunBtn1Handle;
    }

    void _FunBtn0Handle(GameObject go)
    {
        cCharacterManager.Instance.Player.FiredSkill_Command(200000, 0);
        return;
    }

    void _FunBtn1Handle(GameObject go)
    {
        _isOpen = !_isOpen;
        _SetAutoPlayModle();
        return;
    }

    void _SetAutoPlayModle()
    {
        ManualAutoPlayModuleManager.AutoPlay = _isOpen;

        if (_isOpen)
        {
            _funBtn1Label.text = ViSealedDB<UITextStruct>.Data(100530).Name;
        }
        else
        {
            _funBtn1Label.text = ViSealedDB<UITextStruct>.Data(100540).Name;
        }
        
        return;
    }
}
