/*
 * Builds a party layout for the living friendly characters around the manually controlled one and
 * keeps two sets of positions: template slots rebuilt for each facing, and "Dny" working positions
 * that the update methods move. The constructor counts living friends, sorts them into the hero
 * slot and up to three friend slots, picks an ENFORMATION from their count and DistanceType mix,
 * and lays the slots out with InitFormationPos. Later calls (UpdateDnyPos, ResetDnyPosByCurPos,
 * UPdateDnyPosByFirePos) re-anchor those template offsets on the manual character's current or
 * planned position. Construction must come first, since every update reads the slot ids, types and
 * template offsets set there.
 */
using System.Collections.Generic;
using UnityEngine;

public class FormationInfo
{
    /// <summary>
    /// Spacing unit for every layout: most slots sit this far from the formation center, and
    /// TwoHeight uses this plus 1.5.
    /// </summary>
    public float m_fConstOffset = 3f;

    /// <summary>
    /// Template layout: center, unit facing direction and one slot per member, all rebuilt by each
    /// InitFormationPos call.
    /// </summary>
    public Vector3 m_v3FormationCenterPos = Vector3.zero;
    public Vector3 m_V3FormationForward = Vector3.zero;
    public Vector3 m_v3HeroPos = Vector3.zero;
    public Vector3 m_v3FriendPos1 = Vector3.zero;
    public Vector3 m_v3FriendPos2 = Vector3.zero;
    public Vector3 m_v3FriendPos3 = Vector3.zero;

    /// <summary>
    /// Working copies of the slots; InitFormationPos resets them to the template, and the update
    /// methods move them away from it.
    /// </summary>
    public Vector3 m_v3DnyFormationCenterPos = Vector3.zero;
    public Vector3 m_v3DnyHeroPos = Vector3.zero;
    public Vector3 m_v3DnyFriendPos1 = Vector3.zero;
    public Vector3 m_v3DnyFriendPos2 = Vector3.zero;
    public Vector3 m_v3DnyFriendPos3 = Vector3.zero;


    /// <summary>
    /// Vector from the hero slot to the formation center; UpdateDnyPos adds it to the manual
    /// character's position to place m_v3DnyFormationCenterPos.
    /// </summary>
    public Vector3 m_v3OffSetCenter = Vector3.zero;

	public float m_fHero1NearDis;
	public float m_fHero2NearDis;

	public ENFORMATION m_EnFormation = ENFORMATION.En_Formation_Defult;
    /// <summary>
    /// Counts every living friendly character, the manual one included, so a value of 4 means the
    /// hero plus three friends.
    /// </summary>
    public int m_nFriendCount = 0;
    /// <summary>
    /// An id of 0 marks an empty slot; the constructor fills friend slots 1 to 3 in dictionary
    /// enumeration order, and a further living friend gets no slot but is still counted.
    /// </summary>
    public ulong m_ulHeroId = 0;
    public int m_nHeroType = 0;
    public ulong m_uiFriendId1 = 0;
    public int m_nFriendType1 = 0;
    public ulong m_uiFriendId2 = 0;
    public int m_nFriendType2 = 0;
    public ulong m_uiFriendId3 = 0;
    public int m_nFriendType3 = 0;
    /// <summary>
    /// Counts of living members whose DistanceType is 0 and non-zero; GetFormation and the layout
    /// branches read them.
    /// </summary>
    private int m_nDisNearTypeCount = 0;
    private int m_nDisFarTypeCount = 0;
    /// <summary>
    /// Set by UpdateAttackTargert; keeps its old value when there is no manual character.
    /// </summary>
    private ulong m_ulFireAttackTarget = 0;

