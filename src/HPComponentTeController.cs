/*
 * Generic pooled controller for BaseHPTemplete bars, one per character id, which HPComponent uses
 * through the plain, elite and boss subclasses. InitController sets the parent and prefab name and
 * preloads 12 inactive bars into _list. Each bar component sits on the prefab's child named
 * UIRoleHintPanel, so activation, naming and discarding act on its parent, the prefab root.
 * _CreateHP takes an idle bar from _list or loads one from GameObjectPoolManager, and most setters
 * call it first so they also work on ids not yet created; Destroy(id) returns the bar to _list for
 * reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class HPComponentTeController<T> where T : BaseHPTemplete
{
    private GameObject _bloodRoot = null;
    private GameObject _goMainButton = null;
    private GameObject _goButtonsUP = null;
    private GameObject _goButtonsLEFT = null;
    private GameObject _goBloodBtn = null;
    /// <summary>
    /// Set by SetHPActive(bool); SetHP, SetDamageHP and SetMaxHP reapply it to the bar after each
    /// new value.
    /// </summary>
    private bool _hpShow = false;
    private GameObject _parent = null;

    private string _normalLabelPrefabName = "P_UIRoleHintRoot";

    private ulong _currBlood = 100;
    /// <summary>
    /// Bars in use, keyed by character id.
    /// </summary>
    private Dictionary<ulong, BaseHPTemplete> _dic = new Dictionary<ulong, BaseHPTemplete>();

    /// <summary>
    /// Idle bars, used as a stack from the end.
    /// </summary>
    private List<BaseHPTemplete> _list = new List<BaseHPTemplete>();


    public void InitController(GameObject parent, string prefabName)
    {
        _parent = parent;
        _normalLabelPrefabName = prefabName;

        _Init();

    }
    public void SetElite(ulong id, bool bActive)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetElite(bActive);
        }
    }

    public void SetElementType(ulong id, int element)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetElementType(element);
        }
    }

    public void SetBuffActive(ulong id, bool bActive)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetBuffActive(bActive);
        }
    }

    public void SetBuffMaxValue(ulong id, int value)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetBuffMaxValue(value);
        }
    }

    public void SetBuffValue(ulong id, int value)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetBuffValue(value);
        }
    }

    public void SetBuffDeltaValue(ulong id, int value)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetBuffDeltaValue(value);
        }
    }

    public void SetProcessTime(ulong id, float time)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetProcessTime(time);
        }
    }

    /// <summary>
    /// Keeps the flag for bars created later, then applies it to every current bar over a copy of
    /// the keys.
    /// </summary>
    public void SetHPActive(bool bActive)
    {
        _hpShow = bActive;
        List<ulong> keys = new List<ulong>(_dic.Keys);
        for (int index = 0; index < keys.Count; ++index)
        {
            ulong key = keys[index];
            SetHPActive(key, bActive);
        }
    }

    /// <summary>
    /// This toggles the panel object, while Destroy and _CreateHP toggle its parent root.
    /// </summary>
    public void SetActive(ulong id, bool bActive)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].gameObject.SetActive(bActive);
        }
    }

    /// <summary>
    /// Unlike SetActive, this goes through the bar's own SetHPActive instead of toggling objects.
    /// </summary>
    public void SetHPActive(ulong id, bool bActive)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetHPActive(bActive);
        }
    }

    public void SetHP(ulong id, int hp)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetHP(hp);
            _dic[id].SetHPActive(_hpShow);
        }
    }

    public void SetDamageHP(ulong id, int hp,bool isEnemy)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetDamageHP(hp);
            _dic[id].SetHPActive(_hpShow);
        }
    }

    public void SetDamageHP(ulong id, int hp)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetDamageHP(hp);
            _dic[id].SetHPActive(_hpShow);
        }
    }

    public void SetShow(ulong id, bool bIsShow)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetShow(bIsShow);
        }
    }
    /// <summary>
    /// Resets the elite flag, since a bar reused from _list keeps its previous values.
    /// </summary>
    public void CreateHP(ulong id)
    {
        _CreateHP(id);
        SetElite(id, false);
    }

    public void SetTitle(ulong id, string title)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetTitle(title);
        }
    }

    public void SetCharacterName(ulong id, string name)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetCharacterName(name);
        }
    }

    public void SetHPStyle(ulong id, int color)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetHPStyle(color);
        }
    }

    public void SetHPLayerCount(ulong id, int layCount)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetHPLayerCount(layCount);
        }
    }

    public void SetMaxHP(ulong id, int maxHP)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetMaxHP(maxHP);
            _dic[id].SetHPActive(_hpShow);
        }
    }

    /// <summary>
    /// Creates the bar if missing, then cWndManager.CalcWorldPositionToNGUI converts the world
    /// position into the panel's local position under its root.
    /// </summary>
    public void SetPosition(ulong id, Vector3 wordPos)
    {
        _CreateHP(id);
        if (!_dic.ContainsKey(id))
        {
            return;
        }
        Vector3 vec = cWndManager.CalcWorldPositionToNGUI(wordPos);
        _dic[id].gameObject.transform.localPosition =vec;
    }

    /// <summary>
    /// The bar is hidden and keeps its last values until it is reused from _list.
    /// </summary>
    public void Destroy(ulong id)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].transform.parent.gameObject.SetActive(false);
            _list.Add(_dic[id]);
            _dic.Remove(id);
        }
    }

    /// <summary>
    /// Discards the root of each live bar to GameObjectPoolManager; idle bars in _list stay.
    /// </summary>
    public void Destroy()
    {
        foreach (ulong key in _dic.Keys)
        {
            GameObjectPoolManager.Instance.Discard(_dic[key].transform.parent.gameObject);
        }

        _dic.Clear();
    }

    /// <summary>
    /// If no idle bar is left and the pool returns null, the id stays out of _dic, and the callers'
    /// ContainsKey checks then skip it.
    /// </summary>
    private void _CreateHP(ulong id)
    {
        if (_dic.ContainsKey(id))
        {
            return;
        }
        if (_list.Count > 0)
        {
            BaseHPTemplete hpBar = _list[_list.Count-1];
            // A reused root is named by the bare id, for example "42" for id 42, whereas _AddBlood
            // keeps the prefab object's name and appends "42".
            hpBar.transform.parent.name = id.ToString();
            _dic[id] = hpBar;
            hpBar.transform.parent.gameObject.SetActive(true);
            _list.RemoveAt(_list.Count - 1);
        }
        else
        {
            // 加载血条预置
            GameObject obj = GameObjectPoolManager.Instance.GetObject(_normalLabelPrefabName, ResType.T_DynamicUIPrefab);
            if (obj == null)
            {
                return;
            }
            _AddBlood(id, obj);
        }
    }

    private void Start()
    {
        _AddReference();
        _AddEventListener();
    }

    private void _AddReference()
    {

    }

    private void _AddEventListener()
    {

    }
    private void _AddBlood(ulong id, GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // Find takes the direct child named UIRoleHintPanel; the bar gets placeholder values (name
        // testName, max 1000, HP 100) before it enters _dic.
        BaseHPTemplete hpBar = go.transform.Find("UIRoleHintPanel").GetComponent<BaseHPTemplete>();
        go.name = go.name + id.ToString();

        hpBar.Init();
        go.transform.parent = _parent.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = Vector3.zero;
        go.SetActive(true);

        hpBar.SetCharacterName("testName");
        hpBar.SetMaxHP(1000);
        hpBar.SetHP(100);

        _dic[id] = hpBar;
    }

    /// <summary>
    /// Prepares an idle bar with an empty name, a max of 1000 and HP of 100, deactivates its root
    /// and pushes it onto _list.
    /// </summary>
    private void _PreInitBlood(GameObject obj)
    {
        BaseHPTemplete hpBar = obj.transform.Find("UIRoleHintPanel").GetComponent<BaseHPTemplete>();
        hpBar.Init();
        obj.transform.parent = _parent.transform;
        obj.transform.localScale = Vector3.one;

        obj.transform.position = Vector3.zero;

        hpBar.SetCharacterName(string.Empty);
        hpBar.SetMaxHP(1000);
        hpBar.SetHP(100);

        obj.SetActive(false);

        _list.Add(hpBar);
    }
    /// <summary>
    /// Preloads 12 bars; a null from the pool stops the loop early and leaves fewer idle bars.
    /// </summary>
    private void _Init()
    {
        for (int index = 0; index < 12; ++index)
        {
            // 加载血条
            GameObject obj = GameObjectPoolManager.Instance.GetObject(_normalLabelPrefabName, ResType.T_DynamicUIPrefab);
            if (obj == null)
            {
                return;
            }
            _PreInitBlood(obj);
        }
    }
}
