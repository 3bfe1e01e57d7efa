using UnityEngine;

//角色体系的继承结构
// iCharacterController_Static_Damaged_Interface：不会移动、但可以被攻击的角色（守卫、资源点、静态怪物）

public class iCharacterController_Static_Damaged_Interface : iCharacterController_Damaged_Interface
{
    public iCharacterController_Static_Damaged_Interface()
    {
    }

    /// <summary>
    /// A static character never moves.
    /// </summary>
    public override bool IsMove
    {
        get { return false; }
    }
}