    public FormationInfo(float fConstOffset)
    {
        m_fConstOffset = fConstOffset;
        // Counters are cleared before the loop, so the counts reflect only this pass.
        ClearFormationInfo();
        Dictionary<ulong, cFriendController> cAllFriendCharacter = cCharacterManager.GetFriendCharacterDic();
        foreach (ulong uiFriendId in cAllFriendCharacter.Keys)
        {
            iCharacterControllerBaseInterface chara = cAllFriendCharacter[uiFriendId];
            // Dead characters get no slot and are left out of every count, so the formation is
            // sized only for survivors.
            if (chara.IsDead)
            {
                continue;
            }
            m_nFriendCount++;

            HeroStruct tempHero = ViSealedDB<HeroStruct>.Data(chara.TemplateID);

            // DistanceType 0 feeds m_nDisNearTypeCount; any other value feeds m_nDisFarTypeCount.
            if (tempHero.DistanceType == 0)
            {
                m_nDisNearTypeCount++;
            }
            else
            {
                m_nDisFarTypeCount++;
            }

            // The manual character takes the hero slot wherever it appears in the dictionary.
            if (chara.ID == cCharacterManager.Instance.Manual.ID)
            {
                m_ulHeroId = uiFriendId;
                m_nHeroType = tempHero.DistanceType;
            }
            else
            {
                // The first free slot wins; once all three are taken, further characters get no
                // slot.
                if (m_uiFriendId1 == 0)
                {
                    m_uiFriendId1 = uiFriendId;
                    m_nFriendType1 = tempHero.DistanceType;
                }
                else if (m_uiFriendId2 == 0)
                {
                    m_uiFriendId2 = uiFriendId;
                    m_nFriendType2 = tempHero.DistanceType;
                }else if(m_uiFriendId3 == 0)
                {
                    m_uiFriendId3 = uiFriendId;
                    m_nFriendType3 = tempHero.DistanceType;
                }
            }
        }
        // Must run after the loop, since the choice reads the counts and slot types filled above.
        m_EnFormation =GetFormation(m_ulHeroId,m_uiFriendId1, m_uiFriendId2);

        // The first layout faces from the servant entry point toward the enemy entry point.
        InitFormationPos(MathConvert.Convert(LocalPlayerControler.Instance._GetServantEnterSpacePos(0)), 
            MathConvert.Convert(GameWorld.Instance.Info.EmenyEnterPos.ToViVector()));

    }


    /// <summary>
    /// Resets the formation choice, counters, attack target and the hero and friend 1 and 2 slots
    /// to 0 or Default; positions are not touched.
    /// </summary>
    public void ClearFormationInfo()
    {
        m_EnFormation = ENFORMATION.En_Formation_Defult;
        m_nFriendCount = 0;
        m_ulHeroId = 0;
        m_nHeroType = 0;
        m_uiFriendId1 = 0;
        m_nFriendType1 = 0;
        m_uiFriendId2 = 0;
        m_nFriendType2 = 0;

        m_nDisNearTypeCount = 0;
        m_nDisFarTypeCount = 0;
        m_ulFireAttackTarget = 0;
    }

    /// <summary>
    /// Refreshes the stored target from the manual character's own target.
    /// </summary>
    public void UpdateAttackTargert()
    {
        if (cCharacterManager.Instance.Manual != null)
        {
            m_ulFireAttackTarget = cCharacterManager.Instance.Manual.ManualTarget;
            // Falls back to the last skill target when the manual target is 0 or equals the error
            // id.
            if (m_ulFireAttackTarget == 0 || cCharacterManager.ErrorUniqueCharacterID == m_ulFireAttackTarget)
            {
                m_ulFireAttackTarget = cCharacterManager.Instance.Manual.LastSkillExportTarget;
            }
        }

    }

    public ulong GetAttackTarget()
    {
       return m_ulFireAttackTarget;
    }

    public int GetFormationCount()
    {
        return m_nFriendCount;
    }

