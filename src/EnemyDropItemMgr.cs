/*
 * Turns an enemy's death into pickup drops. InitCanUseItem uses transSpace to map the space id and
 * enemy id to a row and column of the static DropMap. It reads the KindOfDrop stored there and
 * asks DropItemObjectManager to spawn a random number of items of each kind at the given position.
 * It may then add one skill bar item. The Instance getter builds the hosting GameObject on first
 * use and fills DropMap at that moment, so DropMap holds real values once the instance has been
 * read. GetCanUseItemByType keeps its own list of named effect objects and reuses them once they
 * are inactive.
 */
using System.Collections.Generic;
using UnityEngine;


 class EnemyDropItemMgr : MonoBehaviour
{

    /// <summary>
    /// Objects handed out by GetCanUseItemByType. Entries stay in the list after use and are found
    /// again by name and active state.
    /// </summary>
    private List<GameObject> DropItemList = new List<GameObject>();
    /// <summary>
    /// GetCanUseItemByType indexes this by the int value of a DropType, so its order must line up
    /// with that enum's values.
    /// </summary>
    static public string[] DropNameList = { "Effect_gouyu", "Effect_zhenqituan", "Effect_baoxiang_diaoluo", "JinBi", "Effect_zhenqituan_red" };
    private string DropGouyu = "Effect_gouyu";
    private string DropZhenqi = "Effect_zhenqituan";
    private string DropZhenqiRed = "Effect_zhenqituan_red";
    private string DropJinbi = "JinBi";
    private string DropBaoxiang = "Effect_baoxiang_diaoluo";

    /// <summary>
    /// Rows are the space category from transSpace (0 to 6) and columns are the enemy rank (0
    /// normal, 1 elite, 2 boss). Each cell holds a KindOfDrop cast to int. All cells stay 0 until
    /// InitDropMap runs.
    /// </summary>
    static public int[,] DropMap = new int[7, 3];

    /// <summary>
    /// These are bounds for the int overload of Random.Range, whose upper bound is excluded. The
    /// Little pair always gives 1, the middle pair gives 1 or 2, and the Lag pair gives 4 or 5.
    /// </summary>
    static int LittleMin = 1;
    static int LittleMax = 2;

    static int middleMin = 1;
    static int middleMax = 3;

    static int LagMin = 4;
    static int LagMax = 6;

    static EnemyDropItemMgr _instance = null;
    static public EnemyDropItemMgr Instance
    {
        get
        {
            // On the first read this creates a GameObject named EnemyDropManager, attaches this
            // component and fills DropMap before storing the instance. Later reads return the
            // stored instance.
            if (_instance == null)
            {
                GameObject go = new GameObject();
                go.name = "EnemyDropManager";
                EnemyDropItemMgr en_mg = go.AddComponent<EnemyDropItemMgr>();
                InitDropMap();
                go.SetActive(true);
                _instance = en_mg;
                return _instance;
            }
            return _instance;
        }
    }
    /// <summary>
    /// Assigns all 21 cells of DropMap with fixed values, so calling it again gives the same table.
    /// </summary>
    static public void InitDropMap()
    {
        DropMap[0, 0] = (int)KindOfDrop.LittleGouYu;
        DropMap[0, 1] = (int)KindOfDrop.LagerGouyu;
        DropMap[0, 2] = (int)KindOfDrop.LagestGouyu;

        DropMap[1, 0] = (int)KindOfDrop.LittleGouYu;
        DropMap[1, 1] = (int)KindOfDrop.LittleGouYu;
        DropMap[1, 2] = (int)KindOfDrop.LagestGouyu;

        DropMap[2, 0] = (int)KindOfDrop.LittleZhenqi;
        DropMap[2, 1] = (int)KindOfDrop.LittleZhenqi;
        DropMap[2, 2] = (int)KindOfDrop.LagestZhenqi;

        DropMap[3, 0] = (int)KindOfDrop.LittleBaoxiang;
        DropMap[3, 1] = (int)KindOfDrop.LagerBaoxiang;
        DropMap[3, 2] = (int)KindOfDrop.LagestBaoxiang;

        DropMap[4, 0] = (int)KindOfDrop.littlejinbi;
        DropMap[4, 1] = (int)KindOfDrop.LagerJinbi;
        DropMap[4, 2] = (int)KindOfDrop.LagestJinbi;

        // Row 5 is shared by activity types 3, 4 and 5 in transSpace. Its cells spawn two item
        // kinds, and the last cell also adds one T_Baoxiang item.
        DropMap[5, 0] = (int)KindOfDrop.JinbiZhenqi;
        DropMap[5, 1] = (int)KindOfDrop.LagerJinbiZhenqi;
        DropMap[5, 2] = (int)KindOfDrop.LagerJinbiZhenqiDaojuxiang;

        // Row 6, reached for FightSpaceType 700, holds the same kinds as row 3.
        DropMap[6, 0] = (int)KindOfDrop.LittleBaoxiang;
        DropMap[6, 1] = (int)KindOfDrop.LagerBaoxiang;
        DropMap[6, 2] = (int)KindOfDrop.LagestBaoxiang;


    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Spawns drops for one defeated enemy at Pos. DropSpace is looked up in the SpaceStruct table,
    /// and icharacterType is used as a character id for the lookup, not as a type value.
    /// </summary>
    public void InitCanUseItem(int DropSpace , int icharacterType ,Vector3 Pos  )
    {
        // On the low memory setting nothing is spawned, not even the skill bar item at the end.
        if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
        {
            return;
        }

        int Space = 0;
        int characterType = 0;
        transSpace(DropSpace, icharacterType, out Space, out characterType);

		List<GameObject> currentList = new List<GameObject>() ;
        // transSpace returns 10 as the column when the enemy is not found or is not normal, elite
        // or boss. Such an enemy drops nothing, and because this return comes before the skill bar
        // check, it gets no skill bar item either.
        if (Space >= 10 || characterType >= 10)
            return;
        

        // Example: a normal enemy (column 0) in a space with FightSpaceType 100 (row 0) reads
        // DropMap[0,0], which is LittleGouYu, so exactly one T_GouyuType item is spawned.
        KindOfDrop _kindofDrop = (KindOfDrop)DropMap[Space, characterType];

        switch (_kindofDrop)
        {
            case KindOfDrop.LittleGouYu:
                // Each case draws a count and loops with a post-decrement, so the body runs
                // exactly that many times. A count of 0 would spawn nothing.
                int Num = Random.Range(LittleMin, LittleMax);
                while (Num-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_GouyuType, Pos , 3);
                }
                break;
            case KindOfDrop.LagerGouyu:
               int GouyuCounter = Random.Range(middleMin, middleMax);
                while (GouyuCounter-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_GouyuType, Pos, 3);
                }

                break;
            case KindOfDrop.LagestGouyu:
              int GouyuNumber = Random.Range(LagMin, LagMax);
                while (GouyuNumber-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_GouyuType , Pos , 3);
                }

