/*
 * Tracks per-level statistics during a fight and turns them into a star count for the level's star
 * conditions. Init reads the current map's SpaceStruct and collects its second and third star
 * conditions into CensusList. TrigerEvent then folds battle reports into running records, such as
 * the highest combo and the lowest health per hero. GetStars scores every collected condition
 * against those records and against LevelConditionManager, filling FinishedType as it goes.
 * GetStarActure checks one condition at any time without recording anything, Reset empties the
 * records for the next level, and all state lives in the one lazily created Instance.
 */
using System.Collections.Generic;

class LevelDataCensus
{
    public static LevelDataCensus _instance = null;
    /// <summary>
    /// Creates the instance on first access and returns that same one afterwards; nothing here sets
    /// it back to null.
    /// </summary>
    public static LevelDataCensus Instance
    {
        get 
        {
            if (_instance == null)
            {
                _instance = new LevelDataCensus();
                return _instance;
            }
            else
                return _instance;
        }
    }
    /// <summary>
    /// Must run before GetStars, since it fills CensusList and caches _spaceStruct, which the
    /// PassTime conditions read. It appends without clearing, so Reset is what empties CensusList
    /// between levels.
    /// </summary>
    public void Init()
    {
        int id = cGameChiefDispatcher.MapID;
        _spaceStruct = ViSealedDB<SpaceStruct>.Data((uint)id);
        // Only the first entry of StarConditionList is read. Index 0 (ContitionNode1) is never
        // added, and GetStars accounts for it by adding one to its result. A node is added only
        // when it exists and its Value is nonzero, so a level with only Node2 set yields a
        // one-item list.
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                continue;
            }
            else if (i == 1)
            {
                if (_spaceStruct.StarConditionList[0].ContitionNode2 != null && _spaceStruct.StarConditionList[0].ContitionNode2.Value != 0)
                {
                    CensusList.Add(_spaceStruct.StarConditionList[0].ContitionNode2.Data);
                }
            }
            else if (i == 2)
            {
                if (_spaceStruct.StarConditionList[0].ContitionNode3 != null && _spaceStruct.StarConditionList[0].ContitionNode3.Value != 0)
                {
                    CensusList.Add(_spaceStruct.StarConditionList[0].ContitionNode3.Data);
                }
            }
        }
    }

    /// <summary>
    /// Returns the Name of ContitionNode1, 2 or 3 for index 0, 1 or 2, read fresh from the database
    /// for the current map, so it works whether or not Init has run. It returns null when the node
    /// is missing, its Value is 0, or index is outside 0 to 2; concatenating a name onto the null
    /// start gives just the name.
    /// </summary>
    public string GetStarDes(int index)
    {
        int id = cGameChiefDispatcher.MapID;
        SpaceStruct _spaceStruct = ViSealedDB<SpaceStruct>.Data((uint)id);
        string goalName = null;
        ConditionStruct condition = null;

        switch (index)
        {
            case 0:
                if (_spaceStruct.StarConditionList[0].ContitionNode1 != null && _spaceStruct.StarConditionList[0].ContitionNode1.Value != 0)
                {
                    condition = _spaceStruct.StarConditionList[0].ContitionNode1.Data;
                    goalName += _spaceStruct.StarConditionList[0].ContitionNode1.Data.Name;
                }
                break;
            case 1:
                if (_spaceStruct.StarConditionList[0].ContitionNode2 != null && _spaceStruct.StarConditionList[0].ContitionNode2.Value != 0)
                {
                    condition = _spaceStruct.StarConditionList[0].ContitionNode2.Data;
                    goalName += _spaceStruct.StarConditionList[0].ContitionNode2.Data.Name; ;
                }
                break;
            case 2:
                if (_spaceStruct.StarConditionList[0].ContitionNode3 != null && _spaceStruct.StarConditionList[0].ContitionNode3.Value != 0)
                {
                    condition = _spaceStruct.StarConditionList[0].ContitionNode3.Data;
                    goalName += _spaceStruct.StarConditionList[0].ContitionNode3.Data.Name;
                }
                break;
        }
        return goalName;
    }

    /// <summary>
    /// Empties CensusList, FinishedType and the per-hero health records and restores the combo and
    /// health starting values; skillTimes and the cached _spaceStruct are left as they are.
    /// </summary>
    public void Reset()
    {
        CensusList.Clear();
        FinishedType.Clear();
        SpecialKindIDDic.Clear();
        miniblood = 10e8f;
        comboCount = 0;
    }
    /// <summary>
    /// The meaning of id and p2 depends on type: for ServantBlood and ConboTimes, id carries the
    /// reported value, while for SpecialKindBlood, id is a hero template id and p2 its health.
    /// MiniTurn and unlisted types are ignored.
    /// </summary>
    public void TrigerEvent(CensusType type, int id, int p2 = 0)
    {
        switch (type)
        {
            case CensusType.ServantBlood:
                {
                    // Keeps the lowest value seen; the large starting value means the first
                    // ordinary report replaces it.
                    if (miniblood > id)
                    {
                        miniblood = id;
                    }
                    break;
                }
            case CensusType.ConboTimes:
                {
                    // Keeps the highest combo reported; for example, reports of 3, 7 and 5 leave
                    // comboCount at 7.
                    if (comboCount < id)
                    {
                        comboCount = id;
                    }
                    break;
                }
            case CensusType.SpecialKillCount:
                {
                    skillTimes++;
                    break;
                }
            case CensusType.SpecialKindBlood:
                {
                    // Keeps the lowest health per hero, except that a stored 0 is replaced by
                    // whatever comes next. Example: reports of 300, 200 and 250 leave 200; reports
                    // of 0 and then 150 leave 150.
                    if (SpecialKindIDDic.ContainsKey(id))
                    {
                        if (SpecialKindIDDic[id] == 0 || SpecialKindIDDic[id] > p2)
                        {
                            SpecialKindIDDic[id] = p2;
                        }
                    }
                    else
                    {
                        SpecialKindIDDic.Add(id, p2);
                    }
                    break;
                }
            case CensusType.MiniTurn: break;
            default: break;
        }
    }
    /// <summary>
    /// Scores every non-null condition in CensusList and returns the number met plus one. For each
    /// condition whose type has a case below, FinishedType gets the condition type value when met
    /// and 0 when not; unknown types add nothing, so FinishedType can be shorter than CensusList.
    /// FinishedType is appended to, not cleared, so a second call without Reset repeats the
    /// entries. Example: with two conditions and one met, it returns 2.
    /// </summary>
    public int GetStars()//包括第一个steady星
    {
        int starCount = 0;
        for (int i = 0; i < CensusList.Count; i++)
        {
            if (CensusList[i] == null)
                continue;
            switch (CensusList[i].ConditionType.Value)
            {
                case (int)ConditionType.ComboTimes:
                    {
                        // Met when the highest combo has reached Paramter1. A non-numeric
                        // Paramter1 makes int.Parse throw, here as in the other cases.
                        if (comboCount < int.Parse(CensusList[i].Paramter1))
                             FinishedType.Add(0);
                        else
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        } break;
                    }
                // Paramter1 is a percentage. Each recorded hero whose template exists and who is
                // among the local player's servants is checked as lowest health divided by HPMax.
                // For example, Paramter1 50 with health 400 and HPMax 1000 gives 0.4, below 0.5,
                // so the star fails. Heroes not found are skipped, and an empty record passes.
                case (int)ConditionType.ServantBloodByKind:
                    {
                        bool anyTooLow = false;
                        foreach (KeyValuePair<int, float> item in SpecialKindIDDic)
                        {
                            HeroStruct hero = ViSealedDB<HeroStruct>.Data((uint)item.Key);
                            if (hero.ID != 0)
                            {
                                float blood = item.Value;

                                var data = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(item.Key);
                                if (data==null)
                                {
                                    continue;
                                }

                                ServantInPlayerProperty player = (ServantInPlayerProperty)data;
                                float totalblood = BattlePropertyHelper.GetValue(PropertyIndex.HPMax, player.BattleProperty, player.BaseBattleProperty);
                                if (blood / totalblood < float.Parse(CensusList[i].Paramter1) / 100.0f)
                                {
                                    anyTooLow = true;
                                    break;
                                }
                            }
                        }
                        if (anyTooLow)//有不满足，因为有血量比较直接false了
                        {
                            FinishedType.Add(0);
                        }
                        else
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        }
                        break;
                    }
                // Met when the total enemy death count reaches Paramter1.
                case (int)ConditionType.KillHero:
                    {
                        if (LevelConditionManager.EnemyDeadCount < int.Parse(CensusList[i].Paramter1))
                            FinishedType.Add(0);
                        else
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        }
                        break;
                    }
                // Met when the hero with id Paramter1 has died at least Paramter2 times according
                // to LevelConditionManager.Dead; an id absent from Dead fails.
                case (int)ConditionType.KillHeroNum:
                    {
                        int id = int.Parse(CensusList[i].Paramter1);
                        int killCount = int.Parse(CensusList[i].Paramter2);
                        if (LevelConditionManager.Dead.ContainsKey((uint)id) && LevelConditionManager.Dead[(uint)id] >= killCount)
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        }
                        else
                            FinishedType.Add(0);
                        break;
                    }
                // Fails once deaths reach the limit: with Paramter1 set to 2, one death passes and
                // two deaths fail.
                case (int)ConditionType.DeadHeroNum:
                    {
                        int deathLimit = int.Parse(CensusList[i].Paramter1);
                        if (LevelConditionManager.DeadHero >= deathLimit)
                        {
                            FinishedType.Add(0);
                        }
                        else
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        }

                        break;
                    }
                // Any entry for the id in Dead fails this star, whatever its count; NoneKill below
                // makes the same check.
                case (int)ConditionType.DeadHero:
                    {
                        int id = int.Parse(CensusList[i].Paramter1);
                        if (LevelConditionManager.Dead.ContainsKey((uint)id))
                        {
                            FinishedType.Add(0);
                        }
                        else
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        }

                        break;
                    }
                // Met when the formation saved for the current map has the hero id among its
                // values.
                case (int)ConditionType.UseHero:
                    {
                        int id = int.Parse(CensusList[i].Paramter1);
                        int spaceId = cGameChiefDispatcher.MapID;
                        if (!AllWndInstance.Instance.FormationWndInstance.FormationDicBySpaceId(spaceId).ContainsValue(id))
                        {
                            FinishedType.Add(0);
                            break;
                        }
                        else
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                            break;
                        }
                    }
                case (int)ConditionType.NoneKill:
                    {
                        int id = int.Parse(CensusList[i].Paramter1);
                        if (LevelConditionManager.Dead.ContainsKey((uint)id))
                        {
                            FinishedType.Add(0);
                        }
                        else
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        }
                        break;
                    }
                case (int)ConditionType.DriedBlood:
                    {
                        int id = int.Parse(CensusList[i].Paramter1);
                        float minBlood = float.Parse(CensusList[i].Paramter2);
                        // Fails when no SpecialKindBlood event came for id Paramter1, as the live
                        // check does. Passes when that hero's lowest recorded health is at least
                        // Paramter2.
                        if (!SpecialKindIDDic.ContainsKey(id) || SpecialKindIDDic[id] < minBlood)
                        {
                            FinishedType.Add(0);
                        }
                        else
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        }
                        break;
                    }
                case (int)ConditionType.HasAndAlive:
                    {
                        int id = int.Parse(CensusList[i].Paramter1);
                        int aliveCount = int.Parse(CensusList[i].Paramter2);
                        if (LevelConditionManager.Alive.ContainsKey((uint)id) &&
                            LevelConditionManager.Alive[(uint)id] >= aliveCount)
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        }
                        else
                            FinishedType.Add(0);
                        break;
                    }
                // Reads the _spaceStruct cached by Init; GetTimeOut returning true fails the star.
                case (int)ConditionType.PassTime:
                    {
                        if (LevelTimeModule.GetTimeOut(int.Parse(CensusList[i].Paramter1), _spaceStruct.FightTimeLimit))
                        {
                            FinishedType.Add(0);
                        }
                        else
                        {
                            FinishedType.Add(CensusList[i].ConditionType.Value);
                            starCount++;
                        }
                        break;
                    }
            }
        }

        // The extra one is the first star, whose condition Init never collects.
        return starCount + 1;
    }
    /// <summary>
    /// Checks one condition against the current records without touching FinishedType, so it can be
    /// called repeatedly during play. It returns false for a null condition or an unlisted type.
    /// The checks match GetStars case for case, with added null checks on the hero record and on
    /// _spaceStruct.
    /// </summary>
    public bool GetStarActure(ConditionStruct coStruct)
    {
        if (coStruct == null)
        {
            return false;
        }

        switch (coStruct.ConditionType.Value)
        {
            case (int)ConditionType.ComboTimes:
                {
                    return comboCount >= int.Parse(coStruct.Paramter1);
                }
            case (int)ConditionType.ServantBloodByKind:
                {
                    bool anyTooLow = false;
                    foreach (KeyValuePair<int, float> item in SpecialKindIDDic)
                    {
                        HeroStruct hero = ViSealedDB<HeroStruct>.Data((uint)item.Key);
                        if (hero != null && hero.ID != 0)
                        {
                            float blood = item.Value;
                            
                            ReceiveDataServantInPlayerProperty player = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(item.Key);
                            if (player == null)
                            {
                                continue;
                            }
                            float totalblood = BattlePropertyHelper.GetValue(PropertyIndex.HPMax, (GameUnitBattleProperty)player.BattleProperty, (BaseBattleProperty)player.BaseBattleProperty);

                            if (blood / totalblood < float.Parse(coStruct.Paramter1) / 100.0f)
                            {
                                anyTooLow = true;
                                break;
                            }

                        }
                    }
                    return !anyTooLow;
                }
            case (int)ConditionType.KillHero:
                {
                    return LevelConditionManager.EnemyDeadCount >= int.Parse(coStruct.Paramter1);
                }
            case (int)ConditionType.KillHeroNum:
                {
                    int id = int.Parse(coStruct.Paramter1);
                    int killCount = int.Parse(coStruct.Paramter2);
                    return LevelConditionManager.Dead.ContainsKey((uint)id) && !(LevelConditionManager.Dead[(uint)id] < killCount);
                }
            case (int)ConditionType.DeadHeroNum:
                {
                    int deathLimit = int.Parse(coStruct.Paramter1);
                    return LevelConditionManager.DeadHero < deathLimit;
                }
            case (int)ConditionType.DeadHero:
                {
                    int id = int.Parse(coStruct.Paramter1);
                    return !LevelConditionManager.Dead.ContainsKey((uint)id);
                }
            case (int)ConditionType.UseHero:
                {
                    int id = int.Parse(coStruct.Paramter1);
                    int spaceId = cGameChiefDispatcher.MapID;
	                return AllWndInstance.Instance.FormationWndInstance.FormationDicBySpaceId(spaceId).ContainsValue(id);
                    
                }
            case (int)ConditionType.NoneKill:
                {
                    int id = int.Parse(coStruct.Paramter1);
                    return !LevelConditionManager.Dead.ContainsKey((uint)id);
                }
            case (int)ConditionType.DriedBlood:
                {
                    int id = int.Parse(coStruct.Paramter1);
                    float minBlood = float.Parse(coStruct.Paramter2);
                    return SpecialKindIDDic.ContainsKey(id) && SpecialKindIDDic[id] >= minBlood;
                }
            case (int)ConditionType.HasAndAlive:
                {
                    int id = int.Parse(coStruct.Paramter1);
                    int aliveCount = int.Parse(coStruct.Paramter2);
                    return LevelConditionManager.Alive.ContainsKey((uint)id) && !(LevelConditionManager.Alive[(uint)id] < aliveCount);
                }
            case (int)ConditionType.PassTime:
                {
                    // Without Init, _spaceStruct is null and this returns false rather than
                    // calling GetTimeOut.
                    return _spaceStruct != null && !LevelTimeModule.GetTimeOut(int.Parse(coStruct.Paramter1), _spaceStruct.FightTimeLimit);
                }
            default: return false;
        }
    }
    /// <summary>
    /// Returns the list itself, not a copy, so later GetStars calls and Reset change what the
    /// caller holds.
    /// </summary>
    public List<int> GetFinishedType()
    {
        return FinishedType;
    }

    /// <summary>
    /// Set by Init and read only by the PassTime checks.
    /// </summary>
    SpaceStruct _spaceStruct;

    int comboCount = 0;
    /// <summary>
    /// Lowest ServantBlood report; only TrigerEvent and Reset touch it.
    /// </summary>
    float miniblood = 10e8f;
    /// <summary>
    /// Counts SpecialKillCount reports; Reset does not clear it.
    /// </summary>
    int skillTimes = 0;
    /// <summary>
    /// Maps each hero template id to its lowest recorded health, filled by SpecialKindBlood
    /// reports.
    /// </summary>
    Dictionary<int, float> SpecialKindIDDic = new Dictionary<int, float>();
    List<ConditionStruct> CensusList = new List<ConditionStruct>();
    /// <summary>
    /// One entry per scored condition: the condition type value when met, 0 when not.
    /// </summary>
    List<int> FinishedType = new List<int>();
}
