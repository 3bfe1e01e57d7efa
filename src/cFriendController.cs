/// <summary>
/// 友方伙伴（出战的侠客与受保护的NPC），由AI控制
/// </summary>
public class cFriendController : iCharacterController_BasicNPC
{
    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_FRIEND;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_NPC;
        }
    }
}