    /// <summary>
    /// Chooses a layout from m_nFriendCount and the stored DistanceType values; the result rests on
    /// fields set by the constructor rather than on the arguments. Any count other than 1 to 4
    /// gives Default.
    /// </summary>
    public ENFORMATION GetFormation(ulong ulHeroId,ulong ulFriend1Id, ulong ulFriend2Id)
    {
        switch(m_nFriendCount)
        {
           case 1:return ENFORMATION.En_Formation_One;
           // Two members: the same DistanceType for hero and friend 1 gives TwoWidth, side by
           // side; otherwise TwoHeight puts one ahead of the other.
           case 2: if(m_nHeroType== m_nFriendType1)
                {
                    return ENFORMATION.En_Formation_TwoWidth;
                }
                return ENFORMATION.En_Formation_TwoHeight;
           case 3:
                // Three members: all one type gives ThreeWidth; otherwise, because three is odd,
                // the type-0 and non-zero counts differ, so one triangle is chosen. Example: one
                // type-0 and two others gives ThreeUpTriangle.
                if(m_nHeroType == m_nFriendType1 && m_nFriendType1 == m_nFriendType2)
                {
                    return ENFORMATION.En_Formation_ThreeWidth;
                }else if(m_nDisNearTypeCount < m_nDisFarTypeCount)
                {
                    return ENFORMATION.En_Formation_ThreeUpTriangle;
                }else if(m_nDisNearTypeCount > m_nDisFarTypeCount)
                {
                    return ENFORMATION.En_Formation_ThreeDownTriangle;
                }
                break;
            case 4:
              // Four members: the layout is named by how many have DistanceType 0, from 0 to 4.
              if(m_nDisNearTypeCount == 0)
              {
                    return ENFORMATION.En_Formation_FourDownZero;
              }else if(m_nDisNearTypeCount == 1)
              {
                    return ENFORMATION.En_Formation_FourDownOne;
              }else if(m_nDisNearTypeCount == 2)
              {
                    return ENFORMATION.En_Formation_FourDownTwo;
              }
              else if (m_nDisNearTypeCount == 3)
              {
                    return ENFORMATION.En_Formation_FourDownThree;
              }
              else if(m_nDisNearTypeCount == 4)
                {
                     return ENFORMATION.En_Formation_FourDownFour;
                }
              break;

        }

        return ENFORMATION.En_Formation_Defult;
    }

