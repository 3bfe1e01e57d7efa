/*
 * Routes per-character HP bar commands to one of three bar controllers (plain, elite, boss) by the
 * style recorded for each id, and mirrors values into HPManager where the method stores them.
 * AddReference must run first, because _Init binds each controller to this object and a prefab
 * name and preloads its bars. Each frame, Update walks HPManager's list and pushes every entry's
 * current value back through SetHP. _hpIDs maps id to style, and _maxHPDics keeps the last max HP
 * per id so a bar created later still receives it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HPComponent : BaseSubPanelComp
{
    private PlainHPControl _baseHPController = new PlainHPControl();
    private EliteHPControl _eliteHPController = new EliteHPControl();
    private BossHPControl _bossHPController = new BossHPControl();
    /// <summary>
    /// Style per id, which picks the controller for every later call on that id; CreateHP fills it,
    /// and so does any lookup of an unknown id, which records Plain.
    /// </summary>
    private Dictionary<ulong, HPStyleEnum> _hpIDs = new Dictionary<ulong, HPStyleEnum>();
    /// <summary>
    /// Last max HP per id, so CreateHP(HPDataBase) can apply a max that was set before the bar
    /// existed; Destroy(id) leaves the entry in place.
    /// </summary>
    private Dictionary<ulong, ulong> _maxHPDics = new Dictionary<ulong, ulong>();

    public override void AddReference()
    {
        base.AddReference();
        _Init();
    }

    private void Update()
    {
        _UpdateHPData();
    }

    private void _UpdateHPData()
    {
        // Traverses from GetHead until IsEnd; Next advances the node by reference.
        ViDoubleLinkNode3<HPData> node = HPManager.Instance.GetHead();
        while (!HPManager.Instance.IsEnd(node))
        {
            SetHP(node.Data.ID, node.Data.CurrValue);
            ViDoubleLink3<HPData>.Next(ref node);
        }
    }

    private void _Init()
    {
        _baseHPController.InitController(base.gameObject, "P_UIRoleHintRoot");
        _eliteHPController.InitController(base.gameObject, "P_UIEliteHintRoot");
        _bossHPController.InitController(base.gameObject, "P_UIBossHintRoot");

    }
    /// <summary>
    /// Creates a Plain bar only; unlike the style overload, it does not call HPManager.CreateHP.
    /// </summary>
    public void CreateHP(ulong id)
    {
        HPDataBase data = new HPDataBase();
        data.ID = id;
        data.style = HPStyleEnum.Plain;

        CreateHP(data);
    }

    public void CreateHP(ulong id, HPStyleEnum style)
    {
        HPManager.Instance.CreateHP(id, style);

        HPDataBase data = new HPDataBase();
        data.ID = id;
        data.style = style;

        CreateHP(data);
    }

    /// <summary>
    /// The style's controller creates the bar before the style is recorded, and then any stored max
    /// HP, for example 5000 from an earlier SetMaxHP, is applied to the new bar.
    /// </summary>
    public void CreateHP(HPDataBase data)
    {
        _GetController(data.style).CreateHP(data.ID);
        _hpIDs[data.ID] = data.style;

        if (_maxHPDics.ContainsKey(data.ID))
        {
            int maxHP = (int)_maxHPDics[data.ID];
            _GetController(data.style).SetMaxHP(data.ID, maxHP);
        }
    }

    public void SetShowHp(ulong id, bool bIsShow)
    {
        _GetController(_GetHPStyleEnum(id)).SetShow(id, bIsShow);
    }

    public void Destroy(ulong id)
    {
        HPManager.Instance.Remove(id);
        if (_hpIDs.ContainsKey(id))
        {
            _GetController(_GetHPStyleEnum(id)).Destroy(id);
            _hpIDs.Remove(id);
        }
    }

    /// <summary>
    /// Releases the live bars of all three controllers and forgets every style; stored max HP
    /// values stay.
    /// </summary>
    public void Destroy()
    {
        _baseHPController.Destroy();
        _bossHPController.Destroy();
        _eliteHPController.Destroy();
        _hpIDs.Clear();
    }


    /// <summary>
    /// HPManager is updated first, then the bar, which the controller creates if the id has none,
    /// then the cache that CreateHP reads.
    /// </summary>
    public void SetMaxHP(ulong id, int maxHP)
    {
        HPManager.Instance.SetMaxValue(id, maxHP);
        _GetController(_GetHPStyleEnum(id)).SetMaxHP(id, maxHP);

        _maxHPDics[id] = (ulong)maxHP;
    }

    public void SetCharacterName(ulong id, string name)
    {
        HPManager.Instance.SetName(id, name);
        _GetController(_GetHPStyleEnum(id)).SetCharacterName(id, name);
    }

    public void SetTitle(ulong id, string name)
    {
        HPManager.Instance.SetTitle(id, name);
        _GetController(_GetHPStyleEnum(id)).SetTitle(id, name);
    }


    public void SetPosition(ulong id, Vector3 wordPos)
    {
        _GetController(_GetHPStyleEnum(id)).SetPosition(id, wordPos);
    }

    public void SetProcessTime(ulong id, float time)
    {
        _GetController(_GetHPStyleEnum(id)).SetProcessTime(id, time);
    }



    public void SetHPStyle(ulong id, int colorStyle)
    {
        _GetController(_GetHPStyleEnum(id)).SetHPStyle(id, colorStyle);
    }

    public void SetHPLayerCount(ulong id, int layCount)
    {
        _GetController(_GetHPStyleEnum(id)).SetHPLayerCount(id, layCount);
    }

    public void SetHP(ulong id, int hp)
    {
        HPManager.Instance.SetValue(id, hp);
        _GetController(_GetHPStyleEnum(id)).SetHP(id, hp);
    }

    /// <summary>
    /// Only the plain controller's bars and show flag change; elite and boss controllers keep their
    /// own.
    /// </summary>
    public void SetHPActive(bool bActive)
    {
        _baseHPController.SetHPActive(bActive);
    }

    public void SetActive(ulong id, bool bActive)
    {
        _GetController(_GetHPStyleEnum(id)).SetActive(id, bActive);
    }

    public void SetHPActive(ulong id, bool bActive)
    {
        _GetController(_GetHPStyleEnum(id)).SetHPActive(id, bActive);
    }

    public void SetElite(ulong id, bool bActive)
    {
        _GetController(_GetHPStyleEnum(id)).SetElite(id, bActive);
    }

    public void SetElementType(ulong id, int type)
    {
        _GetController(_GetHPStyleEnum(id)).SetElementType(id, type);
    }

    public void SetBuffActive(ulong id, bool bActive)
    {
        _GetController(_GetHPStyleEnum(id)).SetBuffActive(id, bActive);
    }

    public void SetBuffMaxValue(ulong id, int value)
    {
        _GetController(_GetHPStyleEnum(id)).SetBuffMaxValue(id, value);
    }

    public void SetBuffValue(ulong id, int value)
    {
        _GetController(_GetHPStyleEnum(id)).SetBuffValue(id, value);
    }

    public void SetBuffDeltaValue(ulong id, int value)
    {
        _GetController(_GetHPStyleEnum(id)).SetBuffDeltaValue(id, value);
    }

    /// <summary>
    /// This lookup has a side effect: an id never passed to CreateHP is recorded as Plain, so calls
    /// made before CreateHP go to the plain controller until CreateHP overwrites the entry.
    /// </summary>
    private HPStyleEnum _GetHPStyleEnum(ulong id)
    {
        if (_hpIDs.ContainsKey(id))
        {
            return _hpIDs[id];
        }

        _hpIDs[id] = HPStyleEnum.Plain;
        return _hpIDs[id];
    }

    /// <summary>
    /// Elite and Boss have their own controllers; Plain and any other value use the plain one.
    /// </summary>
    private HPComponentTeController<BaseHPTemplete> _GetController(HPStyleEnum type)
    {
        switch (type)
        {
            case HPStyleEnum.Elite:
                {
                    return _eliteHPController;
                }
            case HPStyleEnum.Boss:
                {
                    return _bossHPController;
                }
            case HPStyleEnum.Plain:
                {
                    return _baseHPController;
                }
            default:
                {
                    return _baseHPController;
                }
        }
    }
}

public class HPDataBase
{
    public ulong ID;
    public HPStyleEnum style;
}
