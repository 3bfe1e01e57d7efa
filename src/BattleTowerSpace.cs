/*
 * Lays out an endlessly climbing tower from six reused floor tiles and keeps the player, enemies
 * and navigation data in step with it. InitPlace finds the tiles named Clone1 to Clone6, measures
 * the start point and per-floor step in Z and Y from the first two, and sets m_bInit; every floor
 * method checks that flag and does nothing before it is set. Floors are numbered from 1 and laid
 * three at a time, so tile placement repeats every six floors, and Update lays the next three as
 * the player nears the last laid floor. On even floors Update moves enemies standing on other
 * floors onto the player's floor. SetBlock switches nav data and base scenery between the current
 * floor only and all floors.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Script.Game;

public class BattleTowerSpace : SpaceBattleProgress
{
    /// <summary>
    /// Highest floor laid so far; it starts at 0 and grows by one per ShowNext call.
    /// </summary>
    int m_nCurPlaceIndex;
    /// <summary>
    /// The six tiles form two sets of three (suffix _1 and _2) that are moved forward and reused
    /// rather than cloned.
    /// </summary>
    GameObject m_objPlaceOne_1;
    GameObject m_objPlaceTwo_1;
    GameObject m_objPlaceThree_1;
    GameObject m_objPlaceOne_2;
    GameObject m_objPlaceTwo_2;
    GameObject m_objPlaceThree_2;
    /// <summary>
    /// X holds the world Z and Y holds the world Y of floor 1. m_v2SlepDis holds the Z and Y step
    /// between consecutive floors, measured from tiles one and two.
    /// </summary>
    Vector2 m_v2StartPos = Vector2.zero;
    Vector2 m_v2SlepDis = Vector2.zero;

    /// <summary>
    /// Set only when all six tiles were found, and it gates every floor method.
    /// </summary>
    bool m_bInit = false;

    /// <summary>
    /// Alternation flags that choose between tiles One and Three: m_bflag1 for odd floors from set
    /// one, m_bflag2 for even floors from set two.
    /// </summary>
    bool m_bflag1 = false;
    bool m_bflag2 = false;

    /// <summary>
    /// Toggled before each batch of three floors; true lays the batch from set one, false from set
    /// two.
    /// </summary>
    bool m_bflagPlace = false;
    /// <summary>
    /// Floor the player stood on at the last Update; it is 0 until Update runs after init.
    /// </summary>
    int m_nRoleCurPlace = 0;

    /// <summary>
    /// Last value passed to SetBlock.
    /// </summary>
    bool m_bIsBlockOpen = false;

    /// <summary>
    /// Base scenery root and its three children; of the children, only Space_1 and Space_3 are
    /// toggled by this class.
    /// </summary>
    GameObject ObjRoot;
    GameObject Space_1;
    GameObject Space_2;
    GameObject Space_3;

    public BattleTowerSpace()
    {
    }

    public void InitPlace()
    {
        // Resetting here means a re-entered space lays its floors from 1 again.
        m_bflag1 = false;
        m_bflag2 = false;
        m_bflagPlace = false;
        m_nCurPlaceIndex = 0;
        m_nRoleCurPlace = 0;

        m_objPlaceOne_1 = GameObject.Find("Clone1");
        m_objPlaceTwo_1 = GameObject.Find("Clone2");
        m_objPlaceThree_1 = GameObject.Find("Clone3");
        m_objPlaceOne_2 = GameObject.Find("Clone4");
        m_objPlaceTwo_2 = GameObject.Find("Clone5");
        m_objPlaceThree_2 = GameObject.Find("Clone6");

        // The second set starts hidden and appears only once ShowNext moves one of its tiles into
        // place.
        if(null != m_objPlaceOne_2 && m_objPlaceOne_2.activeInHierarchy)
        {
            m_objPlaceOne_2.SetActive(false);
        }
        if (null != m_objPlaceTwo_2 && m_objPlaceTwo_2.activeInHierarchy)
        {
            m_objPlaceTwo_2.SetActive(false);
        }
        if (null != m_objPlaceThree_2 && m_objPlaceThree_2.activeInHierarchy)
        {
            m_objPlaceThree_2.SetActive(false);
        }

        // SpaceRoot and SPACE_1 to SPACE_3 are expected to exist whenever InitPlace runs, as they
        // are looked up before the tile check.
        ObjRoot = GameObject.Find("NavDataRoot/SpaceRoot");
        Space_1 = ObjRoot.transform.Find("SPACE_1").gameObject;
        Space_2 = ObjRoot.transform.Find("SPACE_2").gameObject;
        Space_3 = ObjRoot.transform.Find("SPACE_3").gameObject;

        if(null == m_objPlaceOne_1 ||
            null == m_objPlaceTwo_1 ||
            null == m_objPlaceThree_1 ||
            null == m_objPlaceOne_2 ||
            null == m_objPlaceTwo_2 ||
            null == m_objPlaceThree_2)
        {
            // Leaving m_bInit false here turns every later floor method into a no-op.
            return;
        }

        // Example: tile one at z 10, y 0 and tile two at z 30, y 5 give a start of (10, 0) and a
        // step of (20, 5).
        m_v2StartPos.x = m_objPlaceOne_1.transform.position.z;
        m_v2StartPos.y = m_objPlaceOne_1.transform.position.y;
        m_v2SlepDis.x = m_objPlaceTwo_1.transform.position.z - m_v2StartPos.x;
        m_v2SlepDis.y = m_objPlaceTwo_1.transform.position.y - m_v2StartPos.y;
        
        m_bInit = true;

        // Lays floors 1 to 3 from the first set.
        ShowNextPlace();

    }

    //逻辑坐标->实际坐标
    public void ConverPosToDny(ref List<Vector3> listPath, int nStartPlaceIndex, int nStartTargetPlaceIndex)
    {
        // Shifts each path point by (start minus target) floors in Y and Z and keeps X; start 3
        // and target 1 add two steps, which is 40 in Z and 10 in Y with the example step.
        int nIndex = nStartPlaceIndex - nStartTargetPlaceIndex;
        float fSlepZ = nIndex * m_v2SlepDis.x;
        float fSlepY = nIndex * m_v2SlepDis.y;
        for (int i = 0; i < listPath.Count; i++)
        {
            listPath[i] = new Vector3(listPath[i].x, listPath[i].y + fSlepY, listPath[i].z + fSlepZ);
        }
    }

    //获取一个坐标所在的层数
    public bool GetPlaceIndexByPos(Vector3 V3Pos, out int nPlace, out float fDis)
    {
        //当前层数
        nPlace = (int)((V3Pos.z - m_v2StartPos.x - m_v2StartPos.x / 2) / m_v2SlepDis.x);
        // The truncated quotient plus one is the floor: start 10, step 20 and z 50 give (50 - 10 -
        // 5) / 20 = 1.75, truncated to 1, so floor 2.
        nPlace = nPlace +1;
        //距离上一层的距离点
        fDis = (int)((V3Pos.z - m_v2StartPos.x - m_v2StartPos.x / 2) % m_v2SlepDis.x);
        // The remainder is truncated to a whole number before it becomes a fraction of a step, so
        // z 50 gives 35 % 20 = 15 and 15 / 20 = 0.75 of the way into the floor.
        fDis = fDis / m_v2SlepDis.x;
        fDis = Mathf.Abs(fDis);
        // nPlace is written even when false is returned, and Update stores it either way.
        return nPlace >= 0;
    }

    //实际坐标->逻辑坐标[现逻辑坐标移动到下层坐标]
    public void ConverPos(Vector3 V3Pos, int nPlace, int nOutPlace, out Vector3 V3outPos)
    {
        // Moves a point by (nOutPlace - nPlace) floors in Z and Y and keeps X; going from floor 4
        // to floor 2 with step (20, 5) subtracts 40 from Z and 10 from Y.
        V3outPos = Vector3.zero;
        if (nPlace == nOutPlace)
        {
            V3outPos = V3Pos;
            return;
        }

        if(nPlace > nOutPlace)
        {
            int nNum = 0;
            nNum = nPlace - nOutPlace;
            V3outPos.z = V3Pos.z - m_v2SlepDis.x * nNum;
            V3outPos.y = V3Pos.y - m_v2SlepDis.y * nNum;
            V3outPos.x = V3Pos.x;

            return;
        }

        if(nPlace < nOutPlace)
        {
            int nNum = 0;
            nNum = nOutPlace - nPlace;
            V3outPos.z = V3Pos.z + m_v2SlepDis.x * nNum;
            V3outPos.y = V3Pos.y + m_v2SlepDis.y * nNum;
            V3outPos.x = V3Pos.x;

            return;
        }

    }

    public bool GetPlaceDnyPos(int nPlaceIndex, ref Vector3 v3Pos)
    {        
        // Writes only Z and Y for floor n at start + (n - 1) steps, leaving the caller's X
        // untouched; floor 3 with start z 10 and step 20 gives z 50. It always returns true.
        int nIndex = nPlaceIndex - 1;
        v3Pos.z = m_v2StartPos.x + m_v2SlepDis.x * nIndex;
        v3Pos.y = m_v2StartPos.y + m_v2SlepDis.y * nIndex;
        return true;
    }

    public bool GetPlaceDnyStartPos(int nPlaceIndex, ref Vector3 v3Pos)
    {
        int nIndex = nPlaceIndex - 1;
        // Same as GetPlaceDnyPos but pulled back by 0.3 of a step, so floor 3 in the example gives
        // z 50 - 6 = 44.
        v3Pos.z = m_v2StartPos.x + m_v2SlepDis.x * nIndex - m_v2SlepDis.x*0.3f;
        v3Pos.y = m_v2StartPos.y + m_v2SlepDis.y * nIndex - m_v2SlepDis.y*0.3f;
        return true;
    }

    public void ShowNextPlace()
    {
        if (!m_bInit)
        {
            return;
        }

        // The first call after InitPlace sets the flag to true, so batches alternate set one, set
        // two, set one and so on.
        m_bflagPlace = !m_bflagPlace;

        for (int i=0; i<3; i++)
        {
            ShowNext(m_bflagPlace);
        }

    }

    /// <summary>
    /// Recomputes which tile ShowNext put on a floor from the floor number alone, without tracking
    /// placements. It returns null before init.
    /// </summary>
    public GameObject GetCurPlaceObj(int nPlaceIndex)
    {
        if(!m_bInit)
        {
            return null;
        }

        GameObject PlaceTile = null;
        bool bisSwitchPlace = false;
        bool bReversePlace = true;
        int nReverseIndex = 1;

        // nReverseIndex is the batch number, ceil(n / 3); even batches were laid from set two and
        // odd batches from set one.
        nReverseIndex = nPlaceIndex / 3;
        if (0 < nPlaceIndex % 3)
        {
            nReverseIndex++;
        }

        if (nReverseIndex % 2 == 0)
        {
            bReversePlace = false;
            int nNum = nReverseIndex / 2;
            if (nPlaceIndex % 3 == 1)
            {
                bisSwitchPlace = true;
            }
            else
            {
                bisSwitchPlace = false;
            }

        }
        else
        {
            int nNum = nReverseIndex / 3 + 1;
            if (0 < nNum % 3)
            {
                nNum++;
            }

            if (nPlaceIndex % 3 == 0)
            {
                bisSwitchPlace = true;
            }
            else
            {
                bisSwitchPlace = false;
            }


        }

        if(nPlaceIndex == 1)
        {
            bisSwitchPlace = false;
        }

        // The resulting cycle for floors 1 to 6 is Three_1, Two_1, One_1, Three_2, Two_2, One_2,
        // repeating from floor 7; floor 0 maps to One_2.
        if (bReversePlace)
        {
            if (nPlaceIndex % 2 == 0)
            {
                PlaceTile = m_objPlaceTwo_1;
            }
            else if (!bisSwitchPlace)
            {
                PlaceTile = m_objPlaceThree_1;
            }
            else
            {
                PlaceTile = m_objPlaceOne_1;
            }
        }
        else
        {
            if (nPlaceIndex % 2 == 0)
            {
                if (!bisSwitchPlace)
                {
                    PlaceTile = m_objPlaceOne_2;
                }
                else
                {
                    PlaceTile = m_objPlaceThree_2;
                }
            }
            else
            {
                PlaceTile = m_objPlaceTwo_2;
            }
        }
                
        return PlaceTile;
    }


    /// <summary>
    /// Each call advances m_nCurPlaceIndex by one and moves a single tile there. In set one, even
    /// floors take Two_1 and odd floors alternate One and Three. In set two the parity is reversed.
    /// </summary>
    void ShowNext(bool bSwitchPlace)
    {
        if (!m_bInit)
        {
            return;
        }

        m_nCurPlaceIndex++;

        Vector3 v3Pos = Vector3.zero;
        GetPlaceDnyPos(m_nCurPlaceIndex, ref v3Pos);

        GameObject PlaceTile = null;

        if (bSwitchPlace)
        {
            if (m_nCurPlaceIndex % 2 == 0)
            {
                PlaceTile = m_objPlaceTwo_1;
            }
            else
            {
                // Toggling before the pick makes the first odd floor of a set-one batch use Three
                // and the next use One, and the flag carries over between batches.
                m_bflag1 = !m_bflag1;
                if (!m_bflag1)
                {
                    PlaceTile = m_objPlaceOne_1;
                }
                else
                {
                    PlaceTile = m_objPlaceThree_1;
                }
            }

        }
        else
        {
            if (m_nCurPlaceIndex % 2 == 0)
            {
                m_bflag2 = !m_bflag2;
                if (!m_bflag2)
                {
                    PlaceTile = m_objPlaceOne_2;
                }
                else
                {
                    PlaceTile = m_objPlaceThree_2;
                }

            }
            else
            {
                PlaceTile = m_objPlaceTwo_2;
            }
        }

        // The tile is taken from six floors back, so only the six most recently laid floors have
        // tiles.
        PlaceTile.transform.position = v3Pos;
        PlaceTile.SetActive(true);
    }

    //空场景
    public bool IsEmptyNpc()
    {
        // Returns GameWorld's alive check for the player entity's ID.
        return GameWorld.Instance.EnemyIsAlive(cCharacterManager.Instance.Player.Entity.Info._ID);
    }

    public bool IsBlockOpen()
    {
        return m_bIsBlockOpen;
    }

    public void OpenCurTouch()
    {
        if(!m_bInit)
        {
            return;
        }

        // Enables the touch data on the player's current floor only; a tile without that child is
        // left as it is.
        GameObject PlaceTile = GetCurPlaceObj(m_nRoleCurPlace);

        if (null != PlaceTile)
        {
            Transform NavDataRoot = PlaceTile.transform.Find("NavDataRoot1/TouchData");

            if (null != NavDataRoot)
            {
                NavDataRoot.gameObject.SetActive(true);
            }
        }
    }

    public void CloseCurTouch()
    {
        if (!m_bInit)
        {
            return;
        }

        GameObject PlaceTile = GetCurPlaceObj(m_nRoleCurPlace);

        // Every one of the six tiles is expected to have a NavDataRoot1/TouchData child.
        Transform NavDataRoot = m_objPlaceOne_1.transform.Find("NavDataRoot1/TouchData");
        NavDataRoot.gameObject.SetActive(false);

        NavDataRoot = m_objPlaceTwo_1.transform.Find("NavDataRoot1/TouchData");
        NavDataRoot.gameObject.SetActive(false);

        NavDataRoot = m_objPlaceThree_1.transform.Find("NavDataRoot1/TouchData");
        NavDataRoot.gameObject.SetActive(false);

        NavDataRoot = m_objPlaceOne_2.transform.Find("NavDataRoot1/TouchData");
        NavDataRoot.gameObject.SetActive(false);

        NavDataRoot = m_objPlaceTwo_2.transform.Find("NavDataRoot1/TouchData");
        NavDataRoot.gameObject.SetActive(false);

        NavDataRoot = m_objPlaceThree_2.transform.Find("NavDataRoot1/TouchData");
        NavDataRoot.gameObject.SetActive(false);
    }

    public void SetBlock(bool bIsOpen)
    {
        // Opening the block restricts nav data and scenery to the current floor; closing it
        // re-enables them all.
        m_bIsBlockOpen = bIsOpen;

        if(m_bIsBlockOpen)
        {
            SetSpaceDisable();
        }
        else
        {
            SetCurSpaceNextSpaceDisable();
        }
    }

    public override void KillNPC(ulong uiNpcID)
    {
        if(_CreateSpaceNPC.ContainsKey(uiNpcID))
            _CreateSpaceNPC.Remove(uiNpcID);
        else
            return;
    }
    

    public override void Update()
    {
        // With no living servant nothing updates, not even the formation.
        if (BattleFormationManager.Instance.HasAliveServant() == 0)
            return;

        if (m_pBattleFormation != null)
        {
            m_pBattleFormation.Update();
        }

        // The formation still updates when the tower failed to initialise.
        if (!m_bInit)
        {
            return;
        }

        int nPlace = 0;
        float fDis = 0.0f;
        
        Vector3 v3Pos = Vector3.zero;
        v3Pos.x = cCharacterManager.Instance.Manual.mWorldPosition.x;
        v3Pos.y = cCharacterManager.Instance.Manual.mWorldPosition.y;
        v3Pos.z = cCharacterManager.Instance.Manual.mWorldPosition.z;

        //判断
        if (GetPlaceIndexByPos(v3Pos, out nPlace, out fDis))
        {
            // Once the player is at least 5% into the floor just below the last laid one, three
            // more floors are laid. With floors 1 to 3 laid this fires on floor 2 and lays floors
            // 4 to 6, and it next fires on floor 5.
            if (nPlace == m_nCurPlaceIndex - 1 && fDis >= 0.05f)
            {
                ShowNextPlace();
            }
        }

        //记录当前自己的层数
        m_nRoleCurPlace = nPlace;

        //判断别人
        if (IsCurBattlePlace())
        {
            // m_nRoleCurPlace was saved before nPlace is reused below for each enemy.
            List<iCharacterControllerBaseInterface> ResultList = cCharacterManager.GetAllActivedEnemyCharacterList();

            for (int i = 0; i < ResultList.Count; i++)
            {
                Vector3 v3EmenyPos = ResultList[i].Root.transform.position;

                if (GetPlaceIndexByPos(v3EmenyPos, out nPlace, out fDis))
                {
                    if (nPlace != m_nRoleCurPlace)
                    {
                        Vector3 v3OutPos = ResultList[i].Root.transform.position;
                        // A non-zero sync position takes precedence over the transform, and the
                        // result is written to both the transform and the sync position.
                        if (Vector3.zero != ResultList[i].mCharacterSyncPosition)
                        {
                            v3OutPos = ResultList[i].mCharacterSyncPosition;
                        }
                        if (GetPlaceIndexByPos(v3OutPos, out nPlace, out fDis))
                        {
                            Vector3 Dst;
                            // Shifts the enemy by the floor difference onto the player's floor,
                            // keeping its offset within the floor.
                            ConverPos(v3OutPos, nPlace, GetRoleCurSpace(), out Dst);
                            ResultList[i].Root.transform.position = Dst;
                            ResultList[i].mCharacterSyncPosition = Dst;
                        }

                    }
                }
            }
        }


    }

    public void SetCurSpaceNextSpaceDisable()
    {
        if (!m_bInit)
        {
            return;
        }

        // Enables NavDataRoot1 on the current floor's tile, then on every other tile, then on the
        // next floor's tile, and finally reactivates the base root together with Space_1 and
        // Space_3.
        GameObject PlaceTile = GetCurPlaceObj(m_nRoleCurPlace);

        //当前层开
        if (null != PlaceTile)
        {
            Transform NavDataRoot = PlaceTile.transform.Find("NavDataRoot1");
            if(null != NavDataRoot)
            {
                if (!NavDataRoot.gameObject.activeInHierarchy)
                {
                    NavDataRoot.gameObject.SetActive(true);
                }
            }

            Transform NavDataRoot1 = m_objPlaceOne_1.transform.Find("NavDataRoot1");
            // The current tile was handled above, so each tile is compared against it and only the
            // other tiles are enabled here.
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (!NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(true);
                }
            }
             

            NavDataRoot1 = m_objPlaceTwo_1.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (!NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(true);
                }
            }

            NavDataRoot1 = m_objPlaceThree_1.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (!NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(true);
                }
            }

            NavDataRoot1 = m_objPlaceOne_2.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (!NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(true);
                }
            }

            NavDataRoot1 = m_objPlaceTwo_2.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (!NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(true);
                }
            }

            NavDataRoot1 = m_objPlaceThree_2.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (!NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(true);
                }
            }
        }

        //下层开
        PlaceTile = GetCurPlaceObj(m_nRoleCurPlace + 1);

        if (null != PlaceTile)
        {
            Transform NavDataRoot = PlaceTile.transform.Find("NavDataRoot1");
            if (null != NavDataRoot)
            {
                if (!NavDataRoot.gameObject.activeInHierarchy)
                {
                    NavDataRoot.gameObject.SetActive(true);
                }
            }
        }

        //基本场景
        if(null == ObjRoot)
        {
            // Returning here skips the scenery but keeps the nav changes already made.
            return;
        }

        if(!ObjRoot.activeInHierarchy)
        {
            ObjRoot.SetActive(true);
        }

        // Space_2 keeps whatever state it had.
        Space_1.SetActive(true);
        Space_3.SetActive(true);
    }

    public void SetSpaceDisable()
    {
        if (!m_bInit)
        {
            return;
        }

        // Leaves nav data active on the current floor's tile only, by disabling NavDataRoot1 on
        // every other tile.
        GameObject PlaceTile = GetCurPlaceObj(m_nRoleCurPlace);

        //当前层开
        if (null != PlaceTile)
        {
            Transform NavDataRoot = PlaceTile.transform.Find("NavDataRoot1");
            if (null != NavDataRoot)
            {
                if (!NavDataRoot.gameObject.activeInHierarchy)
                {
                    NavDataRoot.gameObject.SetActive(true);
                }
            }

            Transform NavDataRoot1 = m_objPlaceOne_1.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(false);
                }
            }


            NavDataRoot1 = m_objPlaceTwo_1.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(false);
                }
            }

            NavDataRoot1 = m_objPlaceThree_1.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(false);
                }
            }

            NavDataRoot1 = m_objPlaceOne_2.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(false);
                }
            }

            NavDataRoot1 = m_objPlaceTwo_2.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(false);
                }
            }

            NavDataRoot1 = m_objPlaceThree_2.transform.Find("NavDataRoot1");
            if (NavDataRoot.gameObject != NavDataRoot1.gameObject)
            {
                if (NavDataRoot1.gameObject.activeInHierarchy)
                {
                    NavDataRoot1.gameObject.SetActive(false);
                }
            }
        }

        //基本场景
        if (null == ObjRoot)
        {
            return;
        }

        // On floor 2 the whole scenery root is hidden; on any other floor only Space_1 and Space_3
        // are. SetCurSpaceNextSpaceDisable reactivates both cases.
        if(m_nRoleCurPlace == 2)
        {
            if (ObjRoot.activeInHierarchy)
            {
                ObjRoot.SetActive(false);
            }
        }
        else
        {
            Space_1.SetActive(false);
            Space_3.SetActive(false);
        }
        

    }

    public int GetRoleCurSpace()
    {
        return m_nRoleCurPlace;
    }

    public bool IsCurBattlePlace()
    {
        // Floor 0, the value before the player is located, also counts as a battle floor.
        if(m_nRoleCurPlace % 2 == 0)
        {
            return true;
        }

        return false;
    }

    public bool GetNextPlacePos(ref Vector3 V3NextPos)
    {
        // X stays 0 because GetPlaceDnyStartPos writes only Z and Y.
        V3NextPos = Vector3.zero;
        bool bRst = GetPlaceDnyStartPos(m_nRoleCurPlace + 1, ref V3NextPos);

        return bRst;
    }

    public bool IsContorler()
    {
        // Gives the same answer as IsCurBattlePlace.
        return IsCurBattlePlace();
    }

    public override void EnterSpace()
    {
        _CurArea = 0;

        LocalPlayerControler.Instance.BattleStart();
        cMainCameraManager.SetEnableFieldViewAutoFit(true);
        cMainCameraManager.Instance.SetFollowingCharacter(cCharacterManager.Instance.Manual);

        if (m_pBattleFormation != null)
        {
            m_pBattleFormation.Clear();
        }

        m_pBattleFormation = new HayBattleFormation();

        ChangeBattleFormation(EN_BATTLESTATE.EN_BATTLEGUARD, false);

        // InitPlace runs on every entry, so re-entering re-finds the tiles and restarts the floor
        // counters.
        InitPlace();

        base.EnterSpace();
    }

    public override void ExitSpace()
    {
        // base.ExitSpace is not called here.
        _CurArea = -1;

        _Progress.Clear();
        _HasCreateBattleArea.Clear();

        LevelMainLogicModule.UnloadLevelController();
    }
}