    /// <summary>
    /// Rebuilds every template slot from a center point and a second point to face; v3Forward is a
    /// position, not a direction. If the two points coincide the normalized forward is zero and all
    /// slots collapse onto the center. Default has no case, so its slots keep earlier values, as do
    /// slots a case does not assign.
    /// </summary>
    public void InitFormationPos(Vector3 V3CenterPos, Vector3 v3Forward)
    {
       
        m_v3FormationCenterPos = V3CenterPos;
        m_v3DnyFormationCenterPos = m_v3FormationCenterPos;
        // Example: center (0,0,0) and target (0,0,10) give forward (0,0,1).
        m_V3FormationForward = (v3Forward - V3CenterPos).normalized;
      
        switch (m_EnFormation)
        {
            case ENFORMATION.En_Formation_One:
                m_v3HeroPos = m_v3FormationCenterPos;
                m_v3FriendPos1 = Vector3.zero;
                m_v3FriendPos2 = Vector3.zero;
                break;
            case ENFORMATION.En_Formation_TwoHeight:
                // A type-0 hero keeps the center with the friend behind it; otherwise the friend
                // goes ahead. With offset 3 the gap is 4.5.
                if (m_nHeroType == 0)
                {
                    m_v3HeroPos = m_v3FormationCenterPos;
                    m_v3FriendPos1 = m_v3FormationCenterPos - m_V3FormationForward * (m_fConstOffset + 1.5f);
                }
                else
                {
                    m_v3HeroPos = m_v3FormationCenterPos;
                    m_v3FriendPos1 = m_v3FormationCenterPos + m_V3FormationForward * (m_fConstOffset + 1.5f);
                }
                break;
            case ENFORMATION.En_Formation_TwoWidth:
                // Slots at ±90° about the up axis; with forward (0,0,1), AngleAxis(90) gives
                // (1,0,0) and AngleAxis(-90) gives (-1,0,0) in Unity's left-handed frame, so for
                // offset 3 the hero lands at (-3,0,0) and friend 1 at (3,0,0).
                Quaternion qeL = Quaternion.AngleAxis(90f, Vector3.up);
                Quaternion qeR = Quaternion.AngleAxis(-90f, Vector3.up);
                Vector3 vec3Right = qeR * m_V3FormationForward;
                Vector3 vec3Left = qeL * m_V3FormationForward;
                m_v3HeroPos = m_v3FormationCenterPos + vec3Right * m_fConstOffset;
                m_v3FriendPos1 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                break;
            case ENFORMATION.En_Formation_ThreeWidth:
                 // Forward and ±120° give three points evenly spaced on a circle of radius
                 // m_fConstOffset, with the hero on the forward vertex.
                 qeL = Quaternion.AngleAxis(120f, Vector3.up);
                 qeR = Quaternion.AngleAxis(-120f, Vector3.up);
                 vec3Right = qeR * m_V3FormationForward;
                 vec3Left = qeL * m_V3FormationForward;
                Vector3 vec3Up = m_V3FormationForward;
                m_v3HeroPos = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
                m_v3FriendPos1 = m_v3FormationCenterPos + vec3Right * m_fConstOffset;
                m_v3FriendPos2 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                break;
            case ENFORMATION.En_Formation_ThreeUpTriangle:
                qeL = Quaternion.AngleAxis(120f, Vector3.up);
                qeR = Quaternion.AngleAxis(-120f, Vector3.up);
                vec3Right = qeR * m_V3FormationForward;
                vec3Left = qeL * m_V3FormationForward;
                vec3Up = m_V3FormationForward;
                // The single type-0 member takes the forward vertex: the hero if its type is 0,
                // else friend 1, else friend 2 by elimination.
                if (m_nHeroType == 0)
                {
                    m_v3HeroPos = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
                    m_v3FriendPos1 = m_v3FormationCenterPos + vec3Right * m_fConstOffset;
                    m_v3FriendPos2 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                }
                else if(m_nFriendType1 == 0)
                {
                    m_v3FriendPos1 = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
                    m_v3FriendPos2 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                    m_v3HeroPos = m_v3FormationCenterPos + vec3Right * m_fConstOffset;
                }
                else
                {
                    m_v3FriendPos1 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                    m_v3FriendPos2 = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
                    m_v3HeroPos = m_v3FormationCenterPos + vec3Right * m_fConstOffset;
                }
               
                break;
            case ENFORMATION.En_Formation_ThreeDownTriangle:
                // ±60° plus the reverse of forward also gives three evenly spaced points, but with
                // two vertices in front and one behind; the single non-zero member takes the rear
                // one.
                qeL = Quaternion.AngleAxis(60f, Vector3.up);
                qeR = Quaternion.AngleAxis(-60f, Vector3.up);
                vec3Right = qeR * m_V3FormationForward;
                vec3Left = qeL * m_V3FormationForward;
                vec3Up = m_V3FormationForward;
                if (m_nHeroType == 0)
                {
                    // With a type-0 hero, exactly one friend is non-zero; it goes to the rear and
                    // the other friend takes the +60° vertex.
                    if(m_nFriendType1 == 0)
                    {
                        m_v3FriendPos1 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                        m_v3FriendPos2 = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
                    }
                    else
                    {
                        m_v3FriendPos1 = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
                        m_v3FriendPos2 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                    }
                    
                    m_v3HeroPos = m_v3FormationCenterPos + vec3Right * m_fConstOffset;
                }
                else
                {
                    // A non-zero hero takes the rear and both friends take the front vertices.
                    m_v3HeroPos = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
                    m_v3FriendPos1 = m_v3FormationCenterPos + vec3Right * m_fConstOffset;
                    m_v3FriendPos2 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                }

                break;

            case ENFORMATION.En_Formation_FourDownZero:
                // No type-0 member: hero behind the center, friends at -45°, +45° and straight
                // ahead.
                qeL = Quaternion.AngleAxis(45f, Vector3.up);
                qeR = Quaternion.AngleAxis(-45f, Vector3.up);
                vec3Right = qeR * m_V3FormationForward;
                vec3Left = qeL * m_V3FormationForward;
                vec3Up = m_V3FormationForward;
                m_v3HeroPos = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
                m_v3FriendPos1 = m_v3FormationCenterPos + vec3Right * m_fConstOffset;
                m_v3FriendPos2 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                m_v3FriendPos3 = m_v3FormationCenterPos + vec3Up * m_fConstOffset;

                break;
            case ENFORMATION.En_Formation_FourDownOne:
                qeL = Quaternion.AngleAxis(45f, Vector3.up);
                qeR = Quaternion.AngleAxis(-45f, Vector3.up);
                vec3Right = qeR * m_V3FormationForward;
                vec3Left = qeL * m_V3FormationForward;
                vec3Up = m_V3FormationForward;
                // The single type-0 member goes ahead; the others take the reversed ±45°
                // directions, which point back and to the sides, and straight back. Checks run
                // hero, friend 1, friend 2, friend 3, so the first type-0 slot wins.
                if (m_nHeroType == 0)
                {
                    m_v3HeroPos = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
                    m_v3FriendPos1 = m_v3FormationCenterPos - vec3Right * m_fConstOffset;
                    m_v3FriendPos3 = m_v3FormationCenterPos - vec3Left * m_fConstOffset;
                    m_v3FriendPos2 = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
                }
                else if (m_nFriendType1 == 0)
                {
                    m_v3FriendPos1 = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
                    m_v3HeroPos = m_v3FormationCenterPos - vec3Right * m_fConstOffset;
                    m_v3FriendPos3 = m_v3FormationCenterPos - vec3Left * m_fConstOffset;
                    m_v3FriendPos2 = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
                }
                else if (m_nFriendType2 == 0)
                {
                    m_v3FriendPos2 = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
                    m_v3FriendPos1 = m_v3FormationCenterPos - vec3Right * m_fConstOffset;
                    m_v3FriendPos3 = m_v3FormationCenterPos - vec3Left * m_fConstOffset;
                    m_v3HeroPos = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
                }
                else if (m_nFriendType3 == 0)
                {
                    m_v3FriendPos3 = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
                    m_v3FriendPos1 = m_v3FormationCenterPos - vec3Right * m_fConstOffset;
                    m_v3HeroPos = m_v3FormationCenterPos - vec3Left * m_fConstOffset;
                    m_v3FriendPos2 = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
                }
                break;
            case ENFORMATION.En_Formation_FourDownTwo:
                // Exactly two type-0 members: each call passes the type-0 pair first so
                // SetFourTwoPos puts them in front. The nested checks cover all six pairs of the
                // four slots.
                if(m_nHeroType == 0)
                {
                    if (m_nFriendType1== 0)
                    {
                        SetFourTwoPos(ref m_v3HeroPos, ref m_v3FriendPos1, ref m_v3FriendPos2, ref m_v3FriendPos3);
                    }
                    else if (m_nFriendType2 == 0)
                    {
                        SetFourTwoPos(ref m_v3HeroPos, ref m_v3FriendPos2, ref m_v3FriendPos1, ref m_v3FriendPos3);
                    }
                    else if (m_nFriendType3== 0)
                    {
                        SetFourTwoPos(ref m_v3HeroPos, ref m_v3FriendPos3, ref m_v3FriendPos1, ref m_v3FriendPos2);
                    }
                }
                else if (m_nFriendType1 == 0)
                {
                    if (m_nFriendType2 == 0)
                    {
                        SetFourTwoPos(ref m_v3FriendPos1, ref m_v3FriendPos2, ref m_v3HeroPos, ref m_v3FriendPos3);
                    }
                    else if (m_nFriendType3 == 0)
                    {
                        SetFourTwoPos(ref m_v3FriendPos1, ref m_v3FriendPos3, ref m_v3HeroPos, ref m_v3FriendPos2);
                    }
                }
                else if (m_nFriendType2 == 0)
                {
                    SetFourTwoPos(ref m_v3FriendPos2, ref m_v3FriendPos3, ref m_v3HeroPos, ref m_v3FriendPos1);
                }
                break;
            case ENFORMATION.En_Formation_FourDownThree:
                // Exactly one non-zero member: it is passed first so setFourThreePos puts it
                // behind the center, and the three type-0 members take the front slots.
                if (m_nHeroType != 0)
                {
                    setFourThreePos(ref m_v3HeroPos, ref m_v3FriendPos2, ref m_v3FriendPos3, ref m_v3FriendPos1);
                }
                else if (m_nFriendType1 != 0)
                {
                    setFourThreePos(ref m_v3FriendPos1, ref m_v3FriendPos2, ref m_v3FriendPos3,  ref m_v3HeroPos);
                }
                else if (m_nFriendType2 != 0)
                {
                    setFourThreePos(ref m_v3FriendPos2, ref m_v3FriendPos1, ref m_v3FriendPos3,ref m_v3HeroPos);
                }
                else if (m_nFriendType3 != 0)
                {
                    setFourThreePos(ref m_v3FriendPos3, ref m_v3FriendPos1, ref m_v3FriendPos2, ref m_v3HeroPos);
                }

                break;
             case ENFORMATION.En_Formation_FourDownFour:
                // All type-0: friend 2 ahead, friends 1 and 3 at the ±45° sides, hero behind.
                qeL = Quaternion.AngleAxis(45f, Vector3.up);
                qeR = Quaternion.AngleAxis(-45f, Vector3.up);
                vec3Right = qeR * m_V3FormationForward;
                vec3Left = qeL * m_V3FormationForward;
                vec3Up = m_V3FormationForward;
                m_v3FriendPos2 = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
                m_v3FriendPos1 = m_v3FormationCenterPos +vec3Right * m_fConstOffset;
                m_v3FriendPos3 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
                m_v3HeroPos = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
                break;


        }

        // Runs after every case, so the offset and the working copies match the layout just built.
        m_v3OffSetCenter = m_v3FormationCenterPos - m_v3HeroPos;
        m_v3DnyHeroPos = m_v3HeroPos;
        m_v3DnyFriendPos1 = m_v3FriendPos1;
        m_v3DnyFriendPos2 = m_v3FriendPos2;
        m_v3DnyFriendPos3 = m_v3FriendPos3;
    }

