/*
 * A singleton that maps heroes to formation positions. The scene's friend hero is fixed at POS4,
 * and every other hero's position comes from BattleFormationManager. It also converts container
 * slots back to positions using a stored rotation index, maps positions to formation world points,
 * and tracks which hero is controlled. When control changes, it hides character indicators and
 * updates HP bar styles.
 */
using UnityEngine;

public class HeroPosDAL
{
    public HeroPosDAL() { }

    #region 单体实例
    /// <summary>
    /// 单体实例
    /// </summary>
    static HeroPosDAL _mInstance = null;
    public static HeroPosDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new HeroPosDAL();
            }
            return _mInstance;
        }
    }
    #endregion

    private ulong _controlledID;
    private int _containerIndex;

    /// <summary>
    /// The friend's ID is checked first and fixed at POS4. Any other ID takes the formation
    /// manager's position, cast to HeroPosEnum.
    /// </summary>
    public HeroPosEnum GetPosByHeroID(ulong id)
    {
        if (id != (ulong)GameWorld.Instance.Scene.GetFriend().ID)
        {
            return (HeroPosEnum)Assets.Script.Game.BattleFormationManager.Instance.GetPosByHeroID(id);
        }
        else
        {
            return HeroPosEnum.POS4;
        }
    }

    /// <summary>
    /// Enum values below 3 go to the formation manager, POS4 returns the friend's ID, and anything
    /// else returns 0.
    /// </summary>
    public ulong GetHeroIDByPos(HeroPosEnum pos)
    {
        if ((int)pos < 3)
        {
            return Assets.Script.Game.BattleFormationManager.Instance.GetHeroIDByPos((uint)pos);
        }
        else if (pos == HeroPosEnum.POS4)
        {
            return (ulong)GameWorld.Instance.Scene.GetFriend().ID;
        }
        return 0;
    }

    private int _GetPosIndex(HeroPosEnum pos)
    {
        int ret = (int)pos;
        int index = (ret + _containerIndex) % 3;
        return index;
    }

    /// <summary>
    /// Maps a container slot to a position by subtracting _containerIndex modulo 3. Adding 3 keeps
    /// the dividend non-negative when both values lie in 0 to 2. For example, index 0 with
    /// container index 2 gives (3 + 0 - 2) % 3 = 1.
    /// </summary>
    private HeroPosEnum _GetPosByIndex(int index)
    {
        int ret = (3 + index - _containerIndex) % 3;
        return (HeroPosEnum)ret;
    }

    public HeroPosEnum GetPosByContainerIndex(int index)
    {
        return _GetPosByIndex(index);
    }

    /// <summary>
    /// POS1 to POS4 map to the master point and the first to third formation points. Any other
    /// value falls back to the master point.
    /// </summary>
    public Vector3 GetPositionByBosEnum(HeroPosEnum pos)
    {
        switch (pos)
        {
            case HeroPosEnum.POS1:
                return FormationManager.Position_Master;
            case HeroPosEnum.POS2:
                return FormationManager.Position_1st;
            case HeroPosEnum.POS3:
                return FormationManager.Position_2nd;
            case HeroPosEnum.POS4:
                return FormationManager.Position_3rd;
            default:
                return FormationManager.Position_Master;
        }
    }

    /// <summary>
    /// Does nothing when the character manager has no controller for heroId.
    /// </summary>
    public void SetPos(ulong heroId, HeroPosEnum pos)
    {
        iCharacterControllerBaseInterface controller = cCharacterManager.Instance.GetCharacterInAllGroup(heroId);
        if (null != controller)
        {
            controller.HeroPos = pos;
        }
    }



    /// <summary>
    /// Clears the rotation and the controlled hero. After this, the next SetControlled hides the
    /// local servant's indicator.
    /// </summary>
    public void Reset()
    {
        _containerIndex = 0;
        _controlledID = 0;
    }

    /// <summary>
    /// When switching from one set hero to another, hides the previous hero's indicator. When none
    /// is set yet (0), it hides the local servant's indicator instead. Re-selecting the same hero
    /// hides nothing. In every case the new hero's HP bar then gets the Controlled style.
    /// </summary>
    public void SetControlled(ulong heroID)
    {
        if (_controlledID != heroID && _controlledID > 0)
        {
            cCharacterManager.Instance.HideIndicator(_controlledID);
        }
        else if(_controlledID == 0)
        {
            cCharacterManager.Instance.HideIndicator(LocalPlayerControler.Instance.GetLocalServantID());
        }

        _controlledID = heroID;

        AllWndInstance.Instance.HPWndWndInstance.SetHPStyle(heroID, (int)HPStyleEnum.Controlled);
    }

    /// <summary>
    /// Changes only the HP style. _controlledID keeps its value.
    /// </summary>
    public void SetUnControlled(ulong heroID)
    {
        AllWndInstance.Instance.HPWndWndInstance.SetHPStyle(heroID, (int)HPStyleEnum.UnControlled);
    }


    public void SetControlledContainerIndex(int index)
    {
        _containerIndex = index;
    }

    public int GetControlledContainerIndex(int indx)
    {
        return _containerIndex;
    }

    private bool _IsPlayer(ulong id)
    {
        return LocalPlayerControler.Instance.GetLocalServantID() == id;
    }
}
