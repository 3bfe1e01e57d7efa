/// <summary>
/// 未出战的玩家宠物显示的组件
/// </summary>

public class UIReserveBattlePetComponent : UIBattlePetComponent
{
    public UIReserveBattlePetComponent()
    { }

}
