/*
 * Drives per-character HP bars through three HPComponentController instances (plain, elite, boss)
 * with fixed preload counts, and also hides and restores the bars of friendly characters. Per-id
 * calls route by the style in _hpIDs, and values are mirrored into HPManager where the method
 * stores them. The hide methods deactivate bars and collect them in _BloodHideList; ActiveFriendHP
 * shows again those whose friend is still alive, and the clear methods drop or discard entries
 * from that list. Bars are matched to characters by parsing the bar object's name as a ulong id.
 */
using UnityEngine;
using System.Collections.Generic;

public class HPComponentOpt : BaseSubPanelComp
{
    /// <summary>
    /// Guards _Init so that repeated AddReference calls do not preload another set of bars.
    /// </summary>
    private bool inited = false;

    private HPComponentController _baseHPController = new HPComponentController();
    private HPComponentController _eliteHPController = new HPComponentController();
    private HPComponentController _bossHPController = new HPComponentController();
    private Dictionary<ulong, HPStyleEnum> _hpIDs = new Dictionary<ulong, HPStyleEnum>();
    private Dictionary<ulong, ulong> _maxHPDics = new Dictionary<ulong, ulong>();

    /// <summary>
    /// Bars hidden by HideFriendHP, in hiding order; read by ActiveFriendHP and ClearVirtualHPBar.
    /// </summary>
    private List<GameObject> _BloodHideList = new List<GameObject>();