    /// <summary>
    /// Places four slots in argument order: forward rotated by -45°, straight ahead, the reverse of
    /// that rotated direction, and straight behind. The ref arguments are this object's fields, so
    /// callers pick which member lands where by their order.
    /// </summary>
    private void SetFourTwoPos(ref Vector3 vec1,ref Vector3 vec2,ref Vector3 vec3,ref Vector3 vec4)
    {
        Quaternion qeR = Quaternion.AngleAxis(-45f, Vector3.up);
        Vector3 vec3Right = qeR * m_V3FormationForward;
        Vector3 vec3Up = m_V3FormationForward;
        vec1= m_v3FormationCenterPos + vec3Right * m_fConstOffset;
        vec2 = m_v3FormationCenterPos + vec3Up * m_fConstOffset;
        vec3 = m_v3FormationCenterPos - vec3Right * m_fConstOffset;
        vec4 = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
    }

    /// <summary>
    /// Places the first slot behind the center, the second ahead, and the third and fourth at
    /// forward rotated by -45° and +45°.
    /// </summary>
    private void setFourThreePos(ref Vector3 vec1, ref Vector3 vec2, ref Vector3 vec3, ref Vector3 vec4)
    {
        Quaternion qeL = Quaternion.AngleAxis(45f, Vector3.up);
        Quaternion qeR = Quaternion.AngleAxis(-45f, Vector3.up);
        Vector3 vec3Right = qeR * m_V3FormationForward;
        Vector3 vec3Left = qeL * m_V3FormationForward;
        Vector3 vec3Up = m_V3FormationForward;
        vec1 = m_v3FormationCenterPos - vec3Up * m_fConstOffset;
        vec2 = m_v3FormationCenterPos +vec3Up * m_fConstOffset;
        vec3 = m_v3FormationCenterPos + vec3Right * m_fConstOffset;
        vec4 = m_v3FormationCenterPos + vec3Left * m_fConstOffset;
    }