                break;
            case KindOfDrop.LittleZhenqi:
                int ZhenqiCounter = Random.Range(LittleMin, LittleMax);
                while (ZhenqiCounter-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Zhenqi, Pos , 3);
                }
                break;
            case KindOfDrop.LagerZhenqi:
                int Zhenqi = Random.Range(middleMin, middleMax);
                while (Zhenqi-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Zhenqi, Pos , 3);
                }
                break;
            case KindOfDrop.LagestZhenqi:
                int ZhenqiNumber = Random.Range(LagMin, LagMax);
				while(ZhenqiNumber--> 0)
				{
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Zhenqi, Pos , 3);
                }

                break;

            case KindOfDrop.LittleBaoxiang:
                int BaoxiangCounter = Random.Range(LittleMin, LittleMax);
                while (BaoxiangCounter-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem( DropItemType.T_Baoxiang , Pos, 3);
                }
                break;
            case KindOfDrop.LagerBaoxiang:
                int baoxing = Random.Range(middleMin, middleMax);
                while (baoxing-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Baoxiang , Pos , 3);
                }
                break;
            case KindOfDrop.LagestBaoxiang:
                int baoxiangNumber = Random.Range(LagMin, LagMax);
                while (baoxiangNumber-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Baoxiang , Pos , 3);
                }

                break;

             case KindOfDrop.littlejinbi: 
                  int JinbiCounter = Random.Range(LittleMin, LittleMax);
                while (JinbiCounter-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem( DropItemType.T_Jinbi , Pos , 3);
                }
                break;
            case KindOfDrop.LagerJinbi:
                int JinbiCounter2 = Random.Range(middleMin, middleMax);
                while (JinbiCounter2-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Jinbi , Pos , 3);
                }
                break;
            case KindOfDrop.LagestJinbi:
                int jinbi = Random.Range(LagMin, LagMax);
                while (jinbi-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Jinbi , Pos , 3);
                }

                break;
            // The combined kinds draw a separate count for each item type. With the middle ranges
            // this case spawns 1 or 2 of each, 2 to 4 items in total.
            case KindOfDrop.JinbiZhenqi:
                int JinbiNumber = Random.Range(middleMin, middleMax);
                while (JinbiNumber-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Jinbi , Pos , 3);
                }

                int ZhenqiNumber2 = Random.Range(middleMin, middleMax);
                while (ZhenqiNumber2-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Zhenqi , Pos , 3);
                }


                break;
            // With the Lag ranges each of the two types gets 4 or 5 items, 8 to 10 in all.
            case KindOfDrop.LagerJinbiZhenqi:
                int LagerJin = Random.Range(LagMin, LagMax);
                while (LagerJin-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Jinbi , Pos , 3);
                }
                int LagerZhenqi = Random.Range(LagMin, LagMax);
                while (LagerZhenqi-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Zhenqi , Pos , 3);
                }

                break;
            // Same as the previous case plus exactly one T_Baoxiang item, 9 to 11 items in total.
            case KindOfDrop.LagerJinbiZhenqiDaojuxiang:
                int LagerJin2 = Random.Range(LagMin, LagMax);
                while (LagerJin2-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Jinbi , Pos , 3);
                }
                int LagerZhenqi2 = Random.Range(LagMin, LagMax);
                while (LagerZhenqi2-- > 0)
                {
                    DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Zhenqi , Pos , 3);
                }
                DropItemObjectManager.Instance.CreateDropItem(DropItemType.T_Baoxiang ,Pos , 3);
                break;
        }

        // Adds one skill bar item on top of the regular drop when all of these hold: a character
        // exists for the controller id, the manual skill ship is not at full anger, at least one
        // fight skill is listed, and GameSkillSelect.m_s_bIsExceShipSkill is false.
        if (cCharacterManager.Instance.GetCharacterInAllGroup( Assets.Script.Game.BattleFormationManager.Instance.GetControllerID() ) != null &&
            cCharacterManager.m_s_pManualSkillShip.IsFullAnger() == false &&
            BattleShipSkillMgr.Instance.OnFightSkillList.Count != 0 &&
            GameSkillSelect.m_s_bIsExceShipSkill == false)
        {
              DropItemObjectManager.Instance.CreateDropItem( DropItemType.T_SkillBar , Pos , 3);

        }


     


    }
    /// <summary>
    /// Converts the space id to a DropMap row and the enemy id to a column. A FightSpaceType of 400
    /// also depends on the current activity's ActivityType: 1 gives row 2, 2 gives row 4, and 3, 4
    /// or 5 give row 5. A 400 with any other activity type, and any unlisted space type, falls back
    /// to row 1, the same row as 150.
    /// </summary>
    private void transSpace(int spaceId , int enemyId , out int SpaceTypeId , out int DropenemyType)
    {
        SpaceStruct space = ViSealedDB<SpaceStruct>.Data(spaceId);
        if (space.FightSpaceType.Value == 100)
            SpaceTypeId = 0;
        else if (space.FightSpaceType.Value == 150)
            SpaceTypeId = 1;
        else if (space.FightSpaceType.Value == 400 && GameWorld.Instance.activitySpace.ActivityType.Value == 1)
            SpaceTypeId = 2;
        else if (space.FightSpaceType.Value == 400 && GameWorld.Instance.activitySpace.ActivityType.Value == 3)
            SpaceTypeId = 5;
        else if (space.FightSpaceType.Value == 400 && GameWorld.Instance.activitySpace.ActivityType.Value == 4)
            SpaceTypeId = 5;
        else if (space.FightSpaceType.Value == 400 && GameWorld.Instance.activitySpace.ActivityType.Value == 2)
            SpaceTypeId = 4;
        else if (space.FightSpaceType.Value == 400 && GameWorld.Instance.activitySpace.ActivityType.Value == 5)
            SpaceTypeId = 5;
        else if (space.FightSpaceType.Value == 700)
            SpaceTypeId = 6;
        else
            SpaceTypeId = 1;


        // The enemy id is cast to ulong for the character lookup. A missing character gives column
        // 10, which InitCanUseItem treats as no drop.
        iCharacterControllerBaseInterface Temp = cCharacterManager.Instance.GetCharacterInAllGroup((ulong)enemyId);
        if (Temp != null && Temp.mCharaceterConfig.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Normal)
            DropenemyType = 0;
        else if (Temp != null && Temp.mCharaceterConfig.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Elite)
            DropenemyType = 1;
        else if (Temp != null && Temp.mCharaceterConfig.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Boss)
            DropenemyType = 2;
        else
            DropenemyType = 10;

    }


    private GameObject GetCanUseItemByType(DropType dropItemType)
    {
        for (int i = 0; i < DropItemList.Count; i++)
        {
            // Linear search for the first inactive object whose name equals the name listed for
            // the requested type. The match is returned without being activated here.
            if (DropItemList[i].name == DropNameList[(int)dropItemType] && DropItemList[i].activeSelf == false)
            {
                return DropItemList[i];
            }
        }

        // When no reusable object is found, a new one is taken from GameObjectPoolManager and
        // appended. Nothing in this class removes entries, so the list only grows.
        GameObject temp_obj = GameObjectPoolManager.Instance.GetObject(DropNameList[(int)dropItemType], ResType.T_SkillEffect);
        DropItemList.Add(temp_obj);

        return temp_obj;
    }







}