    public override void AddReference()
    {
        base.AddReference();
        _Init();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Walks HPManager's list from GetHead until IsEnd and pushes each current value through SetHP.
    /// </summary>
    private void _UpdateHPData()
    {
        ViDoubleLinkNode3<HPData> node = HPManager.Instance.GetHead();
        while (!HPManager.Instance.IsEnd(node))
        {
            SetHP(node.Data.ID, node.Data.CurrValue);
            ViDoubleLink3<HPData>.Next(ref node);
        }
    }

    private void _Init()
    {
        if (!inited)
        {
            inited = true;
            // Preloads 10 plain, 6 elite and 3 boss bars.
            _baseHPController.InitController(base.gameObject, "P_UIRoleHintRootOpt",10);
            _eliteHPController.InitController(base.gameObject, "P_UIEliteHintRootOpt",6);
            _bossHPController.InitController(base.gameObject, "P_UIBossHintRootOpt",3);
        }
        

    }

    public void CreateHP(ulong id, HPStyleEnum style)
    {
        // Recreating an id first removes its old bar, which matters when the style changes and the
        // bar must move to another controller. Only the bar goes: the id's stored max HP and its
        // HPManager record stay, so CreateHP(HPDataBase) reapplies a max HP set before creation.
        if (_hpIDs.ContainsKey(id))
        {
            _GetController(_hpIDs[id]).Destroy(id);
        }

        HPManager.Instance.CreateHP(id, style);

        HPDataBase data = new HPDataBase();
        data.ID = id;
        data.style = style;

        CreateHP(data);
    }

    /// <summary>
    /// Any stored max HP is applied after creation, so a SetMaxHP made earlier still takes effect.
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

    /// <summary>
    /// Unlike Destroy(), this also drops the stored max HP, so a recreated id starts without it.
    /// </summary>
    public void Destroy(ulong id)
    {
        HPManager.Instance.Remove(id);
        if (_hpIDs.ContainsKey(id))
        {
            _GetController(_GetHPStyleEnum(id)).Destroy(id);
            _hpIDs.Remove(id);
            _maxHPDics.Remove(id);
        }
    }

    /// <summary>
    /// Clears styles but keeps _maxHPDics and _BloodHideList.
    /// </summary>
    public void Destroy()
    {
        _baseHPController.Destroy();
        _bossHPController.Destroy();
        _eliteHPController.Destroy();
        _hpIDs.Clear();
    }

    /// <summary>
    /// The max goes to HPManager, to the bar (created on demand) and to the cache that CreateHP
    /// reads.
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
        _GetController(_GetHPStyleEnum(id)).SetPosition(id,wordPos);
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
    /// Affects only the plain controller and its show flag.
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
    /// GetComponentsInChildren skips inactive objects by default, so only active bars are found and
    /// a bar that is already hidden is not listed twice.
    /// </summary>
    public void HideFriendHP()
    {
         UIEliteComponentOpt[] hpEliteBars = this.transform.GetComponentsInChildren<UIEliteComponentOpt>();
         for (int i = 0; i < hpEliteBars.Length; i++)
         {
            ulong id = 0;
             bool retBool = ulong.TryParse(hpEliteBars[i].transform.name, out id);
             // A name that does not parse as an id ends the whole scan, so later bars go
             // unchecked.
             if (!retBool)
             {
                 return;
             }
            // Only bars whose id belongs to a friend character are hidden and recorded.
            if (cCharacterManager.Instance.GetFriendCharacter(id) != null)
            {
                hpEliteBars[i].gameObject.SetActive(false);
                _BloodHideList.Add(hpEliteBars[i].gameObject);
            }
            
         }
        
    }

    /// <summary>
    /// A bar is shown again only if its friend still exists and is alive; the list is cleared
    /// either way, so the other bars stay hidden and are no longer tracked.
    /// </summary>
    public void ActiveFriendHP()
    {
        for (int i = 0; i < _BloodHideList.Count; i++)
        {
            ulong id = 0;
            if (ulong.TryParse(_BloodHideList[i].name, out id))
            {
                iCharacterControllerBaseInterface BloodFriendCha;
                BloodFriendCha = cCharacterManager.Instance.GetFriendCharacter(id);
                if (BloodFriendCha != null && !BloodFriendCha.IsDead)
                {
                    _BloodHideList[i].SetActive(true);
                }
            }
        }
        _BloodHideList.Clear();
    }

    /// <summary>
    /// Looks the id up in all groups, not only friends, and hides every active bar named by that id
    /// while the character is alive.
    /// </summary>
    public void HideFriendHP(ulong id)
    {
        UIEliteComponentOpt[] hpEliteBars = this.transform.GetComponentsInChildren<UIEliteComponentOpt>();
        iCharacterControllerBaseInterface BloodFriendCha = cCharacterManager.Instance.GetCharacterInAllGroup(id);
        foreach ( UIEliteComponentOpt cooU in hpEliteBars)
        {
            ulong nameVal = 0;
            if (ulong.TryParse(cooU.transform.name, out nameVal))
            {
                if ( id == nameVal)
                {
                    if(BloodFriendCha != null && !BloodFriendCha.IsDead)
                    {
                        cooU.gameObject.SetActive(false);
                        _BloodHideList.Add(cooU.gameObject);
                    } 
                }
                
            }
        }
    }


    /// <summary>
    /// Bars of characters that SeperatePersonMgr marks as virtual are discarded to the pool, and
    /// their slots are set to null rather than removed, so indices and Count stay the same.
    /// </summary>
    public void ClearVirtualHPBar()
    {
        for ( int i=0;i<_BloodHideList.Count;i++)
        {
            ulong nameValue =0;
            if ( ulong.TryParse(_BloodHideList[i].name, out nameValue))
            {
                iCharacterControllerBaseInterface character = null;
                character = cCharacterManager.Instance.GetCharacterInAllGroup(nameValue);
                if ( character != null && SeperatePersonMgr.instance.IsVirtualPerson(character.ID))
                {
                    GameObjectPoolManager.Instance.Discard(_BloodHideList[i]);
                    _BloodHideList[i] = null;
                }
            }
        }
    }

    /// <summary>
    /// Forgets the hidden bars without making them active again.
    /// </summary>
    public void ClearHideBloodBar()
    {
        if ( _BloodHideList.Count>0)
        {
            _BloodHideList.Clear();
        }
    }

    /// <summary>
    /// An unknown id is recorded as Plain on first lookup, so setters called before CreateHP use
    /// the plain controller.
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
    /// Plain and any style not listed use the plain controller.
    /// </summary>
    private HPComponentController _GetController(HPStyleEnum type)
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