    /// <summary>
    /// Projects the template onto the manual character's current root position: that position is
    /// the hero's, and each friend adds its template offset from the hero slot and passes through
    /// GetValidPos. The hero's position is returned without GetValidPos. The id is compared in
    /// hero, friend 1, 2, 3 order, so it matches the first slot equal to it, 0 included; an id in
    /// no slot gives Vector3.zero.
    /// </summary>
    public Vector3 GetCurPosbyHeroId(ulong ulHeroId)
    {
        Vector3 vec3CurCenterPos= cCharacterManager.Instance.Manual.RootPosition;
        Vector3 vec3OffSet1 = m_v3FriendPos1 - m_v3HeroPos;
        Vector3 vec3OffSet2 = m_v3FriendPos2 - m_v3HeroPos;
        Vector3 vec3OffSet3 = m_v3FriendPos3 - m_v3HeroPos;
        Vector3 vec3CurFriend1Pos = vec3CurCenterPos + vec3OffSet1;
        Vector3 vec3CurFriend2Pos = vec3CurCenterPos + vec3OffSet2;
        Vector3 vec3CurFriend3Pos = vec3CurCenterPos + vec3OffSet3;

        vec3CurFriend1Pos = cCharacterManager.Instance.GetValidPos(vec3CurFriend1Pos);
        vec3CurFriend2Pos = cCharacterManager.Instance.GetValidPos(vec3CurFriend2Pos);
        vec3CurFriend3Pos = cCharacterManager.Instance.GetValidPos(vec3CurFriend3Pos);

        if (m_ulHeroId == ulHeroId)
        {
            return vec3CurCenterPos;
        }
        else if (m_uiFriendId1 == ulHeroId)
        {
            return vec3CurFriend1Pos;
        }
        else if (m_uiFriendId2 == ulHeroId)
        {
            return vec3CurFriend2Pos;
        }else if(m_uiFriendId3==ulHeroId)
        {
            return vec3CurFriend3Pos;
        }

        return Vector3.zero;   
        
    }

