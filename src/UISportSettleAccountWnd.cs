/*
 * Window controller for the battle settlement screen. AddReference binds a
 * UISportSettleAccountComponent under the "Anchors" child. Callers store either battle reward data
 * or arena result data, and the Show methods forward that data to the component. Opening the
 * window hides the level's main controller object and pauses world AI.
 */
using System;
using UnityEngine;


/// <summary> 单挑战胜失败窗口--背景图片 </summary>
public class UISportSettleAccountWnd : ViewController
{
    #region Enum

    /// <summary> 战斗结算界面类型 </summary>
    public enum BattleFailResultType
    {
        /// <summary> 默认 </summary>
        BATTLE_NULL = 0,

        /// <summary> 竞技场战斗 </summary>
        BATTLE_ARENA = 1,
    }

    #endregion

    #region 成员变量

    private UISportSettleAccountComponent _comp;

    /// <summary> 竞技场结算数据 </summary>
    private ArenaBattleResultProperty _arenaBattleResultProperty;

    /// <summary> 战斗结算界面类型 </summary>
    public BattleFailResultType resultType;

    /// <summary> 上次数据 </summary>
    private ClearSpaceResultProperty _data;

    /// <summary> 战斗奖励数据 </summary>
    private BattleRewardData _battleRewardData;
    #endregion

    #region 公开接口
    public UISportSettleAccountWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }


    public UISportSettleAccountComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
        
        // Both the controller and its object are checked because either may be absent; the object
        // is deactivated, not destroyed.
        if (LevelMainLogicModule.MainController != null && LevelMainLogicModule.MainController.gameObject != null)
        {
            LevelMainLogicModule.MainController.gameObject.SetActive(false);
        }

        GameWorld.Instance.PauseAI();
    }

    public override void AddReference()
    {
        // Reuses a component already on the Anchors child or adds one, so _comp is set after this;
        // AddSubPanel then registers it with the window.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISportSettleAccountComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISportSettleAccountComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetResulteData(BattleRewardData data)
    {
        _battleRewardData = data;
        // Setting reward data always resets resultType to BATTLE_NULL;
        // SetArenaBattleResultProperty is the only setter that picks another type.
        resultType = BattleFailResultType.BATTLE_NULL;
    }

    /// <summary> 设置竞技场结算数据 </summary>
    public void SetArenaBattleResultProperty(BattleFailResultType type, ArenaBattleResultProperty arenaBattleResultProperty)
    {
        _arenaBattleResultProperty = arenaBattleResultProperty;
        resultType = type;
    }

    /// <summary> 取得竞技场结算数据 </summary>
    public ArenaBattleResultProperty GetArenaBattleResultProperty()
    {
        return _arenaBattleResultProperty;
    }
    public void ShowArenaSettleAccountData()
    {
        if (_comp != null)
        {
            _comp.SetData(_arenaBattleResultProperty);
        }
    }
    public void ShowSettleAccountData()
    {
        if (_comp != null)
        {
            // Pushes the arena result first and the reward data second; both are forwarded even if
            // one was never set.
            _comp.SetData(_arenaBattleResultProperty);
            _comp.SetData(_battleRewardData);
        }
    }
    public bool NeedShowResultCaculateTitle { get; set; }
    #endregion

    public void SetData(UIBattleResultWnd.BattleResultType type)
    {
        if (_comp != null)
        {
            _comp.SetData(type);
        }
    }
}
