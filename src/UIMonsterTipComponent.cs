/*
 * Keeps one pointer object per enemy character, hidden while the enemy is inside an inner area.
 * _TestMonsters converts each enemy's world position to NGUI space, adds or updates its pointer,
 * and removes pointers for ids on MonsterTipDAL's death list. Each timer run calls it and
 * schedules the next run 0.02 seconds later. Hide detaches the timer node.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMonsterTipComponent : BaseSubPanelComp
{
    GameObject _monsterTipRoot;
    GameObject _monsterTipTemplete;

    /// <summary>
    /// Maps a character id to its pointer object; each id gets at most one.
    /// </summary>
    Dictionary<ulong, GameObject> _monsterTipDic = new Dictionary<ulong, GameObject>();

    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();

    public UIMonsterTipComponent()
    { }

    public override void AddReference()
    {
        base.AddReference();
        _monsterTipRoot = transform.Find("AnchorCenter/MonsterTip").gameObject;
        _monsterTipTemplete = transform.Find("AnchorCenter/MonsterTip/TipItem").gameObject;
        _monsterTipTemplete.SetActive(false);
    }

    public override void Show()
    {
    }

    public override void Hide()
    {
        base.Hide();
        _tipTimerNode.Detach();
    }

    void _ClearMonstersTipDic()
    {
        foreach (var item in _monsterTipDic.Values)
        {
            NGUITools.Destroy(item);
        }
        _monsterTipDic.Clear();
    }

    void _AddMonstersDic(ulong id, ViVector3 pos)
    {
        // Every update records the position with MonsterTipDAL, even when the pointer already
        // exists.
        MonsterTipDAL.Instance.Add(id, pos);
        if (!_monsterTipDic.ContainsKey(id))
        {
            var go = NGUITools.AddChild(_monsterTipRoot, _monsterTipTemplete);
            _monsterTipDic[id] = go;
        }
        // Where IsInner holds, the pointer is hidden. Otherwise it is shown and placed at
        // TryGetIntersection's point and rotation. When there is no intersection, it goes at the
        // raw position with zero rotation.
        if (MonsterTipDAL.Instance.IsInner(pos))
        {
            _monsterTipDic[id].gameObject.SetActive(false);
        }
        else
        {
            _monsterTipDic[id].gameObject.SetActive(true);
            ViVector3 newPos = pos;
            ViVector3 eriler = MathConvert.Convert(Vector3.zero);
            if (MonsterTipDAL.Instance.TryGetIntersection(pos, ref newPos, ref eriler))
            {
                _monsterTipDic[id].transform.localPosition = MathConvert.Convert(newPos);
                _monsterTipDic[id].transform.localEulerAngles = MathConvert.Convert(eriler);
            }
            else
            {
                _monsterTipDic[id].transform.localPosition = MathConvert.Convert(pos);
                _monsterTipDic[id].transform.localEulerAngles = MathConvert.Convert(eriler);
            }
        }
    }

    public void AddMonstersTip(ulong id, ViVector3 pos)
    {
        _AddMonstersDic(id, pos);
    }

    public void RemoveMonstersTip(ulong id)
    {
        if (_monsterTipDic.ContainsKey(id))
        {
            NGUITools.Destroy(_monsterTipDic[id].gameObject);
            _monsterTipDic.Remove(id);
        }
    }

    /// <summary>
    /// Each run reschedules itself through OnStartTime, so the loop continues until the timer node
    /// is detached.
    /// </summary>
    void _RefleshCDTimes()
    {
        _TestMonsters();
        ViTimerInstance.SetTime(_tipTimerNode, 0.02f, OnStartTime);
    }

    void OnStartTime(ViTimeNodeInterface node)
    {
        _RefleshCDTimes();
    }


    void _TestMonsters()
    {
        // Nothing is placed until MonsterTipDAL is initialised.
        if (!MonsterTipDAL.Instance.IsInited())
        {
            return;
        }
        var list = cCharacterManager.EnemyCharactersList;
        for (int i = 0; i < list.Count; i++)
        {
            Vector3 worldPos = list[i].mWorldPosition;
            var uiPos = cWndManager.CalcWorldPositionToNGUI(worldPos);
            // GetLow is added to the NGUI position before the tip is added or updated.
            var centerpos = MathConvert.Convert(uiPos) + MonsterTipDAL.Instance.GetLow();
            AddMonstersTip(list[i].ID, centerpos);
        }

        var deathList = MonsterTipDAL.Instance.GetDeathList();
        for (int i = 0; i < deathList.Count; i++)
        {
            var id = deathList[i];
            RemoveMonstersTip(id);
        }
    }

}
