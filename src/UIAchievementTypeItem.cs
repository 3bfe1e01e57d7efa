public class UIAchievementTypeItem
{
    public enum ACHIEVEMENT_ITEM_TYPE
    {
        ITEM_TYPE_COLLECTABLE,
        ITEM_TYPE_EQUIP,
    }
}