    /// <summary>
    /// Snaps all working slots to the template laid around the manual character where it stands,
    /// then hands the hero's working position on to one receiver.
    /// </summary>
    public void ResetDnyPosByCurPos()
    {
        m_v3DnyHeroPos = GetCurPosbyHeroId(m_ulHeroId);
        m_v3DnyFriendPos1 = GetCurPosbyHeroId(m_uiFriendId1);
        m_v3DnyFriendPos2 = GetCurPosbyHeroId(m_uiFriendId2);
        m_v3DnyFriendPos3 = GetCurPosbyHeroId(m_uiFriendId3);
        // The move flag receives it when active in the scene hierarchy; otherwise it becomes the
        // manual character's FutureSectionCellPosition.
        if (UseInputFlagManager.mMoveTargetFlag.activeInHierarchy)
        {
            UseInputFlagManager.mMoveTargetFlag.transform.position = m_v3DnyHeroPos;
        }
        else
        {
            cCharacterManager.Instance.Manual.FutureSectionCellPosition = m_v3DnyHeroPos;
        }
       
    }

    /// <summary>
    /// Rings three friends at distance 2 around a target point: friend 1 beyond it on the line from
    /// the manual character, friends 2 and 3 to its sides. Manual at (0,0,0) and target (0,0,10)
    /// give (0,0,12), (2,0,10) and (-2,0,10). The hero's working position is not changed; a target
    /// at the manual position gives a zero direction and all three land on it.
    /// </summary>
    public void UPdateDnyPosByFirePos(Vector3 V3TargetCenter)
    {
        Vector3 vec3CurCenterPos = cCharacterManager.Instance.Manual.RootPosition;
        Vector3 dis = V3TargetCenter - vec3CurCenterPos;
        m_v3DnyFriendPos1 = V3TargetCenter + dis.normalized * 2;
        Quaternion qeL = Quaternion.AngleAxis(90f, Vector3.up);
        Vector3 rightDir = qeL * dis;
        m_v3DnyFriendPos2 = V3TargetCenter + rightDir.normalized * 2;
        Quaternion qeR = Quaternion.AngleAxis(-90f, Vector3.up);
        Vector3 leftDir = qeR * dis;
        m_v3DnyFriendPos3= V3TargetCenter + leftDir.normalized*2;

    }
    /// <summary>
    /// Chooses what the formation faces and rebuilds the template: by default the constructor's
    /// entry points, else from the manual character toward the nearest enemy, or toward the last
    /// enemy group position when no nearest enemy id is returned. A nearest enemy whose controller
    /// lookup returns null keeps the defaults and skips the group fallback.
    /// </summary>
    private void UpdateDnyFoward()
    {
        //计算Forward
        Vector3 vec3Foward = MathConvert.Convert(GameWorld.Instance.Info.EmenyEnterPos.ToViVector());
        Vector3 vecHeroPos = MathConvert.Convert(LocalPlayerControler.Instance._GetServantEnterSpacePos(0));
        ulong ulNearEnemy = GameWorld.Instance.GetNearestEnemy(cCharacterManager.Instance.Manual.ID);
        if (ulNearEnemy != 0 && ulNearEnemy != cCharacterManager.ErrorUniqueCharacterID)
        {

            iCharacterControllerBaseInterface nearTarget = cCharacterManager.Instance.GetEnemyCharacter(ulNearEnemy);
            if (nearTarget != null)
            {
                vec3Foward = nearTarget.RootPosition;
                vecHeroPos = cCharacterManager.Instance.Manual.RootPosition;

            }
        }
        else if (ManualAutoPlayModuleManager.LastEnemyMasterGroup != int.MinValue)
        {
            // Reached only when the nearest enemy id is 0 or the error id.
            vec3Foward = ManualAutoPlayModuleManager.LastEnemyGroupPos;
            vecHeroPos = cCharacterManager.Instance.Manual.RootPosition;
        }
        // InitFormationPos also resets every working position to the template, so offsets from a
        // moving character must be written afterwards, as UpdateDnyPos does.
        InitFormationPos( vecHeroPos,vec3Foward);
    }

