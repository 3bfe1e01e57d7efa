using UnityEngine;

//角色体系的继承结构
// iCharacterController_Damaged_Interface：可以被攻击（受伤害）的角色；技能与Buff按此类型收集敌人和友方目标

public class iCharacterController_Damaged_Interface : iCharacterControllerBaseInterface
{
    public iCharacterController_Damaged_Interface()
    {
    }
}
