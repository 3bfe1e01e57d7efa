using UnityEngine;

/// <summary>
/// One entry of a list of game systems (as the fight power tips show them): an icon
/// ("Root/Icon"), a name ("Root/Name") and a description ("Root/Desc"). A click on the icon opens
/// the system's window; entered from the fight power tips it also hides those tips.
/// </summary>
public class UISettleSystemTemplate : MonoBehaviour
{
    public bool IsFightPowerTipsEnter = false;

    private int _module;
    private UISprite _icon;
    private UILabel _nameLabel;
    private UILabel _descLabel;

    public int Module
    {
        get { return _module; }
    }

    public void AddReference()
    {
        _icon = _Find<UISprite>("Root/Icon");
        _nameLabel = _Find<UILabel>("Root/Name");
        _descLabel = _Find<UILabel>("Root/Desc");
    }

    public void AddEventListener()
    {
        if (_icon != null)
        {
            UIEventListener.Get(_icon.gameObject).onClick = _IconOnClick;
        }
    }

    public void SetData(int module, string icon, string name, string description)
    {
        _module = module;
        if (_icon != null)
        {
            _icon.spriteName = icon;
        }
        if (_nameLabel != null)
        {
            _nameLabel.text = name;
        }
        if (_descLabel != null)
        {
            _descLabel.text = description;
        }
    }

    private void _IconOnClick(GameObject go)
    {
        if (IsFightPowerTipsEnter)
        {
            FightPowerTipsMgr tips = GetComponentInParent<FightPowerTipsMgr>();
            if (tips != null)
            {
                tips.Hide();
            }
        }
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd((WndModuleDefine.WNDMODULE)_module);
    }

    private T _Find<T>(string path) where T : Component
    {
        Transform trans = transform.Find(path);
        return trans != null ? trans.GetComponent<T>() : null;
    }
}
