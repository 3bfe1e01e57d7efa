/*
 * Holds static state shared with EnemyAutoFlushAgent: the auto-play switch and the last enemy
 * group's IDs, position and radius. Init must create the agent before StartMasterCheck or
 * SetEnemyGroup can launch a check, since both skip the start when the agent is null. Reset clears
 * the group state and stops the agent's coroutines.
 */
using UnityEngine;

public class ManualAutoPlayModuleManager
{
    public static bool mAutoPlayFlag = false;
    public static EnemyAutoFlushAgent m_s_pComAutoFlushAgent = null;

    /// <summary>
    /// Getter ORs in ForceAutoPlay. The setter stores only the requested value, saves it per
    /// account name and server IP in PlayerPrefs, and copies it to the manual character, the player
    /// and every active friend. It then sets the formation guard state from the getter: with
    /// ForceAutoPlay true, setting false still reads true, so the guard stays off.
    /// </summary>
    public static bool AutoPlay
    {
        get
        {
            return mAutoPlayFlag || ForceAutoPlay;
        }

        set
        {
            mAutoPlayFlag = value;

            PlayerPrefs.SetInt("autoFight" + Player.LocalPlayer.Property.AccountName.Value
                    + AllWndInstance.Instance.LoginWndInstance.selectedServer.serverIP, 
                    value ? 1 : 0);

            if (cCharacterManager.Instance.Manual != null)
            {
                cCharacterManager.Instance.Manual.Auto = value;
            }
            if (cCharacterManager.Instance.Player != null)
            {
                cCharacterManager.Instance.Player.m_bIsAuto = value;
            }

            for (int i = 0; i < cCharacterManager.GetAllActivedFriendCharacterList().Count; i++)
            {
                cCharacterManager.GetAllActivedFriendCharacterList()[i].m_bIsAuto = value;              
            }

            if (AutoPlay)
            {

                if (GameWorld.Instance.Scene != null && GameWorld.Instance.Scene.GetBattleProgress() != null)
                {
                    GameWorld.Instance.Scene.GetBattleProgress().FormationOpenGuardState(false);
                }
            }
            else
            {
                if (GameWorld.Instance.Scene != null && GameWorld.Instance.Scene.GetBattleProgress() != null)
                {
                    GameWorld.Instance.Scene.GetBattleProgress().FormationOpenGuardState(true);
                }
            }
        }
    }

    public static bool ForceAutoPlay = false;

    public static int LastEnemyMasterGroup = int.MinValue;
    public static int LastEnemySlaveGroup = int.MinValue;
    public static Vector3 LastEnemyGroupPos = Vector3.zero;
    /// <summary>
    /// Radius read by the agent's distance check; it is set through a clamp, so it does not go
    /// below LastEnemyRadiusBornMin.
    /// </summary>
    public static float LastEnemyRadiusBorn = 1.9f;
    public static readonly float EnemyRadiusBornFactor = 0.7f;
    private static float mLastEnemyRadiusBorn = 1.9f;
    public const float LastEnemyRadiusBornMin = 1.9f;

    public static int ValidEnemyMasterGroup = int.MinValue;
    public static int ValidEnemySlaveGroup = int.MinValue;

    private static ManualAutoPlayModuleManager _mInstance = null;

    public static ManualAutoPlayModuleManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new ManualAutoPlayModuleManager();
            }
            return _mInstance;
        }
    }

    public void Reset()
    {
        LastEnemyMasterGroup = int.MinValue;
        LastEnemySlaveGroup = int.MinValue;
        LastEnemyGroupPos = Vector3.zero;
        // Resets the private mLastEnemyRadiusBorn; the public LastEnemyRadiusBorn keeps its last
        // value.
        mLastEnemyRadiusBorn = LastEnemyRadiusBornMin;
        ValidEnemyMasterGroup = int.MinValue;
        ValidEnemySlaveGroup = int.MinValue;

        if (m_s_pComAutoFlushAgent != null)
        {
            m_s_pComAutoFlushAgent.StopAutoFlushProcess();
        }
    }

    public static Vector3 AreaPosition()
    {
        return LastEnemyGroupPos;
    }

    /// <summary>
    /// Stores the group data and starts the master box check.
    /// </summary>
    public static void StartMasterCheck(int _masterGroupID, int _slaveGroupID, Vector3 _enemyPos, float _enemyGroupRadius = 1.9f)
    {
        LastEnemyMasterGroup = _masterGroupID;
        LastEnemySlaveGroup = _slaveGroupID;
        LastEnemyGroupPos = _enemyPos;
        // A clamp that uses the radius as its own maximum works as a lower bound: 1.0 becomes 1.9,
        // while 3.0 stays 3.0.
        LastEnemyRadiusBorn = Mathf.Clamp(_enemyGroupRadius, LastEnemyRadiusBornMin, _enemyGroupRadius);

        if (m_s_pComAutoFlushAgent != null)
        {
            m_s_pComAutoFlushAgent.StartMasterPosCheckProcess();
        }
    }

    /// <summary>
    /// Same state update as StartMasterCheck, but it starts the pals check instead.
    /// </summary>
    public static void SetEnemyGroup(int _masterGroupID, int _slaveGroupID, Vector3 _enemyPos, float _enemyGroupRadius = 1.9f)
    {
        LastEnemyMasterGroup = _masterGroupID;
        LastEnemySlaveGroup = _slaveGroupID;
        LastEnemyGroupPos = _enemyPos;
        LastEnemyRadiusBorn = Mathf.Clamp(_enemyGroupRadius, LastEnemyRadiusBornMin, _enemyGroupRadius);

        if (m_s_pComAutoFlushAgent != null)
        {
            m_s_pComAutoFlushAgent.StartPalsPosCheckProcess();
        }
    }

    /// <summary>
    /// Creates the agent only once, on a new object under the main root; later calls keep the
    /// existing agent.
    /// </summary>
    public void Init()
    {
        if (m_s_pComAutoFlushAgent == null)
        {
            GameObject go = new GameObject();
            UnityLayerAndTags.ProcessLogicGameObjectSetting(go, "AutoFlush");
            go.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;

            m_s_pComAutoFlushAgent = go.AddComponent<EnemyAutoFlushAgent>();
        }
    }
}
