/*
 * Builds and evaluates the trigger conditions that decide whether a guide page may be shown.
 * ConditionCheckerBase.ParseData walks the GuidePageStruct table and hands each page ID to
 * ConditionContainer.ParseData. That method reads the page's TriggerConditions, creates one
 * checker for each recognized entry with a non-empty Parameter, and collects the checkers in one
 * container for that page. For page-pop triggers and the event-style trigger types it also
 * registers the container with GuideGroup. ConditionContainer.evaluateCondition then ANDs its
 * checkers, passing each the same string argument.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Base of the condition checkers; subclasses take their setting as a string in the constructor and
/// override evaluateCondition.
/// </summary>
public class ConditionCheckerBase
{

    /// <summary>
    /// Runs ConditionContainer.ParseData for each page row read from
    /// ViSealedDB&lt;GuidePageStruct&gt;.Datas; the loop starts at index 1, so the row at index 0
    /// is not passed on.
    /// </summary>
    public static void ParseData()
    {
        List<GuidePageStruct> datas = ViSealedDB<GuidePageStruct>.Datas;
        // The containers that ParseData returns are not stored by this loop; the ones with
        // page-pop or event-style conditions are handed to GuideGroup during parsing.
        for (int i = 1; i < datas.Count; i++)
        {
            // key为string 不是int..
            ConditionContainer.ParseData(datas[i].ID.ToString());
        }
    }

    /// <summary>
    /// Returns false, so a checker type that does not override this blocks any container it sits
    /// in.
    /// </summary>
    virtual public bool evaluateCondition(string param)
    {
        return false;
    }

}

/// <summary>
/// Groups the trigger checkers of one guide page; the page passes only if each of its checkers
/// passes.
/// </summary>
public class ConditionContainer : ConditionCheckerBase
{
    /// <summary>
    /// Checkers are held in the order their TriggerConditions entries appear, and evaluation stops
    /// at the first one that returns false.
    /// </summary>
    private List<ConditionCheckerBase> conditions;
    /// <summary>
    /// Page ID parsed from the constructor string and exposed through pageID.
    /// </summary>
    private int _pageID;

    /// <summary>
    /// int.Parse throws on a non-numeric string, so param must be the page ID written in decimal.
    /// </summary>
    public ConditionContainer(string param)     // Param is pageID
    {
        _pageID = int.Parse(param);
        conditions = new List<ConditionCheckerBase>();
    }

    /// <summary>
    /// Reads the page row with ViSealedDB&lt;GuidePageStruct&gt;.GetData and creates the container
    /// lazily, only when the first usable condition is found. It therefore returns null when the
    /// page has no TriggerConditions, has only unrecognized trigger types, or has only entries with
    /// a null or empty Parameter. Each Parameter string goes unchanged to the checker's
    /// constructor, and many checkers parse it as a number, so a non-numeric value throws here.
    /// </summary>
    public static ConditionContainer ParseData(string param)     // Param is pageID
    {
        ConditionContainer returnContainer = null;

        int pageID = int.Parse(param);
        GuidePageStruct thestruct = ViSealedDB<GuidePageStruct>.GetData(pageID);

        for (int i = 0; i < thestruct.TriggerConditions.Length; i++)
        {
            GuidePageStruct.GuideTriggerCondition item = thestruct.TriggerConditions[i];

            // The raw TriggerType value is cast to the enum; a value that matches no case falls to
            // default and adds nothing.
            GuidePageStruct.GUIDETRIGGERCONDITION triggerType = (GuidePageStruct.GUIDETRIGGERCONDITION)item.TriggerType.Value;

            // Stays null when the trigger type matches no case.
            ConditionCheckerBase theChecker = null;

            switch (triggerType)
            {
                // Besides adding the checker, this case registers the container with
                // GuideGroup.RegPagePopEvent under the same Parameter string. ConditionPagePop
                // later compares the evaluate argument with that string.
                case GuidePageStruct.GUIDETRIGGERCONDITION.pagepop:
                    if (item.Parameter != null && item.Parameter.Length > 0)    // param is all guide PageName
                    {
                        theChecker = new ConditionPagePop(item.Parameter);
                        // The first usable condition creates the container and later ones reuse
                        // it; every case below follows the same pattern.
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        // If a page lists two page-pop triggers, RegPagePopEvent is called twice
                        // with the same container.
                        GuideGroup.RegPagePopEvent(item.Parameter, returnContainer);
                    }
                    break;
                // The levelpass, teamlevel, pagerecord, nopagerecord, achievementclaimed,
                // levelunlock, nolevelpass, noroleinformation, roleinformlist, maxformationnum,
                // servantpossessequip, servantexist and relationlevel cases only add a checker and
                // register nothing with GuideGroup.
                case GuidePageStruct.GUIDETRIGGERCONDITION.levelpass:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionLevelProgress(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.teamlevel:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionTeamLevel(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.pagerecord:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionPageRecord(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.nopagerecord:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionNoPageRecord(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.achievementclaimed:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionAchievementClaim(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.levelunlock:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionLevelUnlock(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.nolevelpass:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionNoLevelProgress(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.noroleinformation:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionNoRoleInFormation(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.roleinformlist:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionRoleInFormList(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.maxformationnum:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionMaxFormationNum(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.servantpossessequip:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionServantPossessEquip(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.servantexist:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionServantExist(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.relationlevel:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionRelationLevel(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                    }
                    break;
                // From serverevent down to longxiaoyunstarlessequal, each case also calls
                // GuideGroup.RegServerEvent with the entry's Parameter string and this container.
                case GuidePageStruct.GUIDETRIGGERCONDITION.serverevent:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        // ConditionServerEvent matches only when the evaluate argument equals this
                        // Parameter, which is the same string the container is registered under.
                        theChecker = new ConditionServerEvent(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.teamlevelequal:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionTeamLevelEqual(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.noserantexist:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionNoServantExist(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.noservantpossessequip:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionNoServantPossessEquip(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.currentlevelfailed:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        // ConditionCurrentLevelFailed ignores its Parameter, but the entry still
                        // needs a non-empty one for the checker to be created.
                        theChecker = new ConditionCurrentLevelFailed(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.longxiaoyunpossessequip:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionLongXiaoYunPossessEquip(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.linshiyinpossessequip:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionLinShiYinPossessEquip(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.lixunhuanstarlessequal:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionLiXunHuanStartLessEqual(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.equipagecurrentequipqualitymorethan:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionEquipPageCurrentEquipQualityMoreThan(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.equipagecurrentequipstarlessthan:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionEquipPageCurrentEquipStarLessThan(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.linlinlinstarlessequal:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionLinLinLinStartLessEqual(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                case GuidePageStruct.GUIDETRIGGERCONDITION.longxiaoyunstarlessequal:
                    if (item.Parameter != null && item.Parameter.Length > 0)
                    {
                        theChecker = new ConditionLongXiaoYunStartLessEqual(item.Parameter);
                        if (returnContainer == null)
                        {
                            returnContainer = new ConditionContainer(param);
                        }
                        returnContainer.conditions.Add(theChecker);
                        GuideGroup.RegServerEvent(item.Parameter, returnContainer);
                    }
                    break;
                // Unknown trigger types are skipped without error, leaving the container
                // unchanged.
                default:
                    break;
            }
        }
        // Null when nothing was added, so callers must check for it.
        return returnContainer;
    }

    /// <summary>
    /// ANDs the checkers in list order, passing every one the same param, and returns false at the
    /// first failure without evaluating the later checkers. ConditionPagePop and
    /// ConditionServerEvent each compare param with their own stored string, so a container holding
    /// both passes only if those two strings are equal. Example: with checkers [PagePop("A"),
    /// TeamLevel("10")] and a player at level 12, "A" gives true, while "B" fails the first check
    /// and TeamLevel is never called. An empty list returns true, but ParseData never returns an
    /// empty container.
    /// </summary>
    public override bool evaluateCondition(string param)
    {
        bool canGuide = true;

        for (int i = 0; i < conditions.Count; i++)
        {
            ConditionCheckerBase theContainer = conditions[i];

            canGuide = canGuide && theContainer.evaluateCondition(param);

            if (canGuide == false) return canGuide;
        }
        return canGuide;
    }

    /// <summary>
    /// Read-only access to the page ID given to the constructor.
    /// </summary>
    public int pageID
    {
        get
        {
            return _pageID;
        }
    }
}
