public class GameBattleProperty
{
    public enum BattleFaction
    {
        enFriendFaction,
    }
}
