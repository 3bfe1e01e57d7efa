/*
 * Keeps one BaseComponentOpt bar per character id under a parent object, for HPComponentOpt.
 * InitController must run first: it sets the parent and prefab name and preloads a given number of
 * inactive bars into _list. _CreateHP hands out a preloaded bar while any are left and otherwise
 * loads a new one from GameObjectPoolManager. Setters that change HP, style or layers create the
 * bar on demand, while the others skip unknown ids. Destroyed bars are discarded to
 * GameObjectPoolManager, so _list only ever holds preloaded bars.
 */
using UnityEngine;
using System.Collections.Generic;

public class HPComponentController
{
    private GameObject _bloodRoot = null;
    private GameObject _goMainButton = null;
    private GameObject _goButtonsUP = null;
    private GameObject _goButtonsLEFT = null;
    private GameObject _goBloodBtn = null;
    /// <summary>
    /// Last value from SetHPActive(bool); SetHP, SetDamageHP and SetMaxHP reapply it to the bar's
    /// HP display.
    /// </summary>
    private bool _hpShow = false;
    private GameObject _parent = null;

    private string _normalLabelPrefabName = "P_UIRoleHintRoot";

    private ulong _currBlood = 100;
    /// <summary>
    /// Bars in use, keyed by character id.
    /// </summary>
    private Dictionary<ulong, BaseComponentOpt> _dic = new Dictionary<ulong, BaseComponentOpt>();

    /// <summary>
    /// Idle preloaded bars, taken from the end.
    /// </summary>
    private List<BaseComponentOpt> _list = new List<BaseComponentOpt>();

    public void InitController(GameObject parent, string prefabName,int instnum)
    {
        _parent = parent;
        _normalLabelPrefabName = prefabName;


        _Init(instnum);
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
    }

    public void SetBuffMaxValue(ulong id, int value)
    {
    }

    public void SetBuffValue(ulong id, int value)
    {
    }

    public void SetBuffDeltaValue(ulong id, int value)
    {
    }

    public void SetProcessTime(ulong id, float time)
    {
    }

    /// <summary>
    /// Stores the flag for bars set up later, then applies it to every current bar through a
    /// snapshot of the keys.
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

    public void SetActive(ulong id, bool bActive)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].gameObject.SetActive(bActive);
        }
    }

    /// <summary>
    /// Here the whole bar object is shown or hidden, the same as SetActive(id).
    /// </summary>
    public void SetHPActive(ulong id, bool bActive)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].gameObject.SetActive(bActive);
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

    public void SetDamageHP(ulong id, int hp, bool isEnemy)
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
    /// Creates the bar if needed, then clears its elite flag.
    /// </summary>
    public void CreateHP(ulong id)
    {
        _CreateHP(id);
        SetElite(id, false);
    }

    public void SetTitle(ulong id, string title)
    {
    }

    public void SetCharacterName(ulong id, string name)
    {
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
    /// Returns without creating a bar; cWndManager.CalcWorldPositionToNGUI converts the world
    /// position into the bar's local position.
    /// </summary>
    public void SetPosition(ulong id, Vector3 wordPos)
    {
        if (!_dic.ContainsKey(id))
        {
            return;
        }
        Vector3 vec = cWndManager.CalcWorldPositionToNGUI(wordPos);
        _dic[id].gameObject.transform.localPosition =vec;
    }

    /// <summary>
    /// The name is cleared and the object deactivated before the discard, and the bar does not go
    /// back to _list.
    /// </summary>
    public void Destroy(ulong id)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].name = string.Empty;
            if (_dic[id].gameObject.activeSelf)
            {
                _dic[id].gameObject.SetActive(false);
            }
            GameObjectPoolManager.Instance.Discard(_dic[id].gameObject);
            _dic.Remove(id);
        }
    }

    /// <summary>
    /// Discards every live bar without deactivating it first; idle bars in _list are kept.
    /// </summary>
    public void Destroy()
    {
        foreach (ulong key in _dic.Keys)
        {
            _dic[key].name = string.Empty;
            GameObjectPoolManager.Instance.Discard(_dic[key].gameObject);
        }
        _dic.Clear();
    }

    /// <summary>
    /// If there is no preloaded bar and the pool returns null, the id stays out of _dic, and the
    /// callers' ContainsKey checks then skip it.
    /// </summary>
    private void _CreateHP(ulong id)
    {
        if (_dic.ContainsKey(id))
        {
            return;
        }
        if (_list.Count > 0)
        {
            // A reused bar is renamed to the bare id and activated before it moves from _list to
            // _dic.
            BaseComponentOpt hpBar = _list[_list.Count - 1];
            hpBar.transform.name = id.ToString();
            _dic[id] = hpBar;
            hpBar.transform.gameObject.SetActive(true);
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

    /// <summary>
    /// The component sits on the loaded object itself; the bar is named by the id, gets a max of
    /// 1000 and HP of 100, and goes straight into _dic.
    /// </summary>
    private void _AddBlood(ulong id, GameObject go)
    {
        if (go == null)
        {
            return;
        }
        BaseComponentOpt hpBar = go.transform.GetComponent<BaseComponentOpt>();
        go.name = id.ToString();

        hpBar.Init();
        go.transform.parent = _parent.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = new Vector3(0, 10000, 0);
        go.SetActive(true);

        hpBar.SetMaxHP(1000);
        hpBar.SetHP(100f);

        _dic[id] = hpBar;
    }

    /// <summary>
    /// Same setup as _AddBlood, except that the bar is not named by an id, stays inactive and waits
    /// in _list.
    /// </summary>
    private void _PreInitBlood(GameObject obj)
    {
        BaseComponentOpt hpBar = obj.transform.GetComponent<BaseComponentOpt>();
        hpBar.Init();
        obj.transform.parent = _parent.transform;
        obj.transform.localScale = Vector3.one;

        obj.transform.position = new Vector3(0, 10000, 0);

        hpBar.SetMaxHP(1000);
        hpBar.SetHP(100f);

        obj.SetActive(false);

        _list.Add(hpBar);
    }
    /// <summary>
    /// Loads up to instnum bars; a null from the pool stops preloading and leaves fewer.
    /// </summary>
    private void _Init(int instnum)
    {
        for (int index = 0; index < instnum; ++index)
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
