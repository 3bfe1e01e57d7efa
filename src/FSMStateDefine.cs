/// <summary>
/// Checks of a character FSM's active state against the named character states.
/// </summary>
public static class FSMStateDefine
{
    /// <summary>
    /// True when the FSM's active state is the state the indicator names (the state names are
    /// those of CharacterFsmStatesAndEventsDefine.CharacterFsmStatesName).
    /// </summary>
    public static bool MatchState(PlayMakerFSM fsm, CharacterFsmStatesAndEventsDefine.CharacterFsmStatesIndicator state)
    {
        if (fsm == null)
        {
            return false;
        }
        return fsm.ActiveStateName == CharacterFsmStatesAndEventsDefine.CharacterFsmStatesName[(int)state];
    }
}