    /// <summary>
    /// Does nothing unless the manual character is moving or bFouce is true; then refreshes the
    /// facing and places the working center and friend slots by adding template offsets to where
    /// the manual character is heading. m_v3DnyHeroPos keeps the template value InitFormationPos
    /// gave it.
    /// </summary>
    public void UpdateDnyPos(bool bFouce = false)
    {
        if (!bFouce &&!cCharacterManager.Instance.Manual.IsMove)
        {
            return;
        }
        UpdateDnyFoward();
        Vector3 v3MasterCenter = cCharacterManager.Instance.Manual.FutureSectionCellPosition;
        // A zero cell position falls back to the current root position; Unity's Vector3 == treats
        // tiny differences as equal, so near-zero counts too.
        if(v3MasterCenter == Vector3.zero)
        {
            v3MasterCenter = cCharacterManager.Instance.Manual.RootPosition;
        }
        // Example: hero slot (-3,0,0) and center (0,0,0) give offset (3,0,0); heading to (10,0,5)
        // puts the working center at (13,0,5).
        m_v3DnyFormationCenterPos = m_v3OffSetCenter + v3MasterCenter;
        Vector3 vec3OffSet1 = m_v3FriendPos1 - m_v3HeroPos;
        Vector3 vec3OffSet2 = m_v3FriendPos2 - m_v3HeroPos;
        Vector3 vec3OffSet3 = m_v3FriendPos3 - m_v3HeroPos;
        m_v3DnyFriendPos1 = v3MasterCenter + vec3OffSet1 ;
        m_v3DnyFriendPos2 = v3MasterCenter  + vec3OffSet2;
        m_v3DnyFriendPos3 = v3MasterCenter+vec3OffSet3;

    }


}


/// <summary>
/// Layouts GetFormation can choose; the FourDown names count members with DistanceType 0, and
/// Default, returned when no layout fits, has no case in InitFormationPos.
/// </summary>
public enum ENFORMATION
{
    En_Formation_Defult,
    En_Formation_One,
    En_Formation_TwoWidth,
    En_Formation_TwoHeight,
    En_Formation_ThreeUpTriangle,
    En_Formation_ThreeDownTriangle,
    En_Formation_ThreeWidth,
    En_Formation_FourDownZero,
    En_Formation_FourDownOne,
    En_Formation_FourDownTwo,
    En_Formation_FourDownThree,
    En_Formation_FourDownFour
}
